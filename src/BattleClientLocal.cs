/*
 * Runs a battle entirely on the local machine. The constructor builds an HZBattleLocalPlay from
 * the loader's scene data, hooks five layer events to the base handlers, and then places a tester
 * actor at a start region. That actor is announced through a LockActorEvent passed to the local
 * battle's own event handler. On each tick the base update runs first, then the client and its
 * zone, and Destroy unhooks the same five handlers before disposing the client.
 */
using XmdsBattleClient.Battle;
using CommonAI.ZoneClient;
using CommonAI.Zone;
using CommonAIClient.Client;
using CommonLang;

public class BattleClientLocal : BattleClientBase
{
    const string UNIT_ACTOR_NAME = "ACTOR";

    public BattleClientLocal(BattleLoader battleLoader)
        : base(battleLoader)
    {
        client = new HZBattleLocalPlay(XmdsBattleManager.DataRoot, battleLoader.mSceneData);
        client.Layer.LayerInit += this.OnLayerInit;
        client.Layer.ObjectEnter += this.OnObjectEnter;
        client.Layer.ObjectLeave += this.OnObjectLeave;
        client.Layer.MessageReceived += Layer_MessageReceived;
        client.Layer.DecorationChanged += Layer_DecorationChanged;

        ShowAttack = false;
        ShowBodySize = false;
        ShowGuard = false;

        // Runs after the five handlers are attached, so any layer event raised while the actor is
        // added already has a handler.
        InitActor();
    }

    ~BattleClientLocal()
    {
    }

    void InitActor()
    {
        CommonAI.Zone.Instance.ZoneRegion region = (client as BattleLocal).Zone.GetEditStartRegion((byte)0);
        CommonAI.Zone.ZoneEditor.RegionData dataStartRegion = null;
        if (region == null)
        {
            // Used only when there is no edit start region; the loop keeps just the first entry,
            // and an empty list leaves dataStartRegion null.
            foreach (CommonAI.Zone.ZoneEditor.RegionData data in (client as BattleLocal).Zone.Data.GetStartRegionsList())
            {
                dataStartRegion = data;
                break;
            }
        }
        if (region != null)
        {
            //获取数据里的
            dataStartRegion = (client as BattleLocal).Zone.Data.GetStartRegions().Get(0);
        }

        // With no start region found, no actor is added at all.
        if (dataStartRegion != null)
        {
            CommonAI.Zone.ZoneEditor.PlayerStartAbilityData data = dataStartRegion.GetAbilityOf<CommonAI.Zone.ZoneEditor.PlayerStartAbilityData>();

            // The loader's unit comes first, with the template named by TestActorTemplateID as the
            // fallback; if both are null, no actor appears.
            CommonAI.Zone.UnitInfo unitInfo = InitUnit();
            if (unitInfo == null)
            {
                unitInfo = XmdsBattleManager.Templates.getUnit(data.TestActorTemplateID);
            }

            if (unitInfo != null)
            {
                // The force comes from the start ability data, and the position from the region's
                // X and Y.
                CommonAI.Zone.Instance.InstanceUnit unit = (client as BattleLocal).Zone.AddUnit(unitInfo, UNIT_ACTOR_NAME, (byte)data.START_Force, 0,
                    dataStartRegion.X, dataStartRegion.Y, 0, null);

                // The event carries a copy of the unit's properties and its full sync info, and
                // goes through the local battle's event handler.
                LockActorEvent e = new LockActorEvent();
                e.GameServerProp = CUtils.TryClone(unit.Info.Properties);
                e.UnitData = unit.GenSyncUnitInfo(true);
                (client as BattleLocal).onEventHandler(e);
            }
        }
    }

    /// <summary>
    /// Clones the loader's unit so that setting UType to Tester leaves the loader's copy unchanged;
    /// returns null when the loader has none.
    /// </summary>
    CommonAI.Zone.UnitInfo InitUnit()
    {
        CommonAI.Zone.UnitInfo unitInfo = battleLoader.UnitInfoData;
        if (unitInfo != null)
        {
            unitInfo = unitInfo.Clone() as CommonAI.Zone.UnitInfo;
            unitInfo.UType = CommonAI.Zone.UnitInfo.UnitType.Tester;
        }

        return unitInfo;
    }

    protected override void UpdateClient(int delta)
    {
        base.UpdateClient(delta);
        if (client != null)
        {
            // Each tick calls BeginUpdate, advances the zone by the same delta, and then calls
            // Update.
            client.BeginUpdate(delta);
            (client as BattleLocal).Zone.Update(delta);
            client.Update();
        }
    }

    public override void Destroy()
    {
        client.Layer.LayerInit -= this.OnLayerInit;
        client.Layer.ObjectEnter -= this.OnObjectEnter;
        client.Layer.ObjectLeave -= this.OnObjectLeave;
        client.Layer.MessageReceived -= Layer_MessageReceived;
        client.Layer.DecorationChanged -= Layer_DecorationChanged;

        if (client != null)
        {
            client.Dispose();
            client = null;
        }
        base.Destroy();
    }

}
