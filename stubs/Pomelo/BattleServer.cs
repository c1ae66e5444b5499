// Stand-in for the battle part of the game server and for its requests (pomelo.request.BattleHandler): the bound role enters the
// zone of its scene (the battle library's zone instance, as the local battle runs it) with its actor at the role's position; the
// zone's events reach the client as pushes, and the actions the client sends are answered by the same zone. The zone runs on the
// frame loop: the game socket steps it as it delivers.
using System.Linq;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using Pomelo.DotNetClient;
using pomelo.request;
using XmdsBattleClient.Battle;
using XmdsCommon.Plugin;

namespace pomelo.request
{
    public class BattleHandler : HandlerBase
    {
        public const string EnterScene = "area.battleHandler.enterSceneRequest", SendAction = "area.battleHandler.battleActionRequest", EventPush = "area.battlePush.battleEventPush";
        public BattleHandler(PomeloSocket s) : base(s) { }
        public void enterSceneRequest(System.Action<PomeloException, Response> cb, object option = null) { Send(EnterScene, cb, option); }
        public void battleActionRequest(Action action, System.Action<PomeloException, Response> cb, object option = null) { Send(SendAction, cb, option, action); }
    }
}

namespace Pomelo.DotNetClient
{
    public partial class GameServer
    {
        /// <summary>A new zone of the role's scene (areaId): its units, then the role's actor at x, y (else the scene's start region).</summary>
        Response EnterScene(ServerSession s, RoleRecord me)
        {
            EditorTemplates t = XmdsBattleManager.DataRoot;
            SceneData scene = t == null ? null : t.LoadScene(me.areaId);
            UnitInfo info = scene == null ? null : t.Templates.getUnit(me.pro);
            if (info == null)
                return Fail<Response>(514, "no such scene");
            // A role that enters again while it stands in a portal of its scene goes through it, to the next scene's start.
            var next = s.Zone == null || me.x == null ? null : scene.Decorations
                .Where(d => CommonLang.CMath.intersectRound(me.x.Value, me.y.Value, info.BodySize, d.X, d.Y, d.W))
                .SelectMany(d => d.Abilities).OfType<XmdsCommon.EditorData.XmdsSceneTransportAbilityData>().FirstOrDefault();
            SceneData nextScene = next == null ? null : t.LoadScene(next.NextSceneID);
            if (nextScene != null)
            {
                me.areaId = next.NextSceneID;
                me.x = me.y = null;
                scene = nextScene;
            }
            var zone = new InstanceZone(t, scene);
            RegionData start = scene.GetStartRegionsList().FirstOrDefault();
            info = (UnitInfo)info.Clone();
            info.UType = UnitInfo.UnitType.Player;
            var prop = new XmdsUnitProperties { HeadIcon = (info.Properties as XmdsUnitProperties)?.HeadIcon };
            info.Properties = prop;
            byte force = (byte)(start == null ? 0 : start.GetAbilityOf<PlayerStartAbilityData>().START_Force);
            InstanceUnit actor = zone.AddUnit(info, me.name, force, me.level, me.x ?? start?.X ?? 0, me.y ?? start?.Y ?? 0, 0, null);
            actor.PlayerUUID = me.id;
            s.Socket.Push<Event>(BattleHandler.EventPush, new LockActorEvent { GameServerProp = prop, UnitData = actor.GenSyncUnitInfo(true) });
            zone.OnEvent += e =>
            {
                if (e is SyncPosEvent p && p.ObjectID == actor.ID) { me.x = p.X; me.y = p.Y; }
                s.Socket.Push(BattleHandler.EventPush, e);
            };
            s.Zone = zone;
            // The role hears its team as it enters the scene, as at bind.
            if (me.team.Count > 0)
                s.Socket.Push(pomelo.area.TeamUpdatePush.ROUTE, ToTeamPush(me));
            return new Response();
        }

        /// <summary>The unit an action is sent for: a client acts for its own actor only.</summary>
        static uint ActingUnit(Action a) => a switch { UnitMoveAction m => m.ObjectID, UnitPickObjectAction p => p.ObjectID, UnitLaunchSkillAction l => l.ObjectID, _ => 0 };
    }
}
