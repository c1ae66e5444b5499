/*
 * Base for a standalone scene object with a position, height and direction that drives an
 * AssetCellUnit model and a list of SingleAction objects. Update advances the model and copies the
 * logical 2D position and facing onto the vehicle transform. It then runs the actions from last to
 * first through their None, Executing and Completed states. Movement helpers step position and
 * direction by speed times delta, and messages go out through a SingleWorld set by SetWorld.
 * SingleSpell and SingleUnit override loading, naming and spawn behavior.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using Object = UnityEngine.Object;
using CommonLang;
using XmdsCommon.Plugin;
using XmdsBattleClient.Battle;
using CommonAI.Zone;

public class SingleCell
{
    protected AssetCellUnit mUnit;
    private SingleWorld mSingleWorld;
    private float mDirection = 0;
    private Vector2 mPositon = new Vector2();

    /// <summary>
    /// Actions run by Update; each one gets this cell as its owner before OnEnter and is disposed
    /// and removed once Completed.
    /// </summary>
    protected List<SingleAction> mRootActions = new List<SingleAction>();
    public SingleCell()
    {
        mUnit = new AssetCellUnit("AssetCellUnit");
        Pos = new Vector2();
        Height = 0;
    }

    public bool IsLoadOk
    {
        get;
        protected set;
    }

    public float Height
    {
        get;
        set;
    }

    public Vector2 Pos 
    {
        get
        {
            return mPositon;
        }
        set
        {
            mPositon = value;
        }
    }

    public AssetCellUnit Unit
    {
        get
        {
            return mUnit;
        }
    }

    public float X
    {
        get
        {
            return mPositon.x;
        }
        set
        {
            mPositon.x = value;
        }
    }

    public float Y
    {
        get
        {
            return mPositon.y;
        }
        set
        {
            mPositon.y = value;
        }
    }

    public string Name
    {
        get;
        set;
    }

    public int ID
    {
        get;
        set;
    }

    public float Direction
    {
        get
        {
            return mDirection;
        }
        set
        {
            mDirection = value;
        }
    }

    ~SingleCell()
    {
    }

    /// <summary>
    /// Disposes every action before the model, then drops the world, so NotifyToWorld returns null
    /// afterwards.
    /// </summary>
    public virtual void Dispose()
    {
        foreach (SingleAction act in mRootActions)
        {
            act.Dispose();
        }
        mRootActions.Clear();
        mUnit.UnRegisterAllEvents();
        mUnit.Dispose();
        mSingleWorld = null;
    }

    public void SetWorld(SingleWorld world)
    {
        mSingleWorld = world;
    }

    /// <summary>
    /// Returns the Lua callback's results, or null when no world is set.
    /// </summary>
    public object[] NotifyToWorld(string name, Dictionary<string, object> parms)
    {
        if (mSingleWorld != null)
        {
            return mSingleWorld.PushMessage(name, this, parms);
        }
        return null;
    }

    public void AddAction(SingleAction act)
    {
        mRootActions.Add(act);
    }

    /// <summary>
    /// Turns curD toward dstD by at most delta times turnSpeedSec, taking the shorter way round.
    /// Both angles pass through CMath.OpitimizeRadians and get 2π added; subVal is their gap and
    /// subVal2 the gap the other way. If they come out as 0.1 and 6.0, subVal is 5.9 and subVal2
    /// about 0.38, so the shorter path crosses zero and curD decreases. A step of 0.1 then moves it
    /// rather than snapping. The step is applied to the raw curD. A zero or negative turnSpeedSec
    /// returns dstD at once.
    /// </summary>
    public float DirectionChange(float dstD, float curD, float turnSpeedSec, float delta)
    {
        if (turnSpeedSec > 0)
        {
            float dstDirect = CMath.OpitimizeRadians(dstD) + (float)(2 * System.Math.PI);
            float curDirect = CMath.OpitimizeRadians(curD) + (float)(2 * System.Math.PI);
            float subVal = Math.Abs(dstDirect - curDirect);
            float subVal2 = (float)(2 * System.Math.PI) - subVal;
            if (subVal > subVal2)
            {
                if (subVal2 <= (delta * turnSpeedSec))
                {
                    curD = dstD;
                }
                else
                {
                    if (dstDirect > curDirect)
                    {
                        curD = curD - (delta * turnSpeedSec);
                    }
                    else
                    {
                        curD = curD + (delta * turnSpeedSec);
                    }
                }
            }
            else
            {
                if (subVal <= (delta * turnSpeedSec))
                {
                    curD = dstD;
                }
                else
                {
                    if (dstDirect > curDirect)
                    {
                        curD = curD + (delta * turnSpeedSec);
                    }
                    else
                    {
                        curD = curD - (delta * turnSpeedSec);
                    }
                }
            }
            return curD;
        }
        else
        {
            return dstD;
        }
    }

    /// <summary>
    /// Uses the same arrival rule as MoveTo. The facing turns toward the target by at most
    /// angleSpeed times delta, while the position still moves straight toward the target.
    /// </summary>
    public bool MoveToTunning(float x, float y, float speed, float angleSpeed, float delta)
    {
        // Angle from Atan2(dy, dx), measured from the +x axis toward +y.
        float direction = (float)(Math.Atan2(y-Y, x-X));
        Direction = DirectionChange(direction, Direction, angleSpeed, delta);
        float distance = speed * delta;
        Pos = Vector2.MoveTowards(Pos, new Vector2(x, y), distance);
        if (Math.Floor(x) == Math.Floor(Pos.x) && Math.Floor(y) == Math.Floor(Pos.y))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves at most speed times delta toward (x, y) without overshooting. Arrival is reported when
    /// both coordinates share the same floor: a target of (10.7, 5.2) counts as reached from (10.1,
    /// 5.9).
    /// </summary>
    public bool MoveTo(float x, float y, float speed, float delta)
    {
        float distance = speed * delta;
        Pos = Vector2.MoveTowards(Pos, new Vector2(x, y), distance);
        if (Math.Floor(x) == Math.Floor(Pos.x) && Math.Floor(y) == Math.Floor(Pos.y))
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Steps along a heading in radians, with no arrival check and without changing Direction.
    /// </summary>
    public void MoveTo(float direction, float speed, float delta)
    {
        float distance = speed * delta;
        float xD = (float)Math.Cos(direction) * distance;
        float yD = (float)Math.Sin(direction) * distance;

        mPositon.x = mPositon.x + xD;
        mPositon.y = mPositon.y + yD;
    }

    protected virtual void LoadOkCallBack(GameObject obj)
    {
        this.IsLoadOk = true;
    }

    protected virtual void OnWillUnload(GameObject obj)
    {
        mUnit.UnRegisterAllEvents();
    }

    public int PlayEffect(string name, bool bindBody, string part)
    {
        LaunchEffect le = new LaunchEffect();
        le.Name = name;
        le.BindBody = bindBody;
        if (!string.IsNullOrEmpty(part))
        {
            le.BindPartName = part;
        }
        return mUnit.PlayEffect(le, false, true);
    }

    public int PlayEffect(CleanLaunchEffect effect)
    {
        return mUnit.PlayEffect(effect.ToLaunchEffect(), true, true);
    }

    /// <summary>
    /// Returns the binding effect's id, or 0 when the buff template is missing or has no binding
    /// effect. A named lock-state animation loops either way.
    /// </summary>
    public int LaunchBuffer(int buffId)
    {
        CommonAI.Zone.BuffTemplate buff = XmdsBattleManager.Templates.getBuff(buffId);
        if (buff == null)
        {
            return 0;
        }
        if (!string.IsNullOrEmpty(buff.LockStateAction))
        {
            this.mUnit.RUnit.AnimationAction.PlayAnimation(buff.LockStateAction, WrapMode.Loop);
        }
        if (buff.BindingEffect != null)
        {
            return this.mUnit.PlayEffect(buff.BindingEffect, true, true);
        }
        return 0;
    }

    public void CleanEffect(int effectId)
    {
        mUnit.StopEffect(effectId);
    }

    public virtual void ChangeName(string name)
    {
        mUnit.RUnit.RootObject.name = name;
    }

    /// <summary>
    /// Callbacks are registered before loading starts, and IsLoadOk stays false until the loadok
    /// event reaches LoadOkCallBack.
    /// </summary>
    public void Load(string fileName, List<XmdsAvatarInfo> AvatarList = null)
    {
        mUnit.RegisterEvent("loadok", new SimpleDelegateT<GameObject>(LoadOkCallBack));
        mUnit.RegisterEvent("will_unload", new SimpleDelegateT<GameObject>(OnWillUnload));
        IsLoadOk = false;
        string dstName = GameUtil.ConvertAssetName(fileName, true);        
        // When avatar parts are given and none is a WEAPON, a WEAPON entry with the converted
        // asset name is added to the caller's own list.
        if (AvatarList != null && AvatarList.Count > 0)
        {
            bool hasWeapon = false;
            foreach (XmdsAvatarInfo info in AvatarList)
            {
                if (info.PartTag == XmdsAvatarInfo.XmdsAvatar.WEAPON)
                {
                    hasWeapon = true;
                    break;
                }
            }
            if (!hasWeapon)
            {
                XmdsAvatarInfo info = new XmdsAvatarInfo();
                info.PartTag = XmdsAvatarInfo.XmdsAvatar.WEAPON;
                info.FileName = dstName;
                AvatarList.Add(info);
            }            
            mUnit.RUnit.LoadUnit(AvatarList, mUnit.VehicleLoadBack, mUnit.CharactorLoadBack, true, true);
        }
        else
        {            
            mUnit.RUnit.LoadUnit(fileName, dstName, mUnit.CharactorLoadBack, null, true, true);
        }       
    }

    /// <summary>
    /// Leaves Direction unchanged when already at the point, since Atan2(0, 0) would reset it to 0.
    /// </summary>
    public void FaceTo(float x, float y)
    {
        if (this.Pos.x == x && this.Pos.y == y)
        {
            return;
        }
        this.Direction = Mathf.Atan2(y - this.Pos.y, x - this.Pos.x);
    }

    public bool ChangeAnimation(string name, bool loop)
    {
        return this.mUnit.RUnit.AnimationAction.PlayAnimation(name, loop ? WrapMode.Loop : WrapMode.Once);
    }

    public bool IsPlaying(string name)
    {
        return this.mUnit.RUnit.AnimationAction.IsPlaying(name);
    }

    /// <summary>
    /// Only actions ordered before WIN1 are played; any later one returns false without playing.
    /// </summary>
    public bool ChangeAnimation(AnimationAction.Action actType, bool loop)
    {
        if (actType < AnimationAction.Action.WIN1)
        {
            return this.mUnit.RUnit.AnimationAction.PlayAnimationAction(actType, loop ? WrapMode.Loop : WrapMode.Once);
        }
        return false;
    }

    /// <summary>
    /// Maps the cell position to world space and keeps the vehicle's current height when
    /// AdjustHeight leaves y unchanged. It then lifts the result by Height and turns the radian
    /// Direction into a yaw in degrees (57.29578 per radian) plus 90.
    /// </summary>
    protected virtual void SyncUnityPostion()
    {
        Vector3 pos = ComAICell.GetU3DPosByUnitCell(mPositon.x, mPositon.y);
        float posY = pos.y;
        pos = ComAICell.AdjustHeight(pos);
        if (pos.y == posY)
        {
            pos.y = mUnit.Vehicle.RootObject.transform.position.y;
        }
        pos.y = pos.y + Height;
        mUnit.Vehicle.SetPosition(pos, false);
        mUnit.Vehicle.SetDirection(Quaternion.Euler(0, mDirection * 57.29578f + 90, 0), false);
    }
    /// <summary>
    /// find the action in mRootActions recive the message.
    /// </summary>
    /// <param name="stringType"></param>
    /// <param name="parms"></param>
    public void SendMessageToAction(string stringType, SingleActionParams parms)
    {
        // The message is offered to every action from last to first, whatever its state.
        for (int i = this.mRootActions.Count - 1; i >= 0; i--)
        {
            this.mRootActions[i].TryOnReciveMessage(stringType, parms);
        }
    }

    public virtual void Update(float delta)
    {        
        mUnit.Update((int)delta);
        SyncUnityPostion();
        // Runs back to front so that RemoveAt does not skip the next action. An action entered
        // this frame is first updated on the next one, and a failed precondition calls
        // OnConditionFailed instead of OnEnter.
        for (int i = mRootActions.Count - 1; i >= 0; i--)
        {
            SingleAction act = mRootActions[i];
            if (act.State == SingleAction.RunState.Executing)
            {  
                act.Update(delta);
            }
            else if (act.State == SingleAction.RunState.Completed)
            {
                act.Dispose();
                mRootActions.RemoveAt(i);
            }
            else if(act.State == SingleAction.RunState.None)
            {
                act.Params.Owner = this;
                if(act.CheckPreCondition())
                {
                    act.OnEnter();
                }
                else
                {
                    act.OnConditionFailed();
                }
            }
        }
    }

    public virtual string LoadByTemplate(int id, List<XmdsAvatarInfo> AvatarList = null)
    {
        return null;
    }

    public virtual float PlaySpawnEffect()
    {
        return 0;
    }
}
