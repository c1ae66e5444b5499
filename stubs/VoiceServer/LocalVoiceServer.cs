// Stand-in for the voice message server that FileSave posts to: an HTTP listener on 127.0.0.1 only, started by a run or test, which
// then points FileSave.test_voice_path at Url. A POST stores the multipart "userfile" under a new name and answers {"status":"1","filename":...};
// a GET of Url + "/" + name answers the stored bytes. Nothing is stored outside this process.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace VoiceServer
{
    public sealed class LocalVoiceServer : Loopback.LoopbackHttpListener
    {
        const string PathBase = "/Voice/upload";
        int m_next;
        public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
        public int Posts;

        public LocalVoiceServer() : base(PathBase) { }

        protected override void Answer(HttpListenerContext ctx)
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
    }
}
