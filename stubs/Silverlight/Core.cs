// Stand-in for the core of the Silverlight 4 runtime (System.Windows): the application, the
// element tree with its names, DataContext, bindings and Loaded event, and the UI thread's
// dispatcher. No layout or rendering: only what GarvaRio's code and XAML use.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace System.Windows.Markup
{
    /// <summary>
    /// Elements keep their values in plain fields and raise PropertyChanged through Set, and Adopt
    /// and Abandon link parents to children so that DataContext, bindings and Loaded follow the
    /// tree. Visual states are applied by replaying storyboard values and undoing them on the next
    /// state. The Dispatcher runs queued actions and timer ticks on the one thread that calls Run,
    /// and it passes their exceptions to the Application.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
}

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom) : this()
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs { }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Only stored: nothing is styled here.</summary>
    public class Style { }

    public class ResourceDictionary : Dictionary<object, object> { }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        internal void RaiseStartup() { if (Startup != null) Startup(this, new StartupEventArgs()); }

        internal void RaiseExit() { if (Exit != null) Exit(this, EventArgs.Empty); }

        /// <summary>What the plug-in does with an exception that reaches the UI thread's loop.</summary>
        internal void ReportUnhandled(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            if (UnhandledException != null) UnhandledException(this, args);
            // Unlike the plug-in, which hands an unhandled exception to the host page's error
            // handler, this stub only prints it and goes on running.
            if (!args.Handled) Console.WriteLine("[plug-in] unhandled: " + ex);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    /// <summary>
    /// Unlike Silverlight, where DependencyObject does not implement INotifyPropertyChanged, every
    /// element here raises PropertyChanged from Set.
    /// </summary>
    public class DependencyObject : INotifyPropertyChanged
    {
        /// <summary>Attached properties and attached property elements, by their XAML name.</summary>
        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();
        internal readonly List<BindingExpression> Bindings = new List<BindingExpression>();

        /// <summary>Raised when a property of the element changes, for bindings that read it.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged even when the value is unchanged, whereas Silverlight's
        /// dependency properties report no change for an equal value.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    public class UIElement : DependencyObject
    {
        private Visibility _visibility;
        public Visibility Visibility { get { return _visibility; } set { Set(ref _visibility, value); } }
        public Effect Effect { get; set; }
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;

        internal virtual IEnumerable<UIElement> LogicalChildren { get { return Enumerable.Empty<UIElement>(); } }

        internal IEnumerable<UIElement> SelfAndDescendants()
        {
            return new[] { this }.Concat(LogicalChildren.ToList().SelectMany(c => c.SelfAndDescendants()));
        }

        /// <summary>The pointer: "MouseEnter", "MouseLeave" or a left click.</summary>
        internal void RaiseMouse(string what)
        {
            if (what == "MouseEnter" && MouseEnter != null) MouseEnter(this, new MouseEventArgs());
            if (what == "MouseLeave" && MouseLeave != null) MouseLeave(this, new MouseEventArgs());
            if (what == "Click" && MouseLeftButtonDown != null) MouseLeftButtonDown(this, new MouseButtonEventArgs());
            if (what == "Click" && MouseLeftButtonUp != null) MouseLeftButtonUp(this, new MouseButtonEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        private object _dataContext;
        private bool _hasDataContext;
        private bool _isLoaded;
        /// <summary>The names of the XAML this element was loaded from, when it is its root.</summary>
        internal Dictionary<string, object> NameScope;

        public string Name { get; set; }
        public object Tag { get; set; }
        public Style Style { get; set; }
        public Thickness Margin { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();
        public DependencyObject Parent { get; private set; }
        public event RoutedEventHandler Loaded;

        /// <summary>The local value, else the parent's: DataContext is inherited down the tree.</summary>
        public object DataContext
        {
            get { return _hasDataContext ? _dataContext : Parent is FrameworkElement ? ((FrameworkElement)Parent).DataContext : null; }
            set
            {
                if (_hasDataContext && Equals(_dataContext, value)) return;
                _hasDataContext = true;
                Set(ref _dataContext, value);
                RefreshBindings();
            }
        }

        public object FindName(string name)
        {
            for (DependencyObject e = this; e != null; e = (e as FrameworkElement)?.Parent)
            {
                var scope = ((FrameworkElement)e).NameScope;
                object found;
                if (scope != null) return scope.TryGetValue(name, out found) ? found : null;
            }
            return null;
        }

        internal void Adopt(UIElement child)
        {
            var element = child as FrameworkElement;
            if (element == null) return;
            element.Parent = this;
            element.RefreshBindings();
            if (_isLoaded) element.RaiseLoaded();
        }

        internal void Abandon(UIElement child)
        {
            var element = child as FrameworkElement;
            if (element != null && element.Parent == this) element.Parent = null;
        }

        internal void RefreshBindings()
        {
            foreach (var e in SelfAndDescendants())
                foreach (var b in e.Bindings.ToList()) b.Refresh();
        }

        /// <summary>Raised when the element joins a shown tree, the parent before its children.</summary>
        internal void RaiseLoaded()
        {
            if (!_isLoaded)
            {
                _isLoaded = true;
                if (Loaded != null) Loaded(this, new RoutedEventArgs());
            }
            foreach (var child in LogicalChildren.OfType<FrameworkElement>().ToList()) child.RaiseLoaded();
        }
    }

    [ContentProperty("States")]
    public class VisualStateGroup : DependencyObject
    {
        private List<Action> _undo = new List<Action>();
        public string Name { get; set; }
        public List<VisualState> States { get; } = new List<VisualState>();

        /// <summary>Leaves the current state, undoing what it set, and applies the new one.</summary>
        internal void GoTo(VisualState state, FrameworkElement scope)
        {
            foreach (var undo in _undo) undo();
            _undo = state.Storyboard != null ? state.Storyboard.Apply(scope) : new List<Action>();
        }
    }

    [ContentProperty("Storyboard")]
    public class VisualState : DependencyObject
    {
        public string Name { get; set; }
        public Media.Animation.Storyboard Storyboard { get; set; }
    }

    public static class VisualStateManager
    {
        /// <summary>
        /// useTransitions is ignored: the target state's storyboard values are set at once, with no
        /// transition.
        /// </summary>
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            var holders = new DependencyObject[] { control, (control as UserControl)?.Content };
            foreach (var holder in holders.Where(h => h != null && h.Attached.ContainsKey("VisualStateManager.VisualStateGroups")))
                foreach (VisualStateGroup group in (IEnumerable<object>)holder.Attached["VisualStateManager.VisualStateGroups"])
                {
                    var state = group.States.FirstOrDefault(s => s.Name == stateName);
                    if (state == null) continue;
                    group.GoTo(state, control);
                    return true;
                }
            return false;
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The UI thread's queue. Run() is the plug-in's loop; timers tick on it in real time.</summary>
    public class Dispatcher
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly List<DispatcherTimer> _timers = new List<DispatcherTimer>();
        private Thread _thread;
        internal bool Stopped;

        public bool CheckAccess() { return Thread.CurrentThread == _thread; }

        public void BeginInvoke(Action a)
        {
            lock (_queue)
            {
                _queue.Enqueue(a);
                Monitor.PulseAll(_queue);
            }
        }

        internal void AddTimer(DispatcherTimer timer) { lock (_queue) if (!_timers.Contains(timer)) _timers.Add(timer); }

        internal void Run()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
            while (!Stopped)
            {
                var due = new List<Action>();
                lock (_queue)
                {
                    if (_queue.Count == 0) Monitor.Wait(_queue, 20);
                    if (_queue.Count > 0) due.Add(_queue.Dequeue());
                    foreach (var t in _timers.Where(t => t.IsEnabled && t.Due <= DateTime.UtcNow))
                    {
                        t.Due = DateTime.UtcNow + t.Interval;
                        due.Add(t.RaiseTick);
                    }
                }
                foreach (var a in due) Invoke(a);
            }
        }

        internal void Invoke(Action a)
        {
            try { a(); }
            catch (Exception ex)
            {
                if (Application.Current != null) Application.Current.ReportUnhandled(ex);
                else Console.WriteLine("[plug-in] " + ex);
            }
        }
    }

    internal class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher _dispatcher;
        public DispatcherSynchronizationContext(Dispatcher d) { _dispatcher = d; }
        public override void Post(SendOrPostCallback d, object state) { _dispatcher.BeginInvoke(() => d(state)); }
        public override SynchronizationContext CreateCopy() { return this; }
    }

    public class DispatcherTimer
    {
        internal DateTime Due;
        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            Due = DateTime.UtcNow + Interval;
            IsEnabled = true;
            Deployment.Current.Dispatcher.AddTimer(this);
        }

        public void Stop() { IsEnabled = false; }

        internal void RaiseTick() { if (IsEnabled && Tick != null) Tick(this, EventArgs.Empty); }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs { }

    public class MouseButtonEventArgs : MouseEventArgs { }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Media.Effects
{
    public abstract class Effect : DependencyObject { }
}

namespace Microsoft.Expression.Media.Effects
{
    /// <summary>Stand-in for the Blend SDK's grey-scale shader: only its presence counts here.</summary>
    public class MonochromeEffect : System.Windows.Media.Effects.Effect { }
}
