// Stand-in for the Pomelo .NET client (Pomelo.DotNetClient): gate and game sockets that reach the
// in-process GameServer instead of a network address; replies and pushes are queued and delivered
// on Update (the frame loop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Pomelo.DotNetClient
{
    public enum NetWorkState { CLOSED, CONNECTING, CONNECTED, DISCONNECTED, TIMEOUT, FAILED, RESUME }

    public class PomeloException : Exception
    {
        public int Code { get; private set; }
        public string Route { get; private set; }
        public bool Timeout { get; private set; }

        public PomeloException(int code, string route) : this(code, route, (Exception)null) { }
        public PomeloException(int code, string route, Exception timeout)
            : base("pomelo error " + code + " on " + route, timeout)
        {
            Code = code;
            Route = route;
            Timeout = timeout is TimeoutException;
        }
        public PomeloException(int code, string route, string message) : base(message)
        {
            Code = code;
            Route = route;
        }
    }

    public static class HttpMsgUtils
    {
        /// <summary>Reads an XML reply into T; null when it does not parse.</summary>
        public static T ParseXmlString<T>(string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            try
            {
                using (var reader = new StringReader(xml))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public static string ToXmlString<T>(T msg)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, msg);
                return writer.ToString();
            }
        }
    }

    /// <summary>Every reply carries a code (200 is success) and a message.</summary>
    public class Response
    {
        public int s2c_code = PomeloSocket.CODE_OK;
        public string s2c_msg;
    }

    /// <summary>A connection to the in-process server; what arrives is queued until Update.</summary>
    public class PomeloSocket
    {
        public const int CODE_OK = 200;
        readonly Queue<System.Action> mInbox = new Queue<System.Action>();
        readonly Dictionary<string, List<Delegate>> mPushListeners = new Dictionary<string, List<Delegate>>();
        public NetWorkState State { get; private set; } = NetWorkState.CLOSED;
        public ServerSession Session { get; private set; }
        public event Action<NetWorkState> StateChanged;
        /// <summary>Told of every failed request with the option it was sent with.</summary>
        public event Action<PomeloException, object> RequestFailed;
        /// <summary>Told of every request as it is sent, and as its answer (or failure) is delivered, with its option.</summary>
        public event Action<object> RequestSent, RequestAnswered;
        public bool IsConnected { get { return State == NetWorkState.CONNECTED; } }

        public void Connect(string host, int port, Action<bool> cb)
        {
            SetState(NetWorkState.CONNECTING);
            Session = GameServer.Instance.Connect(this, host, port);
            bool ok = Session != null;
            Post(() =>
            {
                SetState(ok ? NetWorkState.CONNECTED : NetWorkState.FAILED);
                if (cb != null) cb(ok);
            });
        }

        public void Disconnect()
        {
            if (Session == null)
                return;
            GameServer.Instance.Close(Session);
            Session = null;
            mInbox.Clear();
            SetState(NetWorkState.DISCONNECTED);
        }

        void SetState(NetWorkState state)
        {
            State = state;
            if (StateChanged != null) StateChanged(state);
        }

        internal void Post(System.Action a) { mInbox.Enqueue(a); }

        /// <summary>Sends a request; the reply reaches cb on a later Update, an error code as PomeloException.</summary>
        public void Request<T>(string route, object[] args, Action<PomeloException, T> cb, object option = null) where T : Response
        {
            if (RequestSent != null) RequestSent(option);
            if (Session == null)
            {
                Post(() => { if (RequestAnswered != null) RequestAnswered(option); if (cb != null) cb(new PomeloException(500, route, "not connected"), null); });
                return;
            }
            // A real Pomelo server gets the request over the network and answers later, but here
            // GameServer handles it at once, inside this call. Its effects, and any pushes it
            // posts, happen before Request returns; only the reply waits for Update.
            Response resp = GameServer.Instance.Handle(Session, route, args);
            Post(() =>
            {
                if (RequestAnswered != null) RequestAnswered(option);
                if (resp == null || resp.s2c_code != CODE_OK)
                {
                    var ex = new PomeloException(resp == null ? 500 : resp.s2c_code, route, resp == null ? route : resp.s2c_msg);
                    if (RequestFailed != null) RequestFailed(ex, option);
                    if (cb != null) cb(ex, resp as T);
                }
                else if (cb != null)
                    cb(null, (T)resp);
            });
        }

        public void On<T>(string route, Action<T> cb)
        {
            List<Delegate> list;
            if (!mPushListeners.TryGetValue(route, out list))
                mPushListeners[route] = list = new List<Delegate>();
            list.Add(cb);
        }

        /// <summary>Called by the server: queues a push for the listeners of its route.</summary>
        public void Push<T>(string route, T msg)
        {
            Post(() =>
            {
                List<Delegate> list;
                if (mPushListeners.TryGetValue(route, out list))
                    foreach (Action<T> l in list.ToArray()) l(msg);
            });
        }

        /// <summary>Steps the zone the server runs for this connection, then delivers what has arrived.</summary>
        public void Update()
        {
            // A remote server steps its zones on its own clock. Here the zone moves only when this
            // Update runs, by the frame time in whole milliseconds (0.016 s gives 16 ms), so it
            // stands still while no frame runs.
            if (Session != null && Session.Zone != null)
                Session.Zone.Update((int)(UnityEngine.Time.deltaTime * 1000f));
            int n = mInbox.Count;
            while (n-- > 0 && mInbox.Count > 0)
                mInbox.Dequeue()();
        }
    }

    public class GateSocket : PomeloSocket
    {
        public pomelo.request.GateHandler gateHandler;
        public GateSocket() { gateHandler = new pomelo.request.GateHandler(this); }
    }

    public class GameSocket : PomeloSocket
    {
        public pomelo.request.EntryHandler entryHandler;
        public pomelo.request.PlayerHandler playerHandler;
        public pomelo.request.BagHandler bagHandler;
        public pomelo.request.EquipHandler equipHandler;
        public pomelo.request.ResourceHandler resourceHandler;
        public pomelo.request.PetHandler petHandler;
        public pomelo.request.TaskHandler taskHandler;
        public pomelo.request.TeamHandler teamHandler;

        public GameSocket()
        {
            entryHandler = new pomelo.request.EntryHandler(this);
            playerHandler = new pomelo.request.PlayerHandler(this);
            bagHandler = new pomelo.request.BagHandler(this);
            equipHandler = new pomelo.request.EquipHandler(this);
            resourceHandler = new pomelo.request.ResourceHandler(this);
            petHandler = new pomelo.request.PetHandler(this);
            taskHandler = new pomelo.request.TaskHandler(this);
            teamHandler = new pomelo.request.TeamHandler(this);
        }

        public void onPlayerDynamicPush(Action<pomelo.player.PlayerDynamicPush> cb) { On(pomelo.player.PlayerDynamicPush.ROUTE, cb); }
        public void onBagItemUpdatePush(Action<pomelo.bag.BagItemUpdatePush> cb) { On(pomelo.bag.BagItemUpdatePush.ROUTE, cb); }
        public void onEquipmentSimplePush(Action<pomelo.item.EquipmentSimplePush> cb) { On(pomelo.item.EquipmentSimplePush.ROUTE, cb); }
        public void onSkillKeyUpdatePush(Action<pomelo.player.SkillKeyUpdatePush> cb) { On(pomelo.player.SkillKeyUpdatePush.ROUTE, cb); }
        public void onClientConfigPush(Action<pomelo.player.ClientConfigPush> cb) { On(pomelo.player.ClientConfigPush.ROUTE, cb); }
        public void onTaskUpdatePush(Action<pomelo.task.TaskUpdatePush> cb) { On(pomelo.task.TaskUpdatePush.ROUTE, cb); }
        public void onTeamUpdatePush(Action<pomelo.area.TeamUpdatePush> cb) { On(pomelo.area.TeamUpdatePush.ROUTE, cb); }
        public void onTeamMemberUpdatePush(Action<pomelo.area.TeamMemberUpdatePush> cb) { On(pomelo.area.TeamMemberUpdatePush.ROUTE, cb); }
        public void onMessageEventPush(Action<pomelo.area.MessageEventPush> cb) { On(pomelo.area.MessageEventPush.ROUTE, cb); }
        public void onFlagPush(Action<pomelo.area.FlagPush> cb) { On(pomelo.area.FlagPush.ROUTE, cb); }
    }
}

namespace Pomelo.DotNetClient.NetClient
{
    /// <summary>One gate and one game connection plus the battle client of the current scene.</summary>
    public abstract class BaseNetClient<TGate, TGame, TBattle> where TGate : GateSocket, new() where TGame : GameSocket, new() where TBattle : class
    {
        public TGate GateSocket { get; private set; }
        public TGame GameSocket { get; private set; }
        public TBattle BattleClient { get; protected set; }
        public event Action<NetWorkState> GateStateChanged;
        public event Action<NetWorkState> GameStateChanged;
        public event Action<PomeloException, object> RequestFailed;
        public event Action<object> RequestSent, RequestAnswered;

        protected BaseNetClient()
        {
            GateSocket = new TGate();
            GameSocket = new TGame();
            GateSocket.StateChanged += s => { if (GateStateChanged != null) GateStateChanged(s); };
            GameSocket.StateChanged += s => { if (GameStateChanged != null) GameStateChanged(s); };
            GateSocket.RequestFailed += (ex, option) => { if (RequestFailed != null) RequestFailed(ex, option); };
            GameSocket.RequestFailed += (ex, option) => { if (RequestFailed != null) RequestFailed(ex, option); };
            foreach (PomeloSocket s in new PomeloSocket[] { GateSocket, GameSocket })
            {
                s.RequestSent += option => { if (RequestSent != null) RequestSent(option); };
                s.RequestAnswered += option => { if (RequestAnswered != null) RequestAnswered(option); };
            }
        }

        public bool IsGateConnected { get { return GateSocket.IsConnected; } }
        public bool IsGameConnected { get { return GameSocket.IsConnected; } }

        /// <summary>Nothing to set up: messages stay objects in process.</summary>
        public virtual void InitCodec() { }

        public abstract TBattle CreateBattle();

        public virtual void Disconnect()
        {
            GameSocket.Disconnect();
            GateSocket.Disconnect();
        }

        public virtual void Update()
        {
            GateSocket.Update();
            GameSocket.Update();
        }
    }
}
