/*
 * Plays LaunchEffect requests for one owner. Each call may start a sound, shake the scene camera
 * and load a prefab asynchronously, and it returns an integer id used later to stop or query the
 * effect. EffectBundleLoadBack finishes a load by placing and registering the object. Single
 * effects are shared by asset name, with a reference count deciding when the shared object is
 * unloaded. Ids stopped before their load finishes are parked so the late callback discards the
 * object, and ClearEffect and Dispose unload everything tracked and release sounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonLang;
using CommonAI;
using CommonAI.Zone;

public class ComAIEffectPlayer:IDisposable
{
    /// <summary>
    /// Carries one request's data through the asynchronous load as the loader's userdata.
    /// </summary>
    public class EffectBackInfo
    {
        public EffectBackInfo(LaunchEffect effect, RenderUnit target, Vector3 pos, string _name,float body_size, int _id, bool is_single=true, bool destroyOnEnd = true)
        {
            Effect = effect;
            RenderTarget = target;
            Positon = pos;
            Name = _name;
            ID = _id;
            BodySize = body_size;
            IsSingle = is_single;
            IsDestroyOnEnd = destroyOnEnd;
        }

        public LaunchEffect Effect { get; private set; }

        public RenderUnit RenderTarget { get; private set; }

        public Vector3 Positon { get; private set; }

        public string Name { get; private set; }

        public int ID { get; private set; }

        public float BodySize { get; private set; }

        public bool IsSingle { get; private set; }

        public bool IsDestroyOnEnd { get; private set; }
    }

    AssetBundleLoader Loader = new AssetBundleLoader(false);

    /// <summary>
    /// Maps each issued id to its effect object; several ids can point at the same shared object.
    /// </summary>
    CommonLang.HashMap<int, UnitEffectMono> EffectObjectTable = new CommonLang.HashMap<int, UnitEffectMono>();

    /// <summary>
    /// Maps converted asset names to the live shared instance used for single effects.
    /// </summary>
    CommonLang.HashMap<string, UnitEffectMono> EffectNameTable = new CommonLang.HashMap<string, UnitEffectMono>();

    /// <summary>
    /// Ids stopped while still loading; the load callback removes the id and throws the object
    /// away.
    /// </summary>
    HashSet<int> WaitingRemoveEffect = new HashSet<int>();

    /// <summary>
    /// Next id to issue. Ids start at 0, and -1 means nothing was played.
    /// </summary>
    int CountID = 0;

    bool disposed = false;

    /// <summary>
    /// Sounds started by PlayEffect, keyed by the same id as the effect.
    /// </summary>
    CommonLang.HashMap<int, SoundInstance> PlayingSound = new CommonLang.HashMap<int, ComAIEffectPlayer.SoundInstance>();

    bool mEnable = true;
	public ComAIEffectPlayer()
    {

    }

    /// <summary>
    /// 设置是否可用
    /// </summary>
    public bool IsEnable
    {
        get { return mEnable; }
        // Disabling also clears every current effect and sound; enabling only lets later calls
        // play.
        set 
        {
            mEnable = value;
            //不使用需要清理已有的特效
            if (!mEnable)
            {
                ClearEffect();
            }
        }
    }

	protected virtual void Dispose(bool disposing)
    {
        // Calls after the first do nothing, and late load callbacks check this flag and discard
        // their object.
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            ClearEffect();
         
        }

        disposed = true;
    }

	public void Dispose()
    {
        Dispose(true);
    }
    public void SetUpEffectObject(GameObject o, LaunchEffect uniteffect, RenderUnit renderUnit, Vector3 pos, float bodySize)
    {
        // A nonzero ScaleToBodySize sets a uniform scale, which a positive value may later replace
        // with bodySize.
        if (uniteffect.ScaleToBodySize != 0)
        {
            o.transform.localScale = new Vector3(uniteffect.ScaleToBodySize, uniteffect.ScaleToBodySize, uniteffect.ScaleToBodySize);
        }

        if (renderUnit != null)
        {
            // Names are prefixed with the render unit's root name, so effect Fire on root Boss
            // becomes BossFire; an unnamed effect keeps its own object name after the prefix.
            if (string.IsNullOrEmpty(uniteffect.Name))
            {
                o.name = renderUnit.RootObject.name + o.name;
            }
            else
            {
                o.name = renderUnit.RootObject.name + uniteffect.Name;
            }

            Transform target = null;
            string tpart_name = null;
            if (!string.IsNullOrEmpty(uniteffect.BindPartName))
            {
                tpart_name = uniteffect.BindPartName.ToLower();
            }
            //特殊处理脚底特效挂点
            if (!string.IsNullOrEmpty(tpart_name))
            {
                // foot_buff on a RenderVehicle uses its EffectNode. Any other bind name is looked
                // up as a part of the render unit, and a missing part only logs a warning.
                if (tpart_name == "foot_buff" && renderUnit is RenderVehicle)
                {
                    target = ((RenderVehicle)renderUnit).EffectNode;
                }
                else
                {
                    GameObject tpart = renderUnit.GetTargetPart(tpart_name);
                    if (tpart != null)
                    {
                        target = tpart.transform;
                    }
                    else
                    {
                        Debugger.LogWarning(string.Format("ComAIEffectPlayer can not find target part:{0}", tpart_name));
                    }
                }
            }

            if (target != null)
            {
                // BindBody parents the effect and zeroes its local pose so it follows the target.
                // Otherwise, the effect is detached and copies the target's world pose once.
                if (uniteffect.BindBody)
                {
                    o.transform.parent = target.transform;
                    o.transform.localPosition = Vector3.zero;
                    o.transform.localRotation = Quaternion.identity;
                }
                else
                {
                    o.transform.parent = null;
                    o.transform.position = target.position;
                    o.transform.rotation = target.rotation;
                }
            }
            else if (uniteffect.BindBody)
            {
                o.transform.parent = renderUnit.RootObject.transform;
                o.transform.localPosition = Vector3.zero;
                o.transform.localRotation = Quaternion.identity;
            }
            else
            {
                o.transform.parent = null;
                o.transform.position = renderUnit.RootObject.transform.position;
                o.transform.eulerAngles = renderUnit.RootObject.transform.eulerAngles;
            }

            // A positive ScaleToBodySize replaces the scale with bodySize unless Tag contains
            // PetEffect. For example, ScaleToBodySize 2 with bodySize 1.5 ends at 1.5, or stays at
            // 2 for a pet effect.
            if (uniteffect.ScaleToBodySize > 0)
            {
                if (!string.IsNullOrEmpty(uniteffect.Tag) && (uniteffect.Tag.Contains("PetEffect")))
                {
                }
                else
                {
                    o.transform.localScale = new Vector3(bodySize, bodySize, bodySize);
                }
            }
        }
        else if (pos != Vector3.zero)
        {
            if (string.IsNullOrEmpty(uniteffect.Name))
            {
                o.name = o.name;
            }
            else
            {
                o.name = uniteffect.Name;
            }

            o.transform.position = pos;
        }
    }

    void DesotryOrUnloadGameObject(AssetObject ao, GameObject o)
    {
        // Objects carrying an AssetObject are returned through the bundle loader by its name;
        // others are destroyed.
        if (ao)
        {
            AssetBundleLoader.Unload(ao.name, o);
        }
        else
        {
            GameObject.Destroy(o);
        }
    }

    private class SoundInstance
    {
        public XmdsSoundManager.AudioSourceReturnKey source;
        public bool isLoop;
    }

	public virtual void EffectBundleLoadBack(GameObject o, object userdata, bool isOK)
    {
        if (!isOK)
        {
            GameObject.Destroy(o);
            return;
        }
        AssetObject ao = o.GetComponent<AssetObject>();
        if (disposed) 
        {
            DesotryOrUnloadGameObject(ao, o);
            return;
        }
        // Kept inactive until the placement and setup below are done.
        o.SetActive(false);
        EffectBackInfo ebi = userdata as EffectBackInfo;

        // The id was stopped before its load completed, so the new object is discarded and the id
        // leaves the waiting set.
        if (WaitingRemoveEffect.Contains(ebi.ID))
        {
            WaitingRemoveEffect.Remove(ebi.ID);
            DesotryOrUnloadGameObject(ao, o);
            return;
        }

        LaunchEffect effect = ebi.Effect;
        // A single effect whose asset already has a live instance reuses that instance, restarting
        // play and adding a reference, and drops the freshly loaded copy.
        if (ebi.IsSingle)
        {
            UnitEffectMono lastUE;
            if(EffectNameTable.TryGetValue(ebi.Name, out lastUE) && lastUE != null)
            {
                EffectObjectTable.Add(ebi.ID, lastUE);

                SetUpEffectObject(lastUE.gameObject, effect, ebi.RenderTarget, ebi.Positon, ebi.BodySize);

                lastUE.RefCount++;
                lastUE.TryToPlay(true);

                DesotryOrUnloadGameObject(ao, o);

                return;
            }
        }
        
        SetUpEffectObject(o, effect, ebi.RenderTarget, ebi.Positon, ebi.BodySize);

        UnitEffectMono om = o.GetComponent<UnitEffectMono>();
        if (om == null)
        {
            om = o.AddComponent<UnitEffectMono>();
        }

        // The AssetObject name replaces the request name when present; this is the name later used
        // to unload.
        om.name = ebi.Name;
        if (ao != null)
        {
            om.name = ao.name;
        }
       
        om.destroyWhenEnding = ebi.IsDestroyOnEnd;
        om.playOnStart = false;
        o.SetActive(true);

        // The callback lets the effect drop its name entry from EffectNameTable through
        // OnRemoveEffect.
        om.OnRemoveCallback = OnRemoveEffect;
        om.RefCount++;
        om.TryToPlay(false);

        if (ebi.IsSingle)
        {
            // A name already present is logged and then overwritten.
            if (EffectNameTable.ContainsKey(ebi.Name))
            {
                Debugger.LogWarning("[ComAIEffectPlayer]error: " + ebi.Name);
            }
            EffectNameTable[ebi.Name] = om;
        }

        EffectObjectTable.Add(ebi.ID, om);
    }

    private void OnRemoveEffect(string name)
    {
        EffectNameTable.Remove(name);
    }

    public int PlayEffect(LaunchEffect effect, RenderUnit renderUnit, Vector3 pos, float bodySize = 0, bool is_single = true, bool destroyOnEnd = true, bool important = false)
    {
        // Returns -1 when the effect is null or the player is disabled, without using up an id.
        int ret = -1;
        //不启用则不播放
        if (effect == null || !IsEnable)
        {
            return ret;
        }
        ret = CountID++;

        // Sound starts before the placement check, so an id may end up tracking only a sound.
        if (!string.IsNullOrEmpty(effect.SoundName))
        {
            XmdsSoundManager.AudioSourceReturnKey go = XmdsSoundManager.GetXmdsInstance().PlaySoundReturnKey(effect.SoundName,pos,important);
            if (go != null)
            {
                SoundInstance si = new SoundInstance();
                si.source = go;
                si.isLoop = effect.IsLoop;
                PlayingSound[ret] = si;
            }
        }

        // With no position and no live render root there is nothing to place, so only the sound,
        // if any, runs.
        if (pos == Vector3.zero && (renderUnit == null || renderUnit.RootObject == null))
        {
            return ret;
        }

        //震屏
        if (!string.IsNullOrEmpty(effect.Tag))
        {
            // Tag all always shakes, and tag actor shakes only for important calls. EarthQuakeMS
            // is in milliseconds, so 500 shakes for 0.5 s, and Camera.main must exist.
            bool flag = false;
            if (effect.Tag == "all")
            {
                flag = true;
            }
            else if (effect.Tag == "actor" && important)
            {
                flag = true;
            }

            if (effect.EarthQuakeMS > 0 && flag && UnityEngine.Camera.main != null)
            {
                iTween.ShakePosition(GameSceneMgr.Instance.SceneCameraNode.gameObject, new Vector3(effect.EarthQuakeXYZ, effect.EarthQuakeXYZ, effect.EarthQuakeXYZ), effect.EarthQuakeMS / 1000f);
            }
        }

        if (!string.IsNullOrEmpty(effect.Name))
        {
            string asset = GameUtil.ConvertAssetName(effect.Name, false);
            UnitEffectMono lastUE;
            // Reuse needs is_single and a live instance under the converted asset name; anything
            // else starts a new load keyed by that name.
            if(EffectNameTable.TryGetValue(asset, out lastUE) && 
               is_single && lastUE != null)
            {
                EffectObjectTable.Add(ret, lastUE);

                SetUpEffectObject(lastUE.gameObject, effect, renderUnit, pos, bodySize);
                lastUE.RefCount++;
                lastUE.TryToPlay(true);
            }
            else
            {
                EffectBackInfo ebi = new EffectBackInfo(effect, renderUnit, pos, asset, bodySize, ret, is_single, destroyOnEnd);

                bool isqueued = GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk();
                Loader.IsQueued = isqueued;
                Loader.Load(effect.Name, asset, EffectBundleLoadBack, ebi, isqueued);
            }
        }

        return ret;
    }

    void DestroyOrUnloadAEffect(UnitEffectMono eff)
    {
        // Each id holds one reference. A shared effect used by two ids stays after the first stop
        // at count 1, and is unloaded with its name entry on the second stop at count 0.
        eff.RefCount--;
        if (!eff.isUnload && eff.RefCount < 1)
        {
            EffectNameTable.Remove(eff.name);
            eff.RefCount = 0;
            eff.isUnload = true;
            AssetBundleLoader.Unload(eff.name, eff.gameObject);
        }
    }


    public void ClearEffect()
    {
        // A shared object appears under several ids; isUnload makes it unload only once.
        foreach (var e in EffectObjectTable)
        {
            if (e.Value != null && !e.Value.isUnload)
            {
                e.Value.RefCount = 0;
                e.Value.isUnload = true;

                AssetBundleLoader.Unload(e.Value.name, e.Value.gameObject);
            }
        }
        EffectObjectTable.Clear();

        //停止播放声音
        foreach (var e in PlayingSound)
        {
            if (e.Value.source.source != null)
            {
                XmdsSoundManager.GetXmdsInstance().ReleaseAudioSource(e.Value.source.source);
            }
        }
        PlayingSound.Clear();
    }

    public void StopEffect(int objID)
    {
        // An id with no loaded object is treated as still loading and parked in
        // WaitingRemoveEffect.
        UnitEffectMono eff = EffectObjectTable.Get(objID);
        if (eff != null)
        {
            DestroyOrUnloadAEffect(eff);
            EffectObjectTable.Remove(objID);
        }
        else
        {
            WaitingRemoveEffect.Add(objID);
        }

        //停止声音播放
        SoundInstance src = null;
        if(PlayingSound.TryGetValue(objID,out src))
        {
            //循环销毁
            if (src.isLoop && src.source.source != null)
            {
                XmdsSoundManager.GetXmdsInstance().ReleaseAudioSource(src.source.source);
            }
            PlayingSound.Remove(objID);
        }
    }

    public bool IsEffectPlaying(int objID)
    {
        // Unknown, stopped and still-loading ids all report false.
        UnitEffectMono eff = EffectObjectTable.Get(objID);
        if (eff != null)
        {
            return eff.IsPlaying();
        }

        return false;
    }

    public void UpdateSoundPos(Vector3 pos)
    {
        // Live sounds follow their effect object, or pos when the id has no object; sounds still
        // loading count as live.
        if (PlayingSound.Count > 0)
        {
            int del = -1;
            foreach (var item in PlayingSound)
            {
                int key = item.Key;
                AudioSource source = item.Value.source.source;
                //移除已经释放掉的
                if (source == null)
                {
                    del = key;
                }
                else if (source.isPlaying || !item.Value.source.isLoadOK)
                {
                    //如果挂接了特效对象
                    UnitEffectMono eff = EffectObjectTable.Get(key);
                    if (eff != null)
                    {
                        source.transform.position = eff.transform.position;
                    }
                    else
                    {
                        source.transform.position = pos;
                    }
                }
                else
                {
                    //记录完成的键，稍后删除
                    del = key;
                }
            }

            // At most one key is removed per call, the last one marked; others wait for later
            // calls.
            if (del != -1)
            {
                PlayingSound.Remove(del);
            }
        }
    }
}
