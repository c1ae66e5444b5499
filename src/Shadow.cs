/*
 * Drives a unit's ground marker. UnitShadow loads a shadow prefab from an asset bundle, puts it
 * under its own GameObject, and passes the unit type and force to the prefab's Shadow component.
 * Shadow switches its child objects on and off. Callers only use UnitShadow, whose idle and select
 * calls do nothing until the load callback has run.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

    // types of Unit
    public enum UnitType
    {
        Unit_Null = 0,
        Unit_Actor, // main character
        Unit_Teammate, // teammate
        Unit_Soldier, // guard soldier or underling
        Unit_Enemy, // PVP enemy
        Unit_Mob,   // held-killable enemy
        Unit_Elite, // strong mob
        Unit_End,   // ending for non-main characters

        /// <summary>
        /// Unit_Boss gets the same jingying marker as Unit_Elite in Init.
        /// </summary>
        Unit_Boss,
        Unit_NPC,
    };

    public enum UnitForce
    {
        Unit_Null = 0,
        Unit_Red,
        Unit_Blue,
    };

	public GameObject idle;
	public GameObject select;
    public GameObject jingying;
    public GameObject hong;
    public GameObject lan;
    public GameObject jiantou;

    /// <summary>
    /// Init sets this for elite and boss units, so that Start, running after Init, keeps jingying
    /// visible.
    /// </summary>
    private bool IsBoss = false;
	// Use this for initialization
	void Start () {
		// When UnitShadow creates the prefab, Start runs after Init. It hides every highlight,
		// including the child Init put into select, so only idle shows until a DoSelect call.
		if(select!=null){
			select.SetActive(false);	
		}
        if (jingying != null)
        {
            if (!IsBoss)
                jingying.SetActive(false);
        }
        if (hong != null)
        {
            hong.SetActive(false);
        }
        if (lan != null)
        {
            lan.SetActive(false);
        }
        if (jiantou != null)
        {
            jiantou.SetActive(false);
        }
	}

    /// <summary>
    /// Picks hong or lan as select by force. For Unit_Null the serialized select is kept.
    /// </summary>
    public void Init(UnitType type, UnitForce force)
    {
        IsBoss = false;
        if (force == UnitForce.Unit_Red)
        {
            select = hong;
        }
        if (force == UnitForce.Unit_Blue)
        {
            select = lan;
        }
        if(type == UnitType.Unit_Elite || type == UnitType.Unit_Boss)
        {
            IsBoss = true;
            jingying.SetActive(true);
        }

		idle.SetActive(true);
		idle.SetActiveRecursively (true);
    }

	/// <summary>
	/// Also hides hong and lan, so it undoes either DoSelect overload.
	/// </summary>
	public void DoIdle()
    {
        if (idle != null)
        {
            idle.SetActive(true);
        }
		if(select!=null){
			select.SetActive(false);
		}
        if (hong != null)
        {
            hong.SetActive(false);
        }
        if (lan != null)
        {
            lan.SetActive(false);
        }
	}

    /// <summary>
    /// Shows whatever select points to: hong or lan after Init with a force, otherwise the
    /// serialized object.
    /// </summary>
    public void DoSelect()
    {
        if (idle != null)
        {
            idle.SetActive(false);
        }
        if (select != null)
        {
            select.SetActive(true);
        }
    }

    /// <summary>
    /// Chooses by isEnemy instead of by force: hong for an enemy, lan otherwise, hiding the other.
    /// </summary>
    public void DoSelect(bool isEnemy)
    {
        if (idle != null)
        {
            idle.SetActive(false);
        }
        if (isEnemy)
        {
            if (hong != null)
            {
                hong.SetActive(true);
            }
            if (lan != null)
            {
                lan.SetActive(false);
            }
        }
        else {
            if (hong != null)
            {
                hong.SetActive(false);
            }
            if (lan != null)
            {
                lan.SetActive(true);
            }
        }
    }
}

public class UnitShadow: MonoBehaviour
{
    private GameObject parent;
    private GameObject shadowObject;
    private Shadow shadowCode;

    private Shadow.UnitType mType;
    private Shadow.UnitForce mForce;

    private Vector3 mSize = Vector3.one;

    private float defaultScale = 0.6f;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(GameObject parent, float size, Shadow.UnitType type, byte force)
    {
        // The scale is twice the given size, so size 0.75 gives a local scale of 1.5 on each axis.
        size = size * 2;
        this.parent = parent;
        mSize = new Vector3(size, size, size);
        mType = type;
        // Only teammates and enemies get a force: the local player's force is blue and any other
        // is red. Other types keep Unit_Null.
        if (mType == Shadow.UnitType.Unit_Teammate
            || mType == Shadow.UnitType.Unit_Enemy)
        {
            if (force == DataMgr.Instance.UserData.Force)
            {
                mForce = Shadow.UnitForce.Unit_Blue;
            }
            else
            {
                mForce = Shadow.UnitForce.Unit_Red;
            }
        }

        string path = "/res/effect/shadows.assetbundles";
        CommonUnity3D.XMUnity.LoadUtil.XMUnityAssetBundleManager.GetInstance().LoadAsset(
            path, System.IO.Path.GetFileNameWithoutExtension(path),
            false, false, LoadShadowCB, null);
	}

    private void LoadShadowCB(string name, Object o, object userdata, bool isLoadOK)
    {
        if (isLoadOK)
        {
            // Unity makes a destroyed component compare equal to null, so a unit removed before
            // the load finished gets no shadow.
            if(this == null)
            {
                return;
            }
            // Shadow.Init runs here, in the same call as Instantiate, before the new object's
            // Start.
            shadowObject = (GameObject)Instantiate(o);
            shadowObject.transform.parent = this.gameObject.transform;
            shadowObject.transform.localPosition = Vector3.zero;
            shadowObject.transform.localEulerAngles = Vector3.zero;
            shadowObject.transform.localScale = mSize;
            shadowCode = shadowObject.GetComponent<Shadow>();
            if (shadowCode != null)
            {
                shadowCode.Init(mType, mForce);
            }
        }
    }


    /// <summary>
    /// DoIdle and both DoSelect overloads do nothing until LoadShadowCB has set shadowCode.
    /// </summary>
    public void DoIdle()
    {
        if (shadowCode != null)
        {
            shadowCode.DoIdle();
        }
    }

    public void DoSelect()
    {
        if (shadowCode != null)
        {
            shadowCode.DoSelect();
        }
    }

    public void DoSelect(bool isEnemy)
    {
        if (shadowCode != null)
        {
            shadowCode.DoSelect(isEnemy);
        }
    }
}
