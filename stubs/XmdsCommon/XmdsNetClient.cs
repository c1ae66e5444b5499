// Stand-in for the bot net client of the battle library: the gate and game connections plus the battle client of the current scene.
using System.Diagnostics;
using Pomelo.DotNetClient;
using Pomelo.DotNetClient.NetClient;

namespace XmdsBattleClientBot.XmdsBot
{
    public class XmdsNetClient : BaseNetClient<GateSocket, GameSocket, XmdsBattleClient.Battle.XmdsBattleClient>
    {
        readonly Stopwatch mEntry = new Stopwatch();
        public bool ShortConnId { get; private set; }
        public pomelo.request.EntryHandler LoginHandler { get { return GameSocket.entryHandler; } }
        public long EntryServerElapsedMS { get { return mEntry.ElapsedMilliseconds; } }
        /// <summary>The record of the bound player (set when the game is entered).</summary>
        public pomelo.player.Player DataRoot { get; set; }

        public XmdsNetClient(bool shortConnId)
        {
            ShortConnId = shortConnId;
            GameStateChanged += s => { if (s == NetWorkState.CONNECTED) mEntry.Restart(); };
        }

        public override XmdsBattleClient.Battle.XmdsBattleClient CreateBattle()
        {
            BattleClient = new XmdsBattleClient.Battle.XmdsBattleClient(this);
            return BattleClient;
        }

        public event System.Action<CommonAI.Zone.Action> BattleMessageSent;
        public void SendBattleMessage(CommonAI.Zone.Action action) { if (BattleMessageSent != null) BattleMessageSent(action); }
        public void UpdateBattleClient(int intervalMS) { if (BattleClient != null) { BattleClient.BeginUpdate(intervalMS); BattleClient.Update(); } }
    }
}
