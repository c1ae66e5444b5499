using System;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using XmdsBattleClientBot.XmdsBot;

/// <summary>
/// Owns the network client: creates it, steps it each frame (replies and pushes are delivered in
/// Update) and tells the observers of the gate and game connections when their state changes.
/// </summary>
public class XmdsNetManage
{
    public enum SocketType
    {
        GATE,
        GAME,
    }

    /// <summary>
    /// Extra options a request carries: show the waiting mark, show the error text, and what to do
    /// when no reply comes in WAIT_TIME seconds.
    /// </summary>
    public class PackExtData
    {
        public bool IsWaiting;
        public bool IsShowError;
        public Action TimeOutCb;

        public PackExtData(bool isWaiting, bool isShowError)
        {
            IsWaiting = isWaiting;
            IsShowError = isShowError;
        }

        public PackExtData(bool isWaiting, bool isShowError, Action timeOutCb) : this(isWaiting, isShowError)
        {
            TimeOutCb = timeOutCb;
        }
    }

    public const int WAIT_TIME = 15;

    private static XmdsNetManage mInstance;
    public static XmdsNetManage Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new XmdsNetManage();
            }
            return mInstance;
        }
    }

    private readonly List<IXmdsNetObserver> mGateObservers = new List<IXmdsNetObserver>();
    private readonly List<IXmdsNetObserver> mGameObservers = new List<IXmdsNetObserver>();

    public XmdsNetClient NetClient { get; private set; }

    /// <summary>
    /// While true, Update delivers nothing; what arrives waits in the client.
    /// </summary>
    public bool NetPause { get; set; }

    /// <summary>
    /// True once InitNetWork has made the client: the game runs against the server, not locally.
    /// </summary>
    public bool IsNet { get; private set; }

    public void InitNetWork()
    {
        if (NetClient != null)
        {
            return;
        }
        NetClient = new XmdsNetClient(false);
        NetClient.GateStateChanged += state => Dispatch(mGateObservers, SocketType.GATE, state);
        NetClient.GameStateChanged += state => Dispatch(mGameObservers, SocketType.GAME, state);
        NetClient.RequestFailed += OnRequestFailed;
        NetClient.RequestSent += OnRequestSent;
        NetClient.RequestAnswered += OnRequestAnswered;
        IsNet = true;
    }

    /// <summary>
    /// A request sent with PackExtData.IsShowError shows the server's error text when it fails.
    /// </summary>
    private static void OnRequestFailed(PomeloException ex, object option)
    {
        PackExtData ext = option as PackExtData;
        if (ext != null && ext.IsShowError)
        {
            GameAlertManager.Instance.ShowFloatingTips(ex.Message);
        }
    }

    // The requests sent with PackExtData.IsWaiting that have no answer yet.
    private static readonly List<PackExtData> mWaitingRequests = new List<PackExtData>();

    /// <summary>
    /// A request sent with PackExtData.IsWaiting shows the waiting screen until its answer; with no
    /// answer in WAIT_TIME seconds from the last such request the screen goes and the TimeOutCb of
    /// every request still unanswered is called.
    /// </summary>
    private static void OnRequestSent(object option)
    {
        PackExtData ext = option as PackExtData;
        if (ext != null && ext.IsWaiting)
        {
            if (!GameAlertManager.Instance.IsWaiting)
            {
                mWaitingRequests.Clear(); // the screen went some other way: none waits any longer
            }
            mWaitingRequests.Add(ext);
            GameAlertManager.Instance.ShowLoading(true, true, WAIT_TIME, OnWaitTimesUp);
        }
    }

    private static void OnRequestAnswered(object option)
    {
        PackExtData ext = option as PackExtData;
        if (ext != null && mWaitingRequests.Remove(ext) && mWaitingRequests.Count == 0)
        {
            GameAlertManager.Instance.ShowLoading(false, false, 0, null);
        }
    }

    private static void OnWaitTimesUp()
    {
        PackExtData[] timedOut = mWaitingRequests.ToArray();
        mWaitingRequests.Clear();
        foreach (PackExtData ext in timedOut)
        {
            if (ext.TimeOutCb != null)
            {
                ext.TimeOutCb();
            }
        }
    }

    private static void Dispatch(List<IXmdsNetObserver> observers, SocketType type, NetWorkState state)
    {
        foreach (IXmdsNetObserver ob in observers.ToArray())
        {
            ob.OnNetStateChanged(type, state);
        }
    }

    public void Disconnect()
    {
        if (NetClient != null)
        {
            NetClient.Disconnect();
        }
    }

    public bool IsGateSocketConected()
    {
        return NetClient != null && NetClient.IsGateConnected;
    }

    public bool IsGameSocketConected()
    {
        return NetClient != null && NetClient.IsGameConnected;
    }

    public void AttachObserverGate(IXmdsNetObserver ob)
    {
        if (!mGateObservers.Contains(ob)) mGateObservers.Add(ob);
    }

    public void DetachObserverGate(IXmdsNetObserver ob)
    {
        mGateObservers.Remove(ob);
    }

    public void AttachObserverGame(IXmdsNetObserver ob)
    {
        if (!mGameObservers.Contains(ob)) mGameObservers.Add(ob);
    }

    public void DetachObserverGame(IXmdsNetObserver ob)
    {
        mGameObservers.Remove(ob);
    }

    public void Update(float deltaTime)
    {
        if (NetClient != null && !NetPause)
        {
            NetClient.Update();
        }
    }
}
