/*
 * Applies a unit's hiding visuals to its GameObject, based on the unit's current buffs and whether
 * it stands in shadow. processMatMgr reads the buff statuses into a pooled list. For every ability
 * node marked NotSeen, an actor gets the HIDDING state on every MaterialManager under the object,
 * and any other unit has rendering and its info bar switched off. After the buffs, an actor in
 * shadow also gets the COVER state on its material managers, whatever its buffs are.
 */
using UnityEngine;
using System.Collections.Generic;

using CommonAI;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang;
using XmdsCommon;
using XmdsCommon.Plugin;

using Action = System.Action;

using XmdsBattleClient;


public class BuffState
{
    public BuffState()
    {
    }

    ~BuffState()
    { 
    }

     //玩家是否隐身
    public static void processMatMgr(GameObject o, ComAIUnit u)
    {
        // The list goes back to the pool when the using block ends, so it must not be kept or used
        // after the block.
        using (CommonLang.ListObjectPool<ZoneUnit.BuffState>.AutoReleaseList buffStateList = ListObjectPool<ZoneUnit.BuffState>.AllocAutoRelease())
        {
            u.ZUnit.GetBuffStatus(buffStateList);

            foreach (ZoneUnit.BuffState bs in buffStateList)
            { 
                BuffTemplate bt = bs.Data;

                XmdsBuffProperties xbp = bt.Properties as XmdsBuffProperties;

              
                List<XmdsBuffProperties.XmdsBuffAbilityNode> l = xbp.BuffAbilityList;


                if (l != null)
                {
                    XmdsBuffProperties.XmdsBuffAbilityNode n = null;

                    for (int i = 0; i < l.Count; ++i)
                    {
                        n = l[i];

                        if (n.ability == XmdsBuffProperties.XmdsBuffAbility.NotSeen)
                        {
                            // 隐身状态，设置渲染激活状态为false.
                            if (u is ComAIActor)
                            {
                                MaterialManager[] mgrs = o.GetComponentsInChildren<MaterialManager>();
                                foreach (MaterialManager mat in mgrs)
                                {
                                    mat.AddMatState(StateMaterial.HIDDING);
                                }
                            }
                            else
                            {
                            u.SetRenderActive(o, false);
                            u.SetInfoBarVisible(false);
                        }
                       }  
                    }
                }
                
            }
        }

        ComAIActor actor = u as ComAIActor;

        if (actor != null && actor.IsInShadow)
        {
            MaterialManager[] mgrs = o.GetComponentsInChildren<MaterialManager>();
            foreach (MaterialManager mat in mgrs)
            {
                mat.AddMatState(StateMaterial.COVER);
            }
        }    
    }
}
