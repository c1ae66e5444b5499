// Stand-in for the voice message server that FileSave posts to: an HTTP listener on 127.0.0.1 only, started by a run or test, which
// then points FileSave.test_voice_path at Url. A POST stores the multipart "userfile" under a new name and answers {"status":"1","filename":...};
// a GET of Url + "/" + name answers the stored bytes. Nothing is stored outside this process.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VoiceServer
{
    public sealed class LocalVoiceServer : IDisposable
    {
        const string PathBase = "/Voice/upload";
        readonly HttpListener m_listener = new HttpListener();
        int m_next;
        public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
        public int Posts;
        public string Url { get; }

        public LocalVoiceServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string root = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(root + "/");
            m_listener.Start();
            Url = root + PathBase;
            new Thread(Serve) { IsBackground = true, Name = "LocalVoiceServer" }.Start();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception) { ctx.Response.StatusCode = 500; }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "POST" && path == PathBase)
            {
                var ms = new MemoryStream();
                ctx.Request.InputStream.CopyTo(ms);
                Interlocked.Increment(ref Posts);
                byte[] file = FilePart(ms.ToArray());
                string json = "{\"status\":\"1\"}";
                if (file != null)
                {
                    string name = "voice" + Interlocked.Increment(ref m_next);
                    Files[name] = file;
                    json = "{\"status\":\"1\",\"filename\":\"" + name + "\"}";
                }
                Send(ctx, Encoding.UTF8.GetBytes(json));
                return;
            }
            if (ctx.Request.HttpMethod == "GET" && path.StartsWith(PathBase + "/", StringComparison.Ordinal)
                && Files.TryGetValue(path.Substring(PathBase.Length + 1), out byte[] data))
            {
                Send(ctx, data);
                return;
            }
            ctx.Response.StatusCode = 404;
        }

        static void Send(HttpListenerContext ctx, byte[] body)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// The bytes of the form part that carries a filename, or null when there is none.
        static byte[] FilePart(byte[] body)
        {
            string latin = Encoding.Latin1.GetString(body);
            int at = latin.IndexOf("filename=\"", StringComparison.Ordinal);
            if (at < 0) return null;
            int start = latin.IndexOf("\r\n\r\n", at, StringComparison.Ordinal);
            if (start < 0) return null;
            start += 4;
            int end = latin.IndexOf("\r\n--", start, StringComparison.Ordinal);
            if (end < 0) end = body.Length;
            var part = new byte[end - start];
            Array.Copy(body, start, part, 0, part.Length);
            return part;
        }

        public void Dispose()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (Exception) { }
        }
    }
}
