/*
 * Serve fills a URL-to-bytes table that a background thread reads, under the same lock, to answer
 * each proxied request one connection at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Obremex.Download.Tests
{
    /// <summary>
    /// A proxy on 127.0.0.1 that answers each absolute URL with the page served for it, 404 otherwise.
    /// The first use makes it the default proxy of this process.
    /// </summary>
    static class PageServer
    {
        static readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();

        static PageServer()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        string url = reader.ReadLine().Split(' ')[1];
                        // Skips headers up to the blank line; null at the end of the stream also
                        // ends the loop.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        byte[] body;
                        lock (pages)
                            pages.TryGetValue(url, out body);
                        // Content-Length and Connection: close tell the client where the body ends
                        // and that the connection is finished.
                        byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
                            + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        if (body != null)
                            stream.Write(body, 0, body.Length);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public static void Serve(string url, string body)
        {
            lock (pages)
                pages[url] = Encoding.UTF8.GetBytes(body);
        }
    }
}
