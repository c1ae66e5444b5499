using System;
using System.Collections.Generic;

/// <summary>
/// Requests to the sign-in pages (login, activation). The pages are answered by the in-process
/// server stand-in, so no request leaves the machine; the reply reaches the callback at once.
/// </summary>
public static class HttpRequest
{
    public enum ErrorCode
    {
        None,
        Failed,
    }

    public class ResponseData
    {
        public ErrorCode Result;
        public string Content;
    }

    public static void Request(string page, Dictionary<string, string> args, Action<ResponseData> cb)
    {
        string content = Pomelo.DotNetClient.GameServer.Instance.HttpRequest(page, args);
        ResponseData data = new ResponseData();
        data.Result = content == null ? ErrorCode.Failed : ErrorCode.None;
        data.Content = content;
        if (cb != null)
        {
            cb(data);
        }
    }
}
