using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class InhouseTests
{
    /// <summary>
    /// AClickOpensTheLink expects the second row's text after its first comma, trailing ",1"
    /// included, as the opened link.
    /// </summary>
    const string Table = "0,http://ads.example/ads/ad.png\n1,http://ads.example/shop?from=ad,1\n";

    // A local stand-in for the ad server, reached as the HTTP proxy: it serves files by URL, to
    // the requests of earlier scenes too.
    static void Serve(Dictionary<string, byte[]> files)
    {
        // Port 0 lets the system pick a free port, which the proxy address then names.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // This replaces the process-wide default proxy, so every later HttpClient request reaches
        // this listener.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(async () =>
        {
            while (true)
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                NetworkStream stream = client.GetStream();
                var reader = new StreamReader(stream);
                // Through a proxy the request line carries the absolute URL, which is what the
                // dictionary keys hold.
                string url = reader.ReadLine().Split(' ')[1];
                // Headers are skipped up to the blank line; a request body is never read.
                while (reader.ReadLine() != "")
                {
                }
                // An unknown URL gets an empty body and a 404.
                byte[] body = files.GetValueOrDefault(url, new byte[0]);
                string status = files.ContainsKey(url) ? "200 OK" : "404 Not Found";
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(body);
            }
        });
    }

    static Inhouse Start(Dictionary<string, byte[]> files)
    {
        if (files != null)
            Serve(files);
        else
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        Scene.Build();
        Inhouse ad = Object.FindObjectOfType<Inhouse>();
        // At most 300 steps of 0.02 s game time and 10 ms real time each, about 3 s real, for the
        // download to land.
        for (int i = 0; i < 300 && ad.ad.sprite == null; i++)
        {
            Engine.Run(0.02f);
            Thread.Sleep(10);
        }
        return ad;
    }

    static Inhouse Shown()
    {
        var png = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 32 };
        return Start(new Dictionary<string, byte[]> { { "http://ads.example/ads/sci_ad_t.csv", Encoding.UTF8.GetBytes(Table) }, { "http://ads.example/ads/ad.png", png } });
    }

    [Fact]
    public void TheAdIsShown()
    {
        Inhouse ad = Shown();
        Assert.Equal(new Rect(0, 0, 64, 32), ad.ad.sprite.rect);
        Assert.Same(ad.ad.sprite.texture, ad.LoadInhouseAdTex());
    }

    [Fact]
    public void AClickOpensTheLink()
    {
        Shown().ClickLink();
        Assert.Equal("http://ads.example/shop?from=ad,1", Application.openedURL);
    }

    [Fact]
    public void ServerErrorsShowNoAd()
    {
        // Both a 404 and a refused connection must log their reason and leave no sprite or
        // texture.
        foreach (var (files, error) in new[] { (new Dictionary<string, byte[]>(), "404 Not Found"), (null, "Connection refused") })
        {
            Inhouse ad = null;
            Assert.Contains(error, StoreTests.Logged(() => ad = Start(files)));
            Assert.Null(ad.ad.sprite);
            Assert.Null(ad.LoadInhouseAdTex());
        }
    }
}
