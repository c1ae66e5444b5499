// Stand-in for the CommonAI battle engine: how the zone instance (CommonAI.Zone.Instance) answers the actions its units send,
// the same for the local battle and the server stand-in's zone; and the move action of a unit (CommonAI.Zone).
using System;
using System.Collections.Generic;

namespace CommonAI.Zone
{
    /// <summary>A unit asks to move toward a point for one step of the zone.</summary>
    public class UnitMoveAction : Action { public uint ObjectID; public float X, Y; public UnitMoveAction(uint id, float x, float y) { ObjectID = id; X = x; Y = y; } }
}

namespace CommonAI.Zone.Instance
{
    public partial class InstanceZone
    {
        readonly Dictionary<uint, UnitMoveAction> mMoves = new Dictionary<uint, UnitMoveAction>();

        /// <summary>A pick takes the item, a skill is launched, a move steps the unit toward its point on the next Update.</summary>
        public void DoAction(Action action)
        {
            switch (action)
            {
                case UnitPickObjectAction pa:
                    bool there = GetUnit(pa.PickID) != null || mItems.ContainsKey(pa.PickID);
                    QueueEvent(new UnitStartPickObjectEvent(pa.ObjectID, pa.PickID, 0)); QueueEvent(new UnitStopPickObjectEvent(pa.ObjectID, pa.PickID, there)); RemoveObject(pa.PickID); break;
                case UnitLaunchSkillAction la: LaunchSkill(la); break;
                case UnitMoveAction ma: if (GetUnit(ma.ObjectID) != null) mMoves[ma.ObjectID] = ma; break;
            }
        }

        /// <summary>Each unit asked to move goes one step at its speed and its position is synced.</summary>
        void StepMoves(int intervalMS)
        {
            foreach (UnitMoveAction m in mMoves.Values)
            {
                InstanceUnit u = GetUnit(m.ObjectID);
                if (u == null) continue;
                float dx = m.X - u.X, dy = m.Y - u.Y, d = (float)Math.Sqrt(dx * dx + dy * dy), step = u.Info.MoveSpeedSEC * intervalMS / 1000f;
                if (d == 0) continue;
                u.Direction = (float)Math.Atan2(dy, dx);
                if (d <= step) { u.X = m.X; u.Y = m.Y; } else { u.X += dx / d * step; u.Y += dy / d * step; }
                QueueEvent(new SyncPosEvent { ObjectID = u.ID, X = u.X, Y = u.Y, Direction = u.Direction });
            }
            mMoves.Clear();
        }
    }
}
