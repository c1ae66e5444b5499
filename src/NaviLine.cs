using System.Collections.Generic;
using UnityEngine;
using CommonAI.ZoneClient;

/// <summary>
/// The route of the actor's seek through the zone layer: each frame it takes the way points left
/// of the actor's move agent as world points (Points), empty while the actor is not seeking.
/// </summary>
public class NaviLine : MonoBehaviour
{
    public ZoneLayer layer;

    public readonly List<Vector3> Points = new List<Vector3>();

    void Update()
    {
        Points.Clear();
        ComAIActor actor = BattleClientBase.GetActor();
        if (layer == null || actor == null || actor.MoveAgent == null || actor.MoveAgent.IsEnd)
        {
            return;
        }
        Points.Add(actor.GetU3DPos());
        for (var wp = actor.MoveAgent.WayPoints; wp != null; wp = wp.Next)
        {
            Points.Add(ComAICell.GetU3DAdjustPos(wp.PosX, wp.PosY));
        }
    }

    public void Destory()
    {
        layer = null;
        Points.Clear();
        Destroy(this);
    }
}
