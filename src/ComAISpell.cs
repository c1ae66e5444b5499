/*
 * Drives the on-screen body of a zone spell. The constructor places it at the launch point and
 * sets its facing. Load requests the spell asset, and OnLoadOK sets that asset up by body shape: a
 * damped chain, a roll-off trace or a plain moving body. After loading, SyncState re-runs
 * SetState, which places the body by motion type, handing chain and Bezier shapes to
 * UpdateChainPos and bombs to UpdateCannonPos for arc height. The height helpers share mOriginPos,
 * set in OnLoadOK, and LauncherUnitPos, cached whenever the launcher's object exists, so they keep
 * working after the launcher is gone.
 */
using UnityEngine;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using XmdsCommon.Plugin;

public class ComAISpell : ComAICell
{
    /// <summary>
    /// Distance in world units within which a straight missile aimed at a point or unit sets
    /// mLockDirection; chain and Bezier bodies never set it.
    /// </summary>
    private const byte LOCK_DIRECTION_RANGE = 15;

    public ZoneSpell ZSpell { get; set; }

    private ComAICell LauncherUnit;
    private ComAICell TargetUnit;

    /// <summary>
    /// World point built from the spell's TargetPos in the constructor; it stays Vector3.zero when
    /// the spell has none, and the height helpers aim at it when no live target object exists.
    /// </summary>
    private Vector3 DefaultTargetPos = Vector3.zero;
    private Vector3 TargetPos = Vector3.zero;
    private Vector3 LauncherUnitPos;
    /// <summary>
    /// Launch point set in OnLoadOK: the spell's cell position, with the launcher's ground height
    /// when a launcher exists, raised by LaunchHeight.
    /// </summary>
    private Vector3 mOriginPos = Vector3.zero;
    /// <summary>
    /// Terrain correction from AdjustHeight, accumulated in OnLoadOK and added to bomb and
    /// parabolic missile heights.
    /// </summary>
    private float AddHeight;

    private DampingJoint chain;

    private RollOffTrace multi_trace;
    /// <summary>
    /// Set only for a MISSILE with neither a target point nor a target unit; SetState then flies it
    /// at launch height along its own Direction.
    /// </summary>
    private bool mMissileNoTarget;

    private bool mLockDirection;

    public ComAISpell(ZoneSpell spl, ComAICell launcher, ComAICell target) : base(spl, spl.Info.Name + "_" + spl.ObjectID)
    {
        ZSpell = spl;
        LauncherUnit = launcher;
        TargetUnit = target;

        Name = ZSpell.Info.Name + "_" + ZSpell.ObjectID;
        ResName = ZSpell.Info.FileName;

        Vector3 ownerPos = GetU3DAdjustPos(ZSpell.X, ZSpell.Y);
        ownerPos.y += ZSpell.LaunchHeight;

        // A target point takes precedence over a target unit, and the no-target flag is reached
        // only when both are absent.
        if (null != spl.TargetPos)
        {
            DefaultTargetPos = GetU3DAdjustPos(spl.TargetPos.x, spl.TargetPos.y);

            if (ZSpell.Info.MType == SpellTemplate.MotionType.MISSILE &&
                ZSpell.Info.BodyShape != SpellTemplate.Shape.CHAIN &&
                ZSpell.Info.BodyShape != SpellTemplate.Shape.BEZIER &&
                Vector3.Distance(DefaultTargetPos, ownerPos) <= LOCK_DIRECTION_RANGE)
            {
                mLockDirection = true;
            }
        }
        else if (TargetUnit != null)
        {
            if (ZSpell.Info.MType == SpellTemplate.MotionType.MISSILE &&
                ZSpell.Info.BodyShape != SpellTemplate.Shape.CHAIN &&
                ZSpell.Info.BodyShape != SpellTemplate.Shape.BEZIER)
            {
                Vector3 toUnitPos = GetU3DAdjustPos(TargetUnit.ZObj.X, TargetUnit.ZObj.Y);

                if (Vector3.Distance(ownerPos, toUnitPos) <= LOCK_DIRECTION_RANGE)
                {
                    mLockDirection = true;
                }
            }
        }
        else if (null == spl.TargetPos
            && null == target
            && spl.Info.MType == SpellTemplate.MotionType.MISSILE)
        {
            mMissileNoTarget = true;
        }

        // ZSpell.Direction is in radians; the extra 90 degrees matches the yaw used by
        // CalculateTarget, so direction 0 faces +X.
        Vehicle.SetPosition(ownerPos, false);
        Vehicle.SetDirection(Quaternion.Euler(0, ZSpell.Direction * Mathf.Rad2Deg + 90f, 0), true);
    }

    private Vector3 CalculateTarget(Vector3 from, float direction, float distance)
    {
        // Rotates forward about the vertical by the same yaw as the body's facing, e.g. direction
        // 0 gives 90 degrees, turning (0,0,1) into (1,0,0), so distance 5 from (2,0,3) yields
        // (7,0,3).
        Vector3 __target = Quaternion.AngleAxis(direction * Mathf.Rad2Deg + 90f, Vector3.up) * Vector3.forward * distance + from;

        return __target;
    }

    protected override void OnLoadOK(GameObject o)
    {
        AssetObject assetObj = o.GetComponent<AssetObject>();
        if (null != assetObj)
        {
            assetObj.trailRendererCheck = true;
        }

        // The horizontal position comes from the spell, but the height comes from the launcher's
        // cell, so the launch matches the caster's ground.
        mOriginPos = GetU3DAdjustPos(ZSpell.X, ZSpell.Y);
        if (LauncherUnit != null)
        {
            var tmp = GetU3DAdjustPos(LauncherUnit.ZObj.X, LauncherUnit.ZObj.Y);
            mOriginPos.y = tmp.y;
        }
        mOriginPos.y += ZSpell.LaunchHeight;

        if (ZSpell.Info.BodyShape == SpellTemplate.Shape.CHAIN || ZSpell.Info.BodyShape == SpellTemplate.Shape.BEZIER)
        {
            Vehicle.SetPosition(mOriginPos, false);

            chain = o.GetComponent<DampingJoint>();
            if (chain)
            {
                chain.Init(null);
            }
            // Runs even without a joint; UpdateChainPos still sets the facing and only skips the
            // Sync.
            UpdateChainPos();
        }
        else if (ZSpell.Info.BodyShape == SpellTemplate.Shape.LINE)
        {
            Vehicle.SetPosition(mOriginPos, false);

            chain = o.GetComponent<DampingJoint>();
            // A LINE body with a DampingJoint behaves like a chain; without one it is placed like
            // an ordinary projectile.
            if (chain)
            {
                chain.Init(null);
                UpdateChainPos();
            }
            else
            {
                SetState(true);
                AddHeight += AdjustHeight(o, ZSpell.Z).y;//修正地图中的一些瑕疵，去掉这段代码，弓箭手的自动弓弹道可能飞到人物下面。
            }
        }
        else
        {
            multi_trace = o.GetComponent<RollOffTrace>();
            if (null != multi_trace)
            {
                if (null != ZSpell.Target)
                {
                    // Flat distance to the target in zone units; dividing by the per-second speed
                    // gives the trace duration, e.g. 12 units at 6 per second gives 2 seconds.
                    float dist = Mathf.Sqrt(Mathf.Pow(ZSpell.Target.X - ZSpell.X, 2) + Mathf.Pow(ZSpell.Target.Y - ZSpell.Y, 2));
                    multi_trace.time = dist / ZSpell.Info.MSpeedSEC;
                    multi_trace.dist = dist;
                    multi_trace.Reset();
                }
                else
                {
                    Debugger.LogError("ZSpell.Target null" + Name);
                }
            }

            // SetState runs with atOnce so the body snaps to its start instead of moving there.
            SetState(true);
            AddHeight += AdjustHeight(o, ZSpell.Z).y;
        }

        // Applies the uniform scale first; a non-zero per-axis X in the XMDS properties replaces
        // it with all three per-axis values.
        RUnit.SetCharactorLocalScale(Vector3.one * ZSpell.Info.FileBodyScale);
        var properties = ZSpell.Info.Properties as XmdsSpellProperties;
        if (null != properties)
        {
            if (properties.FileBodyScale_X != 0)
            {
                RUnit.SetCharactorLocalScale(new Vector3(properties.FileBodyScale_X, properties.FileBodyScale_Y, properties.FileBodyScale_Z));
            }
        }

        if (TargetPos != Vector3.zero)
        {
            Vehicle.SetDirection(Quaternion.Euler(TargetPos - mOriginPos), true);
        }

        // 子弹出现特效
        if (ZSpell.Info.FileNameSpawn != null && ZSpell.Info.FileNameSpawn != string.Empty)
        {
            LaunchEffect e = new LaunchEffect();
            e.Name = ZSpell.Info.FileNameSpawn;
            PlayEffect(e, true, true);
        }
    }

    public override void Load()
    {
        if (ZSpell.Info.FileName == null)
        {
            Debugger.LogError("ZSpell.Info.FileName = null " + ZSpell.Info.TemplateID.ToString());
        }
        else
        {
            string assetName = GameUtil.ConvertAssetName(ZSpell.Info.FileName, false);

            // The two branches differ only in the fifth LoadUnit argument, which is false when the
            // spell targets the local actor's unit.
            if (ZSpell.Target == BattleClientBase.GetActor().ZUnit)
            {
                RUnit.LoadUnit(ZSpell.Info.FileName, assetName, CharactorLoadBack, null, false, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk());
            }
            else
            {
                RUnit.LoadUnit(ZSpell.Info.FileName, assetName, CharactorLoadBack, null, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk());
            }
        }
    }

    protected override void OnEvent(ObjectEvent e)
    {
        if (e is UnitEffectEvent)
        {
            // Effects are dropped until the asset's root object exists.
            if (null != RUnit.RootObject)
            {
                UnitEffectEvent ee = e as UnitEffectEvent;
                PlayEffect(ee.effect, true, true);
            }
        }
    }

    /// <summary>
    /// Recomputes position and facing from the spell's current cell; chain-like shapes and
    /// targetless missiles place themselves and return early.
    /// </summary>
    private void SetState(bool atOnce = false)
    {
        if (null != Vehicle.RootObject)
        {
            Vector3 startPos = GetU3DAdjustPos(ZSpell.X, ZSpell.Y);
            startPos.y += ZSpell.LaunchHeight;

            switch (ZSpell.Info.MType)
            {
                // The bomb's height comes from the arc in UpdateCannonPos instead of the launch
                // height above ground.
                case SpellTemplate.MotionType.BOMB://大炮炸弹
                    startPos.y = UpdateCannonPos(startPos);
                    break;
                case SpellTemplate.MotionType.MISSILE:
                    if (ZSpell.Info.BodyShape == SpellTemplate.Shape.CHAIN || ZSpell.Info.BodyShape == SpellTemplate.Shape.BEZIER)
                    {
                        UpdateChainPos();
                        return;
                    }
                    else
                    {
                        if (mMissileNoTarget)
                        {// 导弹无目标飞行固定方向
                            startPos.y = mOriginPos.y;
                            Vehicle.SetPosition(startPos, atOnce);
                            Vehicle.SetDirection(Quaternion.Euler(0, ZSpell.Direction * Mathf.Rad2Deg + 90f, 0), true);
                            return;
                        }
                        startPos.y = mOriginPos.y; //关闭垂直地形算高度，由unity3d自动计算一部分z轴数值
                    }
                    break;
                case SpellTemplate.MotionType.GLEAM:
                    if (ZSpell.Info.BodyShape == SpellTemplate.Shape.CHAIN || ZSpell.Info.BodyShape == SpellTemplate.Shape.BEZIER)
                    {
                        UpdateChainPos();
                        return;
                    }
                    break;
                case SpellTemplate.MotionType.SCATTER:
                    startPos.y = mOriginPos.y;//关闭垂直地形算高度，由unity3d自动计算一部分z轴数值。走光弹也是这里面
                    break;
                case SpellTemplate.MotionType.ARCS: // 锁链类型弹道
                    if (ZSpell.Info.BodyShape == SpellTemplate.Shape.LINE)
                    {
                        // ARCS with a LINE body re-initialises the chain on every sync; without a
                        // joint it falls through to plain placement.
                        Vehicle.SetPosition(mOriginPos, false);
                        if (chain)
                        {
                            chain.Init(null);
                            UpdateChainPos();
                            return;
                        }
                    }
                    break;

            }

            Vehicle.SetPosition(startPos, atOnce);
            Vehicle.SetDirection(Quaternion.Euler(0, ZSpell.Direction * Mathf.Rad2Deg + 90f, 0), true);
        }
    }

    protected override void SyncState()
    {
        SetState();
    }

    private void UpdateChainPos()
    {
        // The start is the spell cell grounded by AdjustHeight and raised by LaunchHeight; the end
        // is Distance along Direction from it.
        Vector3 startPos = GetU3DPosByUnitCell(ZSpell.X, ZSpell.Y);
        startPos = AdjustHeight(startPos);
        startPos.y += ZSpell.LaunchHeight;

        Vector3 pos = CalculateTarget(startPos, ZSpell.Direction, ZSpell.Distance);

        if (null != ZSpell.Target)
        {
            Vector3 endPos = GetU3DPosByUnitCell(ZSpell.Target.X, ZSpell.Target.Y);
            endPos = AdjustHeight(endPos);

            GameObject targetObj = null;
            ComAICell cell = BattleClientBase.GetUnitById(ZSpell.Target.ObjectID);
            if (null != cell)
            {
                // When the target unit is found, the end height snaps to its chest_buff part so
                // the chain meets the body, not the ground.
                targetObj = cell.RUnit.GetTargetPart("chest_buff");
                if (targetObj != null)
                {
                    pos.y = targetObj.transform.position.y;
                }
            }

        }
        Vehicle.SetDirection(Quaternion.Euler(0, ZSpell.Direction * Mathf.Rad2Deg + 90f, 0), true);

        if (chain)
        {
            chain.Sync(startPos, pos);
        }
    }

    /// <summary>
    /// Computes a missile height relative to the launcher. Distances are measured from the
    /// launcher's live position, or from the last cached LauncherUnitPos once that object is gone,
    /// and a zero total distance returns curPos.y unchanged.
    /// </summary>
    private float UpdateMissilePos(Vector3 curPos)
    {
        if (TargetUnit == null || TargetUnit.GameObject == null)
        {
            TargetPos = DefaultTargetPos;
        }
        else
        {
            TargetPos = TargetUnit.GameObject.transform.position;
        }

        float totalDistance = 0f;
        float origionHeight = 0;
        if (LauncherUnit != null && LauncherUnit.GameObject != null)
        {
            totalDistance = Vector3.Distance(LauncherUnit.GameObject.transform.position, TargetPos);
            LauncherUnitPos = LauncherUnit.GameObject.transform.position;
        }
        else
        {
            totalDistance = Vector3.Distance(LauncherUnitPos, TargetPos);
        }
        origionHeight = LauncherUnitPos.y;

        if (totalDistance == 0f)
        {
            return curPos.y;
        }

        float disProgress = 0f;
        if (LauncherUnit != null && LauncherUnit.GameObject != null)
        {
            disProgress = Vector3.Distance(LauncherUnit.GameObject.transform.position, curPos);
            LauncherUnitPos = LauncherUnit.GameObject.transform.position;
        }
        else
        {
            disProgress = Vector3.Distance(LauncherUnitPos, curPos);
        }

        float t = Mathf.Clamp01(1.0f - disProgress / totalDistance);
        t = 1;
        float targetHeight = 0f;
        if (TargetUnit != null)
        {
            GameObject gameObj = TargetUnit.RUnit.GetTargetPart("chest_buff");
            if (gameObj != null)
            {
                targetHeight = gameObj.transform.position.y;
            }
        }
        // With ParabolaHeight set, the result adds the sine arc, launch height, terrain correction
        // and target chest height; otherwise it is an absolute height measured from the launcher
        // plus LaunchHeight.
        if (ZSpell.Info.ParabolaHeight != 0.0f)
        {
            float lerpT = Mathf.Sin((1.0f - t) * Mathf.PI);

            return lerpT * ZSpell.Info.ParabolaHeight + ZSpell.LaunchHeight * t + AddHeight + targetHeight;
        }
        else
        {
            // 没有射击高度设置均处理为绝对高度.
            float startPos = origionHeight + ZSpell.LaunchHeight;
            // Turns targetHeight into an offset from the start height, so the blend below moves
            // from the start toward the target.
            targetHeight = targetHeight - startPos;
            return startPos + (1.0f - t) * targetHeight;
        }
    }

    /// <summary>
    /// Gives a linear height between mOriginPos and the target's chest, or DefaultTargetPos, by the
    /// share of straight-line distance covered, e.g. origin y 2, target y 6, halfway gives 4.
    /// Vector3.Lerp clamps the share, so past the target the height stays at the target's.
    /// </summary>
    private float UpdateMissilePosY(Vector3 curPos)
    {
        if (TargetUnit == null || TargetUnit.GameObject == null)
        {
            TargetPos = DefaultTargetPos;
        }
        else
        {
            GameObject chestObj = TargetUnit.RUnit.GetTargetPart("chest_buff");
            TargetPos = TargetUnit.GameObject.transform.position;
            if (chestObj != null)
            {
                TargetPos.y = chestObj.transform.position.y;
            }
        }

        float totalDistance = Vector3.Distance(mOriginPos, TargetPos);
        if (totalDistance != 0f)
        {
            float disProgress = Vector3.Distance(mOriginPos, curPos);
            float t = disProgress / totalDistance;

            return Vector3.Lerp(mOriginPos, TargetPos, t).y;
        }

        return curPos.y;
    }

    /// <summary>
    /// Bomb arc where t falls from 1 at the launcher to 0 at DefaultTargetPos. E.g. a total of 10
    /// with 4 covered gives t 0.6 and sin(0.4π)≈0.95, so the height is 0.6·LaunchHeight +
    /// 0.95·ParabolaHeight + AddHeight; the arc term is zero at both ends.
    /// </summary>
    private float UpdateCannonPos(Vector3 curPos)
    {
        TargetPos = DefaultTargetPos;

        Vector3 launcherPos = LauncherUnitPos;
        if (LauncherUnit != null && LauncherUnit.GameObject != null)
        {
            launcherPos = LauncherUnit.GameObject.transform.position;
            LauncherUnitPos = launcherPos;
        }

        float totalDistance = Vector3.Distance(launcherPos, TargetPos);
        if (totalDistance == 0f)
        {
            return curPos.y;
        }

        float disProgress = Vector3.Distance(launcherPos, curPos);
        float t = Mathf.Clamp01(1.0f - disProgress / totalDistance);

        if (ZSpell.Info.ParabolaHeight != 0.0f)
        {
            float lerpT = Mathf.Sin((1.0f - t) * Mathf.PI);

            return ZSpell.LaunchHeight * t + lerpT * ZSpell.Info.ParabolaHeight + AddHeight;
        }
        else
        {
            return ZSpell.LaunchHeight * t + AddHeight;
        }
    }

    public override void UpdateDebugBody()
    {
        if (RUnit != null && RUnit.RootObject != null)
        {
            // Draws a white sphere of BodySize around the loaded body for debugging.
            GLGizmos.DrawSphere(RUnit.RootObject.transform.position, ZSpell.Info.BodySize, Color.white);
        }
    }
}
