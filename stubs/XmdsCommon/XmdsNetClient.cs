// Stand-in for the bot net client of the battle library: the gate and game connections plus the battle client of the current scene.
using System.Diagnostics;
using Pomelo.DotNetClient;
using Pomelo.DotNetClient.NetClient;

namespace XmdsBattleClientBot.XmdsBot
{
    public class XmdsNetClient : BaseNetClient<GateSocket, GameSocket, XmdsBattleClient.Battle.XmdsBattleClient>
    {
        readonly Stopwatch mEntry = new Stopwatch();
        readonly pomelo.request.BattleHandler mBattle;
        public bool ShortConnId { get; private set; }
        public pomelo.request.EntryHandler LoginHandler { get { return GameSocket.entryHandler; } }
        public long EntryServerElapsedMS { get { return mEntry.ElapsedMilliseconds; } }
        /// <summary>The record of the bound player (set when the game is entered).</summary>
        public pomelo.player.Player DataRoot { get; set; }

        public XmdsNetClient(bool shortConnId)
        {
            ShortConnId = shortConnId;
            GameStateChanged += s => { if (s == NetWorkState.CONNECTED) mEntry.Restart(); };
            mBattle = new pomelo.request.BattleHandler(GameSocket);
            GameSocket.On<CommonAI.Zone.Event>(pomelo.request.BattleHandler.EventPush, e => { if (BattleClient != null) BattleClient.OnReceived(e); });
        }

        /// <summary>The battle client of the scene the bound role enters: the server sends its zone's events to it.</summary>
        public override XmdsBattleClient.Battle.XmdsBattleClient CreateBattle()
        {
            BattleClient = new XmdsBattleClient.Battle.XmdsBattleClient(this);
            mBattle.enterSceneRequest(null);
            return BattleClient;
        }

        public void SendBattleMessage(CommonAI.Zone.Action action) { mBattle.battleActionRequest(action, null); }
        public void UpdateBattleClient(int intervalMS) { if (BattleClient != null) { BattleClient.BeginUpdate(intervalMS); BattleClient.Update(); } }
    }
}
