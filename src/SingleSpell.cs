/*
 * Loads a spell model from its SpellTemplate and shows it one unit above the position that
 * SingleCell computes.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using Object = UnityEngine.Object;
using CommonLang;
using XmdsCommon.Plugin;

public class SingleSpell : SingleCell
{
    private CommonAI.Zone.SpellTemplate mSpellInfo;
    public SingleSpell()
		: base()
	{
    }

    public CommonAI.Zone.SpellTemplate Info
    {
        get
        {
            return mSpellInfo;
        }
    }

    /// <summary>
    /// Ignores AvatarList. Returns the template's file name, or null with Info left null when the
    /// id is unknown.
    /// </summary>
    public override string LoadByTemplate(int id, List<XmdsAvatarInfo> AvatarList)
    {
        mSpellInfo = XmdsBattleClient.Battle.XmdsBattleManager.Templates.getSpell(id);
        if (mSpellInfo == null)
        {            
            return null;
        }
        Load(mSpellInfo.FileName);
        return mSpellInfo.FileName;
    }

    /// <summary>
    /// After loading, plays the template's spawn effect when one is named and scales the model
    /// uniformly by FileBodyScale.
    /// </summary>
    protected override void LoadOkCallBack(GameObject obj)
    {
        base.LoadOkCallBack(obj);

        if (mSpellInfo.FileNameSpawn != null && !string.IsNullOrEmpty(mSpellInfo.FileNameSpawn))
        {
            CommonAI.Zone.LaunchEffect effect = new CommonAI.Zone.LaunchEffect();
            effect.Name = mSpellInfo.FileNameSpawn;            
            mUnit.PlayEffect(effect, true, true);
        }
        mUnit.RUnit.SetCharactorLocalScale(Vector3.one * mSpellInfo.FileBodyScale);        
    }

    protected override void SyncUnityPostion()
    {
        base.SyncUnityPostion();
        Vector3 pos = this.mUnit.Vehicle.RootObject.transform.position;
        // Raises the vehicle by 1 on top of the base placement every frame.
        pos.y++;

        this.mUnit.Vehicle.SetPosition(pos, false);
    }
    public override void Update(float delta)
    {
        base.Update(delta);
        if (!this.IsLoadOk)
        {
            return;            
        }
    }
}
