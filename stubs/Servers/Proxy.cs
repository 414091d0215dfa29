// Replacement for the web hosts the app calls, which cannot be reached here: an HTTP proxy (the app
// finds it through http_proxy) that answers for search.twitter.com/search.json, graph.facebook.com/search
// (https, through CONNECT, with the certificate the servers' script made), the feed pipe
// pipes.yahooapis.com/pipes/pipe.run and www.fifa.com/worldcup/news/rss.xml, from data/. Anything else: 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Syndication;
using System.Text;
using System.Threading;
using System.Xml;
using GarvaRio.Code;

public class Proxy
{
    private readonly TcpListener _listener;
    private readonly X509Certificate2 _certificate;
    private readonly string _data;

    public Proxy(int port, string certificate, string dataDir)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _certificate = new X509Certificate2(certificate, "");
        _data = dataDir;
    }

    public void Start()
    {
        _listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var client = _listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(s =>
                {
                    try { Serve(client); }
                    catch (Exception e) { Console.WriteLine("[proxy] connection dropped: " + e.Message); }
                });
            }
        }) { IsBackground = true }.Start();
    }

    private void Serve(TcpClient client)
    {
        using (client)
        {
            Stream stream = client.GetStream();
            var request = ReadHead(stream).Split(' ');
            string url = request[1];
            if (request[0] == "CONNECT")
            {
                var ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                stream.Write(ok, 0, ok.Length);
                var tls = new SslStream(stream);
                // The same certificate is presented whatever host was asked for, so the client
                // must trust it; a real host presents its own.
                tls.AuthenticateAsServer(_certificate);
                stream = tls;
                url = "https://" + request[1].Split(':')[0] + ReadHead(stream).Split(' ')[1];
            }
            string type;
            var body = Answer(new Uri(url), out type);
            var head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: " + type
                + "\r\nContent-Length: " + (body ?? new byte[0]).Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            if (body != null) stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }

    /// <summary>The request line; the header lines after it are read and passed over.</summary>
    private static string ReadHead(Stream stream)
    {
        var lines = new List<string>();
        var line = new StringBuilder();
        while (lines.Count == 0 || lines.Last().Length > 0)
        {
            int b = stream.ReadByte();
            if (b < 0) break;
            if (b == '\n') { lines.Add(line.ToString().TrimEnd('\r')); line.Clear(); }
            else line.Append((char)b);
        }
        Console.WriteLine("[proxy] " + lines.FirstOrDefault());
        return lines.FirstOrDefault() ?? "";
    }

    private static Dictionary<string, string> Query(Uri uri)
    {
        return uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
            .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
    }

    private static bool Has(string text, string q) { return text.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0; }

    private byte[] Answer(Uri uri, out string type)
    {
        var q = Query(uri);
        type = "application/json";
        // Any other host or path gets a 404 instead of being forwarded, unlike an ordinary HTTP
        // proxy.
        switch (uri.Host + uri.AbsolutePath)
        {
            case "search.twitter.com/search.json":
                // rpp tweets a page, pages numbered from 1
                int rpp = int.Parse(q["rpp"]), page = int.Parse(q["page"]);
                var tweets = GalsaraService.Read(_data, "tweets.txt").Select((f, i) => new TwitterSearchResult { Id = 1000 + i, FromUser = f[0], Text = f[1] })
                    .Where(t => Has(t.Text, q["q"])).Skip((page - 1) * rpp).Take(rpp).ToList();
                return Json(new TwitterSearchData { Results = tweets });
            case "graph.facebook.com/search":
                // limit posts from offset; paging.next while more remain
                int limit = int.Parse(q["limit"]), offset = q.ContainsKey("offset") ? int.Parse(q["offset"]) : 0;
                var posts = GalsaraService.Read(_data, "posts.txt").Where(f => Has(f[3], q["q"])).ToList();
                // Paging carries only a next link, whereas the Graph API's paging also gives a
                // previous one.
                return Json(new FacebookSearchData
                {
                    Data = posts.Skip(offset).Take(limit).Select(f => new FbSearchResult { ID = f[0], From = new FBFrom { ID = f[1], Name = f[2] }, Text = f[3] }).ToList(),
                    Paging = new FbPaging
                    {
                        Next = offset + limit < posts.Count ? "https://graph.facebook.com/search?q=" + Uri.EscapeDataString(q["q"]) + "&type=" + q["type"] + "&limit=" + limit + "&offset=" + (offset + limit) : null
                    }
                });
            // The public Pipes service runs a stored pipe chosen by its id, but this stub only
            // re-renders the feed named by feedUrl and ignores any pipe id.
            case "pipes.yahooapis.com/pipes/pipe.run":
                // fetches feedUrl through this same replacement and renders it as RSS
                string feedType;
                var source = Answer(new Uri(q["feedUrl"]), out feedType);
                if (source == null) return null;
                var feed = SyndicationFeed.Load(XmlReader.Create(new MemoryStream(source)));
                var rss = new MemoryStream();
                using (var writer = XmlWriter.Create(rss)) new Rss20FeedFormatter(feed).WriteTo(writer);
                type = "application/rss+xml";
                return rss.ToArray();
            case "www.fifa.com/worldcup/news/rss.xml":
                type = "application/rss+xml";
                return File.ReadAllBytes(Path.Combine(_data, "news.xml"));
        }
        return null;
    }

    private static byte[] Json(object value)
    {
        var json = new MemoryStream();
        new DataContractJsonSerializer(value.GetType()).WriteObject(json, value);
        return json.ToArray();
    }
}
