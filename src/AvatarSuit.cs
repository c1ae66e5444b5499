/*
 * Builds one character model from a body asset plus named slot parts, loaded asynchronously
 * through UnitLoader. SetAvatarData compares a list of avatar entries with the current Body and
 * Parts, replaces or removes what changed, and marks it dirty; Load must follow. Load starts the
 * body request, BodyLoadBack then requests each dirty part, and every PartLoadBack passes through
 * ChangePart. CheckAndCreateModel hooks each part under the body bone named like its slot and
 * calls OnLoadOK, but only once nothing is dirty. Each request carries the RefCount of its part,
 * so callbacks from superseded requests are thrown away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using XmdsCommon.Plugin;
using XmdsBattleClient;

/// <summary>
/// One body or slot entry; IsDirt stays true from creation or replacement until its loaded
/// GameObject is assigned.
/// </summary>
public class AvatarPart
{
    public bool IsDirt = false;

    /// <summary>
    /// A new part always starts dirty, so the suit cannot finish until this part's load returns or
    /// fails.
    /// </summary>
    public AvatarPart(string slot,string part,string partFileName,int refcount,byte effectType = 0)
    {
        this.Slot = slot;
        this.PartName = part;
        this.PartFileName = partFileName;
        this.EffectType = effectType;
        this.IsDirt = true;
        this.RefCount = refcount;
    }
    public string Slot
    {
        get;
        set;
    }
    public string PartFileName
    {
        get;
        set;
    }
    public string PartName
    {
        get;
        set;
    }
    public byte EffectType
    {
        get;
        set;
    }
    /// <summary>
    /// Stamp taken from AvatarSuit's counter when the part was last set; load callbacks bring it
    /// back and are compared with it.
    /// </summary>
    public int RefCount { get; set; }
    public GameObject PartObj
    {
        get;
        set;
    }
}

public class AvatarSuit : IDisposable
{
    /// <summary>
    /// Maps every enum value to its name, which is the key used in Parts; static and filled once,
    /// by the first constructor.
    /// </summary>
    private static Dictionary<XmdsAvatarInfo.XmdsAvatar, string> enumDict = new Dictionary<XmdsAvatarInfo.XmdsAvatar, string>();
    private static void InitEnumDict()
    {
        if (enumDict.Count == 0)
        {
            var v = Enum.GetValues(typeof(XmdsAvatarInfo.XmdsAvatar));
            for (int i = 0; i < v.Length; i++)
            {
                XmdsAvatarInfo.XmdsAvatar a = (XmdsAvatarInfo.XmdsAvatar)v.GetValue(i);
                enumDict[a] = a.ToString();
            }
        }
    }

    public AvatarPart Body;

    public Dictionary<string, AvatarPart> Parts;

    // Only work when SetAvatarData was called every time while loading a avatar
    // Cleared when SetAvatarData()
    Dictionary<string, string> tempPartList = new Dictionary<string, string>(10);

    /// <summary>
    /// Lowercased bone name to transform inside the current body object; cleared when the body is
    /// replaced because the cached transforms belong to the old object.
    /// </summary>
    private Dictionary<string, Transform> HookPositionCache;

    private AssetBundleLoader Loader;
    public AssetBundleLoader.LoadResCallBack OnLoadOK;
    private bool isQueued = false;

    // Flags for dirty check
    public bool IsDirt = false;
    /// <summary>
    /// Counter shared by the body and all parts; post-increment gives each set a distinct stamp,
    /// e.g. body 0, first part 1, a replacement of that part 2.
    /// </summary>
    private int refcount = 0;
    bool loadABASync = true;
    bool loadAssetASync = true;
    public AvatarSuit(AssetBundleLoader loader = null, AssetBundleLoader.LoadResCallBack onloadok = null, bool isqueued = true)
    {
        InitEnumDict();
        Parts = new Dictionary<string, AvatarPart>();
        HookPositionCache = new Dictionary<string, Transform>();
        OnLoadOK = onloadok;
        this.isQueued = isqueued;
        IsDirt = true;
    }

    /// <summary>
    /// A name with a slash is taken as a full path; otherwise it gets a folder by slot and a
    /// suffix, e.g. CS_AVT_RWPT with "sword01" gives "/res/unit/50000_weapon/sword01.assetbundles".
    /// </summary>
    public  static string ConvertFileName(XmdsAvatarInfo.XmdsAvatar part, string s)
    {
        if (s.Contains("/"))
        {
            return s;
        }
        else
        {
            string path = string.Empty;
            switch (part)
            {
                case XmdsAvatarInfo.XmdsAvatar.CS_AVT_PL:
                    path = "/res/unit/10000_avatar/";
                    break;
                case XmdsAvatarInfo.XmdsAvatar.CS_AVT_RWPT:
                    path = "/res/unit/50000_weapon/";
                    break;
                case XmdsAvatarInfo.XmdsAvatar.CS_AVT_LWPT:
                    path = "/res/unit/50000_weapon/";
                    break;
                case XmdsAvatarInfo.XmdsAvatar.CS_AVT_WING:
                    path = "/res/unit/50000_weapon/";
                    break;
                case XmdsAvatarInfo.XmdsAvatar.CS_AVT_MOUNT:
                    path = "/res/unit/60000_mount/";
                    break;
                default:
                    path = "/res/unit/";
                    break;
            }
            return path + s + ".assetbundles";
        }
    }

    public void SetAvatarData(List<XmdsAvatarInfo> avatar)
    {
        tempPartList.Clear();
        foreach (XmdsAvatarInfo ai in avatar)
        {
            if (ai.PartTag == XmdsAvatarInfo.XmdsAvatar.CS_AVT_MOUNT)
            {
            }
            else if (ai.PartTag == XmdsAvatarInfo.XmdsAvatar.CS_AVT_PL)
            {
                string partFName = ConvertFileName(ai.PartTag, ai.FileName);
                string assetName = GameUtil.ConvertAssetName(partFName, false);
                // The body is rebuilt only when its file name changes; the same file keeps the
                // loaded object and its dirty state.
                if (Body == null || partFName != Body.PartFileName)
                {
                    if (Body != null && Body.PartObj != null)
                    {
                        Body.PartObj.transform.SetParent(null);
                        GameObject.Destroy(Body.PartObj);
                    }
                    Body = new AvatarPart("Avatar_Body", assetName, partFName, refcount++);
                    // Cached hook transforms point into the body just destroyed.
                    HookPositionCache.Clear();
                    Body.IsDirt = true;
                    IsDirt = true;
                }
            }
            else if (ai.FileName != string.Empty)
            {
                string partFName = ConvertFileName(ai.PartTag, ai.FileName);
                AvatarPart cur;
                GetNowPart(enumDict[ai.PartTag], out cur);

                // A reload is requested only when the file or effect type differs; otherwise the
                // loaded object stays.
                if (cur == null || partFName != cur.PartFileName || ai.EffectType != cur.EffectType)
                {
                    string assetName = GameUtil.ConvertAssetName(partFName, false);
                    SetPart(enumDict[ai.PartTag], assetName, partFName, ai.EffectType);
                }
                // Marks the slot as seen, so the sweep below keeps it.
                tempPartList[enumDict[ai.PartTag]] = string.Empty;
            }
            else
            {
                // An entry with an empty file name empties its slot.
                UnloadPart(enumDict[ai.PartTag]);
                tempPartList[enumDict[ai.PartTag]] = string.Empty;
            }
        }

        // 在tempPartList中不存在，且在Parts中存在的slot
        Dictionary<string, string> disused = new Dictionary<string, string>();
        // Slots are collected first because UnloadPart removes from Parts, and changing a
        // Dictionary while enumerating it throws.
        foreach (var kv in Parts)
        {
            if (!tempPartList.ContainsKey(kv.Key))
            {
                disused[kv.Key] = string.Empty;
            }
        }
        foreach (var kv in disused)
        {
            UnloadPart(kv.Key);
        }
    }


    /// <summary>
    /// With no body, it logs and returns. A dirty body is reloaded and its callback loads the
    /// parts; otherwise dirty parts load now and assembly is tried at once, which finishes
    /// immediately if no part is dirty.
    /// </summary>
    public void Load(bool loadABASync = true,bool loadAssetASync = true)
    {
        if (Body == null)
        {
            Debugger.LogError("Body not exists!");
            return;
        }
        // Kept because BodyLoadBack uses these flags later for the part loads.
        this.loadABASync = loadABASync;
        this.loadAssetASync = loadAssetASync;
        if (Body.IsDirt)
        {
            foreach (KeyValuePair<string, AvatarPart> entry in Parts)
            {
                // Parts are unparented so they are not left under the body being replaced.
                if (entry.Value.PartObj != null)
                {
                    entry.Value.PartObj.transform.parent = null;
                }
            }
            // Body.RefCount is the userdata that BodyLoadBack casts back to int.
            UnitLoader unitLoader = new UnitLoader(Body.PartFileName, Body.PartName,
                   new AssetBundleLoader.LoadResCallBack(BodyLoadBack), Body.RefCount,
                   isQueued: isQueued, loadABASync : loadABASync, loadAssetASync : loadAssetASync);
        }
        else
        {
          LoadParts(loadABASync, loadAssetASync);
          CheckAndCreateModel();
        }
    }

    private void LoadParts(bool loadABASync = true, bool loadAssetASync = true)
    {
        //Load other parts
        foreach (KeyValuePair<string, AvatarPart> entry in Parts)
        {
            if (entry.Value.IsDirt)
            {
                // The userdata array holds slot name and RefCount, unpacked in PartLoadBack.
                new UnitLoader(entry.Value.PartFileName, entry.Value.PartName,
                    new AssetBundleLoader.LoadResCallBack(PartLoadBack), new object[] { entry.Key, entry.Value.RefCount }, 
                    isQueued : isQueued, loadABASync: loadABASync, loadAssetASync : loadAssetASync);
            }
        }
    }

    /// <summary>
    /// "Avatar_Body" returns the body when set; any other name, or the body name before a body
    /// exists, is looked up in Parts and yields null when absent.
    /// </summary>
    public void GetNowPart(string partName, out AvatarPart ap)
    {
        if (partName == "Avatar_Body" && Body != null)
        {
            ap = Body;
            return;
        }

        if (!Parts.TryGetValue(partName, out ap))
        {
            ap = null;
        }
    }

    /// <summary>
    /// An existing slot takes a new RefCount. Its old object is destroyed and the part is marked
    /// dirty until the new load arrives.
    /// </summary>
    public void SetPart(string slot, string part, string partFileName , byte effectType = 0)
    {
        if (!Parts.ContainsKey(slot))
        {
            Parts[slot] = new AvatarPart(slot, part, partFileName, refcount++, effectType);
        }
        else
        {
            Parts[slot].PartName = part;
            Parts[slot].PartFileName = partFileName;
            Parts[slot].EffectType = effectType;
            Parts[slot].RefCount = refcount++;
            Parts[slot].IsDirt = true;
            if (Parts[slot].PartObj != null)
            {
                // The stale object is destroyed now, while the new request is pending; ChangePart
                // later assigns the replacement.
                GameObject.Destroy(Parts[slot].PartObj);
            }
        }

        IsDirt = true;
    }

    /// <summary>
    /// Depth-first, case-insensitive search where spaces in child names count as underscores, so
    /// "Bip01 R Hand" matches "bip01_r_hand". Hits are cached by lowercased name; misses return
    /// null and are not cached, so they rescan each time.
    /// </summary>
    private Transform GetPart(Transform t, string searchName)
    {
        searchName = searchName.ToLower();
        Transform ret;
        if (HookPositionCache.TryGetValue(searchName, out ret))
        {
            return ret;
        }

        foreach (Transform child in t)
        {
            string checkName = child.name.ToLower();
            checkName = checkName.Replace(" ", "_");

            if (checkName == searchName)
            {
                HookPositionCache[checkName] = child;
                return child;
            }

            Transform tmp = GetPart(child, searchName);
            if (tmp != null)
            {
                return tmp;
            }
        }
        return null;
    }

    /// <summary>
    /// Parents the part to the body bone named like its slot and resets its local position,
    /// rotation and scale; if no bone matches, the parent becomes null, the scene root.
    /// </summary>
    private void HookPart(string partName, GameObject avatarModel)
    {
        Transform partModel = avatarModel.transform;

        if (partModel == null)
        {
            Debug.LogError(string.Format("Avatar Part Not Found: {0}", partName));
            return;
        }

        Transform posModel = GetPart(Body.PartObj.transform, partName);
        partModel.transform.parent = posModel;
        partModel.transform.localPosition = Vector3.zero;
        partModel.transform.localRotation = Quaternion.identity;
        partModel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Returns true only when it assembles the model: the suit is dirty, the body has loaded and no
    /// part is dirty. Each load callback calls it, so whichever load arrives last completes the
    /// suit.
    /// </summary>
    private bool CheckAndCreateModel()
    {
        if (!IsDirt)
        {
            return false;
        }

        // Body未准备完毕
        if (Body.IsDirt)
        {
            return false;
        }

        // 部件未准备完毕
        foreach (KeyValuePair<string, AvatarPart> entry in Parts)
        {
            if (entry.Value.IsDirt)
            {
                return false;
            }
        }

        if (Parts.Count > 0)
        {
            // Hook
            foreach (KeyValuePair<string, AvatarPart> entry in Parts)
            {
                HookPart(entry.Key, entry.Value.PartObj);
            }
        }

        IsDirt = false;
        
        if (OnLoadOK != null)
            OnLoadOK(Body.PartObj, null, true);
        
        return true;
    }

    public void SetPartVisible(XmdsAvatarInfo.XmdsAvatar partName, bool b)
    {
        AvatarPart ap;
        if (Parts.TryGetValue(enumDict[partName], out ap))
        {
            if (ap.PartObj != null)
            {
                ap.PartObj.SetActive(b);
            }
        }
    }

    private void ChangePart(string partName, GameObject avatarModel, int refcount)
    {
        AvatarPart part;
        if (Parts.TryGetValue(partName, out part))
        {
            //防止动态配置的overwrite时，前后的UnityLoader无法保证顺序时导致的问题
            if (part.RefCount != refcount)
            {
                GameObject.Destroy(avatarModel);
                return;
            }

            // 激活附魔树
            if (part.EffectType > 0)
            {
                Transform[] childs = avatarModel.transform.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in childs)
                {
                    if (t.name.StartsWith("Enchant_"))
                    {
                        t.gameObject.SetActive(false);
                        for (int i = part.EffectType; i > 0; i--)
                        {
                            if (t.name == "Enchant_" + i.ToString())
                            {
                                t.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }
            }
            
            part.PartObj = avatarModel;
            part.IsDirt = false;
            CheckAndCreateModel();
        }
        else
        {
            Debugger.LogError("[AvatarSuit] Part Not Exists: " + partName);
            GameObject.Destroy(avatarModel);
        }
    }

    /// <summary>
    /// Unknown slots are ignored. Removal does not touch the suit's IsDirt.
    /// </summary>
    public void UnloadPart(string partName)
    {
        if (!Parts.ContainsKey(partName))
        {
            return;
        }

        AssetBundleLoader.DestroyGameObject(Parts[partName].PartObj, true);
        Parts[partName].PartName = string.Empty;
        Parts[partName].PartFileName = string.Empty;
        Parts[partName].PartObj = null;
        Parts.Remove(partName);
    }

    /// <summary>
    /// Clearing IsDirt makes a later CheckAndCreateModel return false until something marks the
    /// suit dirty again.
    /// </summary>
    public void UnloadAllParts()
    {
        foreach (KeyValuePair<string, AvatarPart> entry in Parts)
        {
            string key = entry.Key;
            AssetBundleLoader.DestroyGameObject(Parts[key].PartObj, true);
            Parts[key].PartName = string.Empty;
            Parts[key].PartFileName = string.Empty;
            Parts[key].PartObj = null;
        }
        Parts.Clear();

        IsDirt = false;
    }

    /// <summary>
    /// Objects that arrive after Dispose are destroyed. A failure removes the part only when the
    /// stamps match, so a stale failure cannot drop a newer request.
    /// </summary>
    public void PartLoadBack(GameObject o, object userdata, bool isOK)
    {
        if (isOK)
        {
            if (disposed)
            {
                GameObject.Destroy(o);
                return;
            }

            object[] uds = userdata as object[];
            string slot = uds[0].ToString();
            ChangePart(slot, o, (int)uds[1]);
        }
        else if (!disposed)
        {
            object[] uds = userdata as object[];
            string slot = uds[0].ToString();
            AvatarPart part;
            // A part that failed to load is dropped so the rest of the suit can still complete.
            if (Parts.TryGetValue(slot, out part) && part.RefCount == (int)uds[1])
            {
                UnloadPart(slot);
                CheckAndCreateModel();
            }
        }
    }

    /// <summary>
    /// A failed body load is replaced by a cube primitive, so parts still load and the suit can
    /// finish; the stamp is checked only for successful loads.
    /// </summary>
    public virtual void BodyLoadBack(GameObject o, object userdata, bool isOK)
    {
        if (!isOK)
        {
            o = GameObject.CreatePrimitive(PrimitiveType.Cube);
        }
        else
        {
            int refc = (int)userdata;
            if (refc != Body.RefCount)
            {
                GameObject.Destroy(o);
                return;
            }
        }

        if (disposed)
        {
            GameObject.Destroy(o);
            return;
        }

        //载入身体成功
        Body.PartObj = o;
        Body.IsDirt = false;
        LoadParts(loadABASync, loadAssetASync);

        // Covers a suit that was not dirty and has no parts: CheckAndCreateModel returns false
        // there, yet the caller still receives the body.
        if (!CheckAndCreateModel() && !IsDirt && !Body.IsDirt && Parts.Count == 0 && OnLoadOK != null)
        {
            OnLoadOK(Body.PartObj, null, true);
        }
    }

    /// <summary>
    /// Set once by Dispose and checked by the callbacks; a second Dispose does nothing.
    /// </summary>
    bool disposed = false;
    public void Dispose()
    {
        if (disposed)
        {
            return;
        }
        // Parts are released first, then the body they hang from.
        UnloadAllParts();
        if(Body != null && Body.PartObj)
            AssetBundleLoader.DestroyGameObject(Body.PartObj, true);
        disposed = true;
    }

}
