/*
 * Shows floating combat text (damage, HP, MP, miss, parry, absorb, immunity and buff labels) over
 * a target Transform. Every public ShowHint method picks a prefab and a BattleNumberType, then
 * gets an instance through GetObject. GetObject first checks the static ObjectCache, keyed by
 * prefab name, and replays a cached instance's tweens and animations; otherwise it instantiates
 * the prefab with a UIFollowPosition attached. The instance is then parented under this manager,
 * given its truncated integer value through BattleNumber.Init, and pointed at the target with
 * UIFollowPosition.Reset. The static instance and uiCamera are filled in Start, so callers reach
 * the manager through getInstance.
 */
using UnityEngine;

public class BattleNumberManagerU : MonoBehaviour
{
    /** el. public **/
    public static LRUCache<string, Transform> ObjectCache = new LRUCache<string, UnityEngine.Transform>(100, new LRUCache<string,UnityEngine.Transform>.BeforRemoveDelegate(RemoveObjectCallback));
    /// <summary>
    /// The eight damage prefabs below are chosen in ShowHintNum for positive values, by crit, actor
    /// and buff flags.
    /// </summary>
    public GameObject enemyDamage;
    public GameObject enemyCrtDamage;
    public GameObject meDamage;
    public GameObject meCrtDamage;
    public GameObject enemyBuffDamage;
    public GameObject enemyBuffCrtDamage;
    public GameObject meBuffDamage;
    public GameObject meBuffCrtDamage;
    /// <summary>
    /// Used by ShowHintNum for negative values, regardless of the crit and buff flags.
    /// </summary>
    public GameObject hpint;
    public GameObject mpHint;
    public GameObject missHint;
    public GameObject parryHint;
    public GameObject absorbHint;
    public GameObject immunityHint;
    /// <summary>
    /// Shared by every ShowHintBuff* method; only the BattleNumberType passed to Init tells those
    /// hints apart.
    /// </summary>
    public GameObject buffHint;
    public Transform Cache;
    /** el. private **/
    private static BattleNumberManagerU instance;
    /// <summary>
    /// Static, so it is looked up once from GameSceneMgr and reused by later managers.
    /// </summary>
    private static UnityEngine.Camera uiCamera = null;

    /** fun. public **/
    public static BattleNumberManagerU getInstance()
    {
        // Returns null before any manager has run Start, or after the registered one is destroyed.
        return instance;
    }

    /// <summary>
    /// Empties the static cache, which affects every manager instance.
    /// </summary>
    public static void ClearCache()
    {
        ObjectCache.Clear();
    }

    /** f. unity **/
    void Start()
    {
        // Only the first manager registers itself and runs BattleNumber.InitEnumDict; a second
        // manager's Start leaves the existing singleton in place.
        if (BattleNumberManagerU.instance == null)
        {
            BattleNumberManagerU.instance = this;
            BattleNumber.InitEnumDict();
        }
        // Unity's implicit bool treats a destroyed camera as missing, so a camera left over from
        // an earlier scene gets looked up again.
        if (!uiCamera)
        {
            uiCamera = GameSceneMgr.Instance.NGUICamera;
        }
    }

    void OnDestroy()
    {
        // Keeps a destroyed duplicate from clearing the singleton that another manager still
        // holds.
        if (BattleNumberManagerU.instance == this)
        {
            BattleNumberManagerU.instance = null;
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// A live Transform has its GameObject destroyed; otherwise only a warning is logged, and it
    /// names the object when GameUtil.IsObjectExists reports one.
    /// </summary>
    private static void RemoveObjectCallback(Transform go)
    {
        if (go)
        {
            Destroy(go.gameObject);
        }
        else if (!GameUtil.IsObjectExists(go))
        {
            Debug.LogWarning("remove error: null");
        }
        else
        {
            Debug.LogWarning("remove error: " + go.name);
        }
    }

    /// <summary>
    /// Converts a screen-space point to world space through the shared NGUI camera, with no anchor
    /// adjustment.
    /// </summary>
    private Vector3 ScreenPointToNGUIWithoutAnchor(Vector3 screenPoint)
    {
        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
        pos = uiCamera.ScreenToWorldPoint(screenPoint);
        return pos;
    }

    /// <summary>
    /// The cache key is the prefab's name; CreateObject gives instances the same name, so prefabs
    /// that share a name also share a cache entry.
    /// </summary>
    private string GetCahceKey(GameObject o)
    {
        return o.name;
    }

    /// <summary>
    /// Reuses a cached instance when the prefab's key is present, otherwise instantiates a fresh
    /// one.
    /// </summary>
    private GameObject GetObject(GameObject prefab)
    {
        GameObject o = null;
        if (GetCacheObject(prefab, out o))
        {
            return o;
        }
        return CreateObject(prefab);
    }

    private bool GetCacheObject(GameObject prefab, out GameObject o)
    {
        string key = GetCahceKey(prefab);
        // A cached hint is restarted before reuse: each tween replays forward, and each legacy
        // Animation is rewound and played, so it starts again from its first frame.
        if (ObjectCache.ContainsKey(key))
        {
            o = ObjectCache.Get(key).gameObject;
            BattleNumber script = o.GetComponent<BattleNumber>();
            uTools.uTweener[] lstTTW = script.tweens;
            for (int i = 0; i < lstTTW.Length; i++)
            {
                lstTTW[i].Replay(uTools.PlayDirection.Forward);
            }
            UnityEngine.Animation[] lstAnimation = script.animes;
            for (int i = 0; i < lstAnimation.Length; i++)
            {
                lstAnimation[i].Rewind();
                lstAnimation[i].Play();
            }
            return true;
        }
        // The out parameter must be assigned on the miss path too.
        o = null;
        return false;
    }

    private GameObject CreateObject(GameObject prefab)
    {
        GameObject go = (GameObject)Instantiate(prefab);
        // Renaming drops the "(Clone)" suffix Unity adds, so the instance's name matches the key
        // of the prefab it came from.
        go.name = GetCahceKey(prefab);
        // The follower calls NumberUpdate with its visibility, which disposes of the hint once it
        // goes off screen; the offset lifts it 3 units along y.
        UIFollowPosition ufp = go.AddComponent<UIFollowPosition>();
        ufp.OnUpdate = NumberUpdate;
        ufp.offset = new Vector3(0f, 3f, 0f);
        go.layer = LayerMask.NameToLayer("UI");
        return go;
    }

    /**
     * 此方法用于其他模块调用飘字
     * @param t 出现飘字的transform
     * @param _num 伤害
     * @param isCrit 是否暴击
     * @param isActor 是否是自己
     * **/
    public void ShowHintNum(Transform t, float _num, bool isCrit, bool isBuff, bool isActor = false)
    {
        // Initialised here so both branches below can assign it before the shared setup at the
        // end.
        GameObject go = null;
        // A zero value shows nothing at all; a value such as 0.4 still passes this check but is
        // displayed as 0 after the int cast.
        if (_num == 0) return;
        BattleNumberType type;
        // Positive values are damage. For example, _num = 120 with isCrit true, isActor false and
        // isBuff true gives ENEMY_BUFF_CRT_DAMAGE and the enemyBuffCrtDamage prefab.
        if (_num > 0)
        {
            if (isCrit)
            {
                if (isActor)
                {
                    if (isBuff)
                    {
                        type = BattleNumberType.SELF_BUFF_CRT_DAMAGE;
                        go = GetObject(meBuffCrtDamage);
                    }
                    else
                    {
                        type = BattleNumberType.SELF_CRT_DAMAGE;
                        go = GetObject(meCrtDamage);
                    }
                }
                else
                {
                    if (isBuff)
                    {
                        type = BattleNumberType.ENEMY_BUFF_CRT_DAMAGE;
                        go = GetObject(enemyBuffCrtDamage);
                    }
                    else
                    {
                        type = BattleNumberType.ENEMY_CRT_DAMAGE;
                        go = GetObject(enemyCrtDamage);
                    }
                }
            }
            else
            {
                if (isActor)
                {
                    if (isBuff)
                    {
                        type = BattleNumberType.SELF_BUFF_NORMAL_DAMAGE;
                        go = GetObject(meBuffDamage);
                    }
                    else
                    {
                        type = BattleNumberType.SELF_NORMAL_DAMAGE;
                        go = GetObject(meDamage);
                    }
                }
                else
                {
                    if (isBuff)
                    {
                        type = BattleNumberType.ENEMY_BUFF_NORMAL_DAMAGE;
                        go = GetObject(enemyBuffDamage);
                    }
                    else
                    {
                        type = BattleNumberType.ENEMY_NORMAL_DAMAGE;
                        go = GetObject(enemyDamage);
                    }
                }
            }
        }
        else
        {
            // Negative values keep their sign through Init; for example, -35 with isActor true
            // becomes Init(-35, SELF_HP) on the hpint prefab.
            type = isActor ? BattleNumberType.SELF_HP : BattleNumberType.ENEMY_HP;
            go = GetObject(hpint); //注意HP是一个GameObject
        }
        // SetParent keeps the world transform by default, which alters localScale, so the scale is
        // reset to one afterwards.
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        // The cast truncates toward zero, so 12.9 shows as 12 and -7.6 as -7.
        go.GetComponent<BattleNumber>().Init((int)_num, type);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        // Reset hands the target to the follower, which places the hint relative to t from then
        // on.
        ufp.Reset(t);
    }

    private void NumberUpdate(GameObject o, bool is_visible)
    {
        // Invisible hints are handed to BattleNumber.Destroy when that component exists; otherwise
        // the GameObject is destroyed directly.
        if (!is_visible)
        {
            BattleNumber bn = o.GetComponent<BattleNumber>();
            if (bn != null)
            {
                bn.Destroy();
            }
            else
            {
                Destroy(o);
            }
        }
    }
    /**
     * 格挡飘字
     * **/
    public void ShowHintParry(Transform t, float _num, bool isActor = false)
    {
        // Same setup as ShowHintNum, but the type depends only on isActor, and any value,
        // including zero, is shown.
        GameObject go = null;
        go = GetObject(parryHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, isActor ? BattleNumberType.SELF_PARRY : BattleNumberType.ENEMY_PARRY);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    /**
     * miss飘字
     * **/
    public void ShowHintMiss(Transform t, float _num, bool isActor = false)
    {
        // Miss hints follow the parry pattern with the missHint prefab and SELF_MISS or
        // ENEMY_MISS.
        GameObject go = null;
        go = GetObject(missHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, isActor ? BattleNumberType.SELF_MISS : BattleNumberType.ENEMY_MISS);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    /**
     * mp飘字
     * ***/
    public void ShowHintMP(Transform t, float _num, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(mpHint);
        // Unlike the other hints, localScale is left as SetParent produced it.
        go.transform.SetParent(gameObject.transform);
        go.GetComponent<BattleNumber>().Init((int)_num, isActor ? BattleNumberType.SELF_MP : BattleNumberType.ENEMY_MP);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }


    /**
     * 吸收飘字
     * **/
    public void ShowHintAbsorb(Transform t, float _num, bool isActor = false)
    {
        // Absorb hints follow the same pattern, with the type chosen by isActor.
        GameObject go = null;
        go = GetObject(absorbHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, isActor ? BattleNumberType.SELF_ABSORB : BattleNumberType.ENEMY_ABSORB);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    /**
     * 免疫飘字
     * **/
    public void ShowHintImmunity(Transform t, float _num, bool isActor = false)
    {
        // Immunity hints follow the same pattern, with the type chosen by isActor.
        GameObject go = null;
        go = GetObject(immunityHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, isActor ? BattleNumberType.SELF_IMMUNITY : BattleNumberType.ENEMY_IMMUNITY);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);

    }


    /**
    * 是Buff的飘字
    * **/
    public void ShowHintBuffWU_FANG_UP(Transform t, float _num, byte type, bool isActor = false)
    {
        // From here on, each ShowHintBuff* method differs only in the fixed BattleNumberType it
        // passes to Init; the value is still truncated to int.
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.WU_FANG_UP);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffMIAN_YI_SIWANG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.MIAN_YI_SIWANG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffZHI_LIAO_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.ZHI_LIAO_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffMO_GONG_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.MO_GONG_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffGONG_JI_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.GONG_JI_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffBAO_JI_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.BAO_JI_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffSHENG_DIAN_JIA(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.SHENG_DIAN_JIA);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffWU_GONG_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.WU_GONG_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }

    public void ShowHintBuffFANG_YU_SHANG_SHENG(Transform t, float _num, byte type, bool isActor = false)
    {
        GameObject go = null;
        go = GetObject(buffHint);
        go.transform.SetParent(gameObject.transform);
        go.transform.localScale = Vector3.one;
        go.GetComponent<BattleNumber>().Init((int)_num, BattleNumberType.FANG_YU_SHANG_SHENG);
        UIFollowPosition ufp = go.GetComponent<UIFollowPosition>();
        ufp.Reset(t);
    }
}
