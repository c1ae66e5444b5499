using System;
using System.Collections.Generic;
using Assets.Scripts.Setting;

/// <summary>
/// Requests to the sign-in pages (login, activation): an HTTP GET of ProjectSetting.LoginUrl + "/"
/// + page with the arguments. The reply reaches the callback on the main thread, on a later frame.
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
        ResponseData data = new ResponseData();
        data.Result = ErrorCode.Failed;
        AlltollHttpRequest.Request(ProjectSetting.LoginUrl + "/" + page, args, null, null, (result) =>
        {
            data.Result = ErrorCode.None;
            data.Content = result.text;
        }, null).ContinueWith(t =>
        {
            if (cb != null)
            {
                GameAlertManager.Instance.QueueOnMainThread(() => cb(data));
            }
        });
    }
}
