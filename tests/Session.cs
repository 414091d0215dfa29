using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One start of the app in the host, as a user runs it: actions in, what shows out.</summary>
public sealed class Session : IDisposable
{
    private readonly Host _host;
    private readonly AppDomain _domain;

    /// <summary>store: the settings store's file; by default a returning visitor's new one.</summary>
    public Session(string store = null, string config = null)
    {
        if (store == null)
        {
            store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings");
            Directory.CreateDirectory(Path.GetDirectoryName(store));
            File.WriteAllText(store, "IsExistingUser=True\n");
        }
        _host = Host.Start(store, out _domain, config);
    }

    /// <summary>All the app and the host printed so far.</summary>
    public string Printed { get; private set; } = "";

    public string Do(string action)
    {
        var output = _host.Do(action);
        Printed += output;
        return output;
    }

    /// <summary>Shows the app until the text appears or the time is up; gives back the last show.</summary>
    public string ShowUntil(string text, double seconds = 20)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        string shown;
        while (!(shown = Do("show")).Contains(text) && DateTime.UtcNow < end) Thread.Sleep(200);
        return shown;
    }

    /// <summary>What the replacement servers printed (the servers' script names the file), once it
    /// holds the text or the time is up.</summary>
    public static string ServersLog(string text, double seconds = 10)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (true)
        {
            using (var reader = new StreamReader(new FileStream(Environment.GetEnvironmentVariable("GALSARA_SERVERS_LOG"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var log = reader.ReadToEnd();
                if (log.Contains(text) || DateTime.UtcNow > end) return log;
            }
            Thread.Sleep(200);
        }
    }

    /// <summary>A configuration file: the app's ServiceReferences.ClientConfig with one text replaced.</summary>
    public static string Config(string text, string replacement)
    {
        var dir = Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath);
        var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
        File.WriteAllText(config, File.ReadAllText(Path.Combine(dir, "ServiceReferences.ClientConfig")).Replace(text, replacement));
        return config;
    }

    /// <summary>A configuration whose web proxy answers every request with the given status and an
    /// error page, as a failing server does.</summary>
    public static string ErrorPageConfig(string status)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() =>
        {
            while (true)
                using (var client = listener.AcceptTcpClient())
                    try
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        var page = "<html><body>Service unavailable</body></html>";
                        var reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/html\r\nContent-Length: " + page.Length
                            + "\r\nConnection: close\r\n\r\n" + page);
                        stream.Write(reply, 0, reply.Length);
                    }
                    catch (IOException) { }
        }) { IsBackground = true }.Start();
        return Config("</configuration>", "<system.net><defaultProxy><proxy proxyaddress=\"http://127.0.0.1:"
            + ((IPEndPoint)listener.LocalEndpoint).Port + "\" usesystemdefault=\"False\" /></defaultProxy></system.net></configuration>");
    }

    public void Dispose()
    {
        Do("quit");
        try { AppDomain.Unload(_domain); }
        catch (CannotUnloadAppDomainException) { }
    }
}
