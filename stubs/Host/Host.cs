// Stand-in for the Silverlight browser plug-in and its host page: loads GarvaRio.dll in an
// application domain of its own, creates its Application on a UI thread, raises Startup, shows
// RootVisual, runs the dispatcher, and takes a user's actions, one a line:
//   show | click NAME | type NAME TEXT | enter NAME | leave NAME | close | login | go URI | wait SECONDS | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

public class Host : MarshalByRefObject
{
    private readonly StringWriter _output = new StringWriter();
    private TextWriter _console;

    public static void Main()
    {
        var store = Environment.GetEnvironmentVariable("GARVARIO_STORE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarvaRio", "settings");
        AppDomain domain;
        var host = Start(store, out domain);
        Console.Write(host.Do("wait 0"));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            if (line.Trim().Length > 0) Console.Write(host.Do(line));
        Console.Write(host.Do("quit"));
    }

    /// <summary>Starts the app with the settings store in the given file, in a domain whose
    /// configuration is the app's ServiceReferences.ClientConfig (or the given one).</summary>
    public static Host Start(string storePath, out AppDomain domain, string config = null)
    {
        var dir = Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath);
        // In this stub the app's service settings come from this application domain's
        // configuration file, not from a ServiceReferences.ClientConfig packed with the
        // application as Silverlight reads it.
        var setup = new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = config ?? Path.Combine(dir, "ServiceReferences.ClientConfig") };
        domain = AppDomain.CreateDomain("GarvaRio", null, setup);
        var host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
        host.Boot(storePath);
        return host;
    }

    public override object InitializeLifetimeService() { return null; }

    public void Boot(string storePath)
    {
        _console = TextWriter.Synchronized(_output);
        Console.SetOut(_console);
        // Settings are kept in the given file rather than in Silverlight's per-application
        // isolated store.
        IsolatedStorageSettings.StorePath = storePath;
        new Thread(Deployment.Current.Dispatcher.Run) { IsBackground = true }.Start();
        OnUi(() =>
        {
            var type = Assembly.Load("GarvaRio").GetTypes().First(t => t.IsSubclassOf(typeof(Application)));
            var app = (Application)Activator.CreateInstance(type);
            app.RaiseStartup();
            ((FrameworkElement)app.RootVisual).RaiseLoaded();
        });
    }

    /// <summary>Carries out one action and gives back what it and the app printed since the last one.</summary>
    public string Do(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, 3);
        if (words[0] == "wait") Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture)));
        else OnUi(() => Act(words));
        lock (_console)
        {
            var text = _output.ToString();
            _output.GetStringBuilder().Clear();
            return text;
        }
    }

    private static void OnUi(Action action)
    {
        var done = new ManualResetEvent(false);
        Deployment.Current.Dispatcher.BeginInvoke(() =>
        {
            try { Deployment.Current.Dispatcher.Invoke(action); }
            finally { done.Set(); }
        });
        done.WaitOne(TimeSpan.FromSeconds(30));
    }

    private static void Act(string[] words)
    {
        switch (words[0])
        {
            case "show":
                Console.Write(Show());
                return;
            case "quit":
                Application.Current.RaiseExit();
                Deployment.Current.Dispatcher.Stopped = true;
                return;
            case "login":
                // The host page's login button: shown in "logindiv", it signs in and calls the session back.
                object session;
                if (HtmlPage.Document.LoginDiv.GetStyleAttribute("display") != "block") Console.WriteLine("the page's login button is hidden");
                else if (HtmlPage.Scriptable.TryGetValue("FacebookLogin", out session)) session.GetType().GetMethod("LoggedIn").Invoke(session, null);
                return;
            case "close":
                // The close button on the top child window's chrome.
                if (ChildWindow.Open.Count > 0) ChildWindow.Open.Last().Close();
                return;
            case "go":
                // The browser's address: the page's frame opens #URI.
                Application.Current.RootVisual.SelfAndDescendants().OfType<Frame>().First().Navigate(new Uri(words[1], UriKind.Relative));
                return;
        }
        var element = Shown().FirstOrDefault(e => words.Length > 1 && (e as FrameworkElement)?.Name == words[1]);
        if (element == null) Console.WriteLine("nothing named " + (words.Length > 1 ? words[1] : "") + " is shown");
        else if (words[0] == "click" && element is ButtonBase && !((Control)element).IsEnabled) Console.WriteLine(words[1] + " is disabled");
        else if (words[0] == "click" && element is ButtonBase) ((ButtonBase)element).OnClick();
        else if (words[0] == "click") element.RaiseMouse("Click");
        else if (words[0] == "type") ((TextBox)element).Text = words.Length > 2 ? words[2] : "";
        else if (words[0] == "enter" || words[0] == "leave")
            foreach (var e in element.SelfAndDescendants()) e.RaiseMouse(words[0] == "enter" ? "MouseEnter" : "MouseLeave");
        else Console.WriteLine("unknown action " + words[0]);
    }

    /// <summary>What a user can reach: the open child windows, the last opened first, then the page.</summary>
    private static IEnumerable<UIElement> Shown()
    {
        return ChildWindow.Open.AsEnumerable().Reverse().Concat(new[] { Application.Current.RootVisual }).SelectMany(Visible);
    }

    private static IEnumerable<UIElement> Visible(UIElement e)
    {
        return e.Visibility == Visibility.Collapsed ? Enumerable.Empty<UIElement>()
            : new[] { e }.Concat(e.LogicalChildren.ToList().SelectMany(Visible));
    }

    private static string Show()
    {
        var text = new StringBuilder();
        Print(text, Application.Current.RootVisual, 0);
        foreach (var window in ChildWindow.Open)
        {
            text.AppendLine("window:");
            Print(text, window, 1);
        }
        text.AppendLine("page: logindiv display=" + HtmlPage.Document.LoginDiv.GetStyleAttribute("display"));
        return text.ToString();
    }

    private static void Print(StringBuilder text, UIElement e, int depth)
    {
        var line = new StringBuilder(new string(' ', depth * 2) + e.GetType().Name);
        var element = (FrameworkElement)e;
        if (!string.IsNullOrEmpty(element.Name)) line.Append(" " + element.Name);
        var content = e is TextBlock ? ((TextBlock)e).Text : e is TextBox ? ((TextBox)e).Text : e is Image ? Convert.ToString(((Image)e).Source)
            : e is ContentControl && !(((ContentControl)e).Content is UIElement) ? Convert.ToString(((ContentControl)e).Content) : null;
        if (!string.IsNullOrEmpty(content)) line.Append(" \"" + content + "\"");
        if ((e as HyperlinkButton)?.NavigateUri != null) line.Append(" -> " + ((HyperlinkButton)e).NavigateUri);
        if ((e as ToggleButton)?.IsChecked == true) line.Append(" [checked]");
        if ((e as Control)?.IsEnabled == false) line.Append(" [disabled]");
        if (e.Effect != null) line.Append(" [" + e.Effect.GetType().Name + "]");
        foreach (var running in element.Resources.Where(r => (r.Value as Storyboard)?.GetCurrentState() == ClockState.Active))
            line.Append(" [" + running.Key + " running]");
        if (e.Visibility == Visibility.Collapsed) line.Append(" [collapsed]");
        text.AppendLine(line.ToString());
        if (e.Visibility == Visibility.Collapsed) return;
        if (e is DataGrid)
            foreach (var row in ((DataGrid)e).ItemsSource ?? new object[0])
                text.AppendLine(new string(' ', depth * 2 + 2) + string.Join(" | ", row.GetType().GetProperties().Select(p => p.Name + ": " + p.GetValue(row))));
        foreach (var child in e.LogicalChildren.ToList()) Print(text, child, depth + 1);
    }
}
