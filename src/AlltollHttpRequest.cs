/*
 * Sends an HTTP request on a thread-pool task through one shared HttpClient with a 15 second
 * timeout, then reports to one of two callbacks. WithArgs escapes the query arguments onto the
 * URL, and a body switches the method from GET to POST. Transport failures, timeouts and
 * non-success status codes all end in onError. The returned Task completes after the callback has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// Plain HTTP requests run on a worker thread: a POST when there is a body, else a GET. The
/// callbacks run on that worker thread, so callers hand UI work to the main thread themselves.
/// </summary>
public static class AlltollHttpRequest
{
    public class Result
    {
        public int status;
        public byte[] bytes;
        public string text
        {
            // Decodes the body as UTF-8 on every read; with no body it gives an empty string.
            get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); }
        }
    }

    public delegate void DoneCallBack(Result result);
    /// <summary>
    /// error tells what went wrong; finish ends the request on the caller's side.
    /// </summary>
    public delegate void ErrorCallBack(Result result, string error, Action finish);

    /// <summary>
    /// One client is shared by all requests. A request that runs past 15 seconds throws, and the
    /// catch below turns that into the error text.
    /// </summary>
    private static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

    public static Task Request(string url, Dictionary<string, string> args, byte[] postData, Dictionary<string, string> headers, DoneCallBack onDone, ErrorCallBack onError)
    {
        return Task.Run(async () =>
        {
            Result result = new Result();
            string error = null;
            try
            {
                HttpRequestMessage msg = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, WithArgs(url, args));
                if (postData != null)
                {
                    msg.Content = new ByteArrayContent(postData);
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> kv in headers)
                    {
                        // HttpClient keeps headers starting with "Content-", such as Content-Type,
                        // on the body's headers, so they go there whenever a body exists.
                        if (msg.Content != null && kv.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                        {
                            msg.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                        else
                        {
                            msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    }
                }
                using (HttpResponseMessage resp = await client.SendAsync(msg))
                {
                    result.status = (int)resp.StatusCode;
                    // The body is read even when the status fails, so onError can still look at
                    // it.
                    result.bytes = await resp.Content.ReadAsByteArrayAsync();
                    if (!resp.IsSuccessStatusCode)
                    {
                        error = "HTTP " + result.status;
                    }
                }
            }
            catch (Exception e)
            {
                // When no response arrived, status stays 0 and bytes stays null.
                error = e.Message;
            }

            // Exceptions thrown by the callbacks are logged here, so they do not fault the
            // returned task.
            try
            {
                if (error == null)
                {
                    if (onDone != null) onDone(result);
                }
                else
                {
                    Debugger.LogWarning("AlltollHttpRequest " + url + ": " + error);
                    // finish is passed as an empty action.
                    if (onError != null) onError(result, error, () => { });
                }
            }
            catch (Exception e)
            {
                Debugger.LogException(e);
            }
        });
    }

    private static string WithArgs(string url, Dictionary<string, string> args)
    {
        if (args == null || args.Count == 0)
        {
            return url;
        }
        StringBuilder sb = new StringBuilder(url);
        // Example: "a/b?x=1" with {k: "v w"} becomes "a/b?x=1&k=v%20w", and a null value gives
        // "k=".
        char sep = url.Contains("?") ? '&' : '?';
        foreach (KeyValuePair<string, string> kv in args)
        {
            sb.Append(sep).Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value ?? string.Empty));
            sep = '&';
        }
        return sb.ToString();
    }
}
