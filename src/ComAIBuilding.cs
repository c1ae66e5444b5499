/*
 * Renders a building zone unit. Once its model loads, a building with zero body size has its box
 * colliders switched off. On a hit, it plays the hit effect at the vehicle's mid-height.
 */
using UnityEngine;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using XmdsCommon.EditorData;
using CommonAI.Zone.ZoneEditor;

public class ComAIBuilding : ComAIUnit
{
    public ComAIBuilding(ZoneUnit unit)
        : base(unit)
    {
        
    }

    /// <summary>
    /// Empty override, so nothing runs here when the vehicle loads.
    /// </summary>
    protected override void OnVehicleLoadOK(GameObject o, bool only_load_vehicle)
    {
    }

    protected override void OnLoadOK(GameObject o)
    {
        // A BodySize of 0 turns off every BoxCollider on the loaded object and on its children.
        if (ZUnit.Info.BodySize == 0)
        {
            BoxCollider[] cps = o.GetComponents<BoxCollider>();
            foreach (BoxCollider cp in cps)
            {
                if (cp != null)
                {
                    cp.enabled = false;
                }
            }

            cps = o.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider cp in cps)
            {
                if (cp != null)
                {
                    cp.enabled = false;
                }
            }
        }
    }

    public override void OnHit(UnitHitEvent me)
    {
        if(RUnit.PeekCharactor() != null)
        {
            // The effect sits at the vehicle root raised along its up axis by half of BodyHeight,
            // then height-adjusted; for example, BodyHeight 4 puts it 2 units up.
            Vector3 pos = ComAICell.AdjustHeight(Vehicle.RootObject.transform.position + Vehicle.RootObject.transform.up * (ZUnit.Info.BodyHeight / 2));
            PlayEffect(me.effect, pos,true,true);
        }
    }
}
