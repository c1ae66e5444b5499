using System;
using CommonAI.Zone;
using CommonAI.ZoneClient;

/// <summary>
/// The target a unit has selected. Setting or removing it raises OnAddTarget / OnRemoveTarget with
/// the unit concerned; the target's HP reaching 0 removes it. The search helpers look through the
/// battle's units by distance.
/// </summary>
public class UnitTarget
{
    public delegate void TargetHandler(ComAIUnit unit);

    public event TargetHandler OnAddTarget;
    public event TargetHandler OnRemoveTarget;

    public uint TargetId { get; private set; }

    private ComAIUnit mUnit;

    public bool HasTarget()
    {
        return TargetId != 0;
    }

    /// <summary>
    /// Selects id; the same id again is ignored unless refresh is set, which removes and adds it
    /// again so listeners rebuild what they show.
    /// </summary>
    public void SetTarget(uint id, bool refresh)
    {
        if (id == TargetId && !refresh)
        {
            return;
        }
        RemoveTarget();
        TargetId = id;
        mUnit = BattleClientBase.GetUnitById(id) as ComAIUnit;
        if (mUnit != null)
        {
            if (OnAddTarget != null)
            {
                OnAddTarget(mUnit);
            }
            mUnit.OnHPChange += OnTargetHPChange;
        }
    }

    public void RemoveTarget()
    {
        if (TargetId == 0)
        {
            return;
        }
        ComAIUnit unit = mUnit;
        TargetId = 0;
        mUnit = null;
        if (unit != null)
        {
            unit.OnHPChange -= OnTargetHPChange;
            if (OnRemoveTarget != null)
            {
                OnRemoveTarget(unit);
            }
        }
    }

    private void OnTargetHPChange(int oldValue, int newValue, int maxValue)
    {
        if (newValue <= 0)
        {
            RemoveTarget();
        }
    }

    /// <summary>
    /// The nearest living unit of the given type within range of self, or 0. With sameForce only
    /// units of self's force or of force 0 count.
    /// </summary>
    public uint SearchTarget(ComAIUnit self, float range, UnitInfo.UnitType type, bool sameForce)
    {
        return Nearest(self, range, u => u.ZUnit.Info.UType == type
            && (!sameForce || u.ZUnit.Force == self.ZUnit.Force || u.ZUnit.Force == 0), 0);
    }

    /// <summary>
    /// The nearest living enemy within range of actor. With next, the current target is skipped so
    /// that repeated calls move to another enemy when there is one.
    /// </summary>
    public uint ChangeTargetToNearEnemy(ComAIActor actor, float range, float angle, bool next)
    {
        uint skip = next ? TargetId : 0;
        uint id = Nearest(actor, range, u => actor.IsEnemy(u), skip);
        return id != 0 ? id : (next ? TargetId : 0);
    }

    private static uint Nearest(ComAIUnit self, float range, Predicate<ComAIUnit> match, uint skip)
    {
        uint best = 0;
        float bestDist = float.MaxValue;
        foreach (ComAICell cell in BattleClientBase.GetAllUnits().Values)
        {
            ComAIUnit u = cell as ComAIUnit;
            if (u == null || u == self || u.IsDead || u.ZUnit.ObjectID == skip || !match(u))
            {
                continue;
            }
            float d = self.ZUnit.DistanceTo(u.ZUnit);
            if (d <= range && d < bestDist)
            {
                bestDist = d;
                best = u.ZUnit.ObjectID;
            }
        }
        return best;
    }

    public void Destroy()
    {
        OnAddTarget = null;
        OnRemoveTarget = null;
        RemoveTarget();
    }
}
