// Stand-in of the online level store the editor publishes to: an HTTP store on a local URL.
// PUT keeps the body under the request's path; GET returns it, or 404 when nothing is kept there.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Threading;

public static class LevelServer
{
    public static HttpListener Start(string url)
    {
        ConcurrentDictionary<string, byte[]> store = new ConcurrentDictionary<string, byte[]>();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string path = context.Request.Url.AbsolutePath;
                HttpListenerResponse response = context.Response;
                if (context.Request.HttpMethod == "PUT")
                {
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    store[path] = body.ToArray();
                }
                else if (store.TryGetValue(path, out byte[] data))
                {
                    response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Main(string[] args)
    {
        string url = args.Length > 0 ? args[0] : "http://localhost:8765/";
        Start(url);
        Console.WriteLine("level server on " + url + " (Ctrl+C stops it)");
        Thread.Sleep(Timeout.Infinite);
    }
}
