/*
 * Keeps the latest state of each flag id in mFlags and passes changes through one ObserverSet that
 * serves both C# observers and Lua tables keyed by an int. InitNetWork subscribes to the server's
 * flag push when networking is on. Each pushed pair is stored and notified on its own, so
 * observers get one Notify per flag, with that flag's id as status.
 */
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Red-point flags the server pushes (mail, sign-in, VIP ...): flag id to state. Observers get the
/// flag id as status.
/// </summary>
public class FlagPushData : ISubject<FlagPushData>
{
    /// <summary>
    /// Flag ids are grouped by hundreds, and related sub-flags take the next ids in the same
    /// hundred, as 400 and 401 or 2000 to 2003.
    /// </summary>
    public const int FLAG_MAIL = 100;
    public const int FLAG_SIGN = 200;
    public const int FLAG_ACTIVITY_CENTER = 300;
    public const int FLAG_MASTERY = 400;
    public const int FLAG_MASTERY_RING = 401;
    public const int FLAG_SHOPMALL = 500;
    public const int FLAG_ATTRIBUTE = 600;
    public const int FLAG_ACHIEVEMENT = 700;
    public const int FLAG_GUILD = 800;
    public const int FLAG_ALLY = 900;
    public const int FLAG_JJC_ENTER = 1000;
    public const int FLAG_JJC_REWARD = 1001;
    public const int FLAG_SOLO = 1100;
    public const int FLAG_SOLO_TIME = 1101;
    public const int FLAG_MEDAL = 1200;
    public const int FLAG_MOUNT = 1300;
    public const int FLAG_ALLY_FIGHT = 1400;
    public const int FLAG_VIP = 1500;
    public const int FLAG_WING = 1600;
    public const int FLAG_SKILL = 1700;
    public const int FLAG_CROSS_SERVER = 1800;
    public const int FLAG_PET = 1900;
    public const int FLAG_DUNGEON_SUPPER = 2000;
    public const int FLAG_DUNGEON_SUPPER_NORMAL = 2001;
    public const int FLAG_DUNGEON_SUPPER_ELITE = 2002;
    public const int FLAG_DUNGEON_SUPPER_HERO = 2003;
    public const int FLAG_DAILY_VITALITY = 2100;
    public const int FLAG_DAILY_TASK = 2101;
    public const int FLAG_FIRST_PAY = 2200;
    public const int FLAG_DAILY_PAY = 2201;
    public const int FLAG_EQUIP_LEVEL_UP = 2300;
    public const int FLAG_EQUIP_COLOR_UP = 2301;
    public const int FLAG_COMBINE = 2400;
    public const int FLAG_BOSS_HOME = 2500;
    public const int FLAG_JWBZ = 2600;
    public const int FLAG_OFFLINE = 2700;

    private Dictionary<int, int> mFlags = new Dictionary<int, int>();
    private ObserverSet<FlagPushData> mObservers = new ObserverSet<FlagPushData>();

    public void InitNetWork()
    {
        // Without a network no push handler is registered, and flags change only through direct
        // SetAttribute calls.
        if (XmdsNetManage.Instance.IsNet)
        {
            XmdsNetManage.Instance.NetClient.GameSocket.onFlagPush(msg =>
            {
                // A push with no data stores nothing and notifies no one.
                if (msg.s2c_data == null)
                    return;
                foreach (var kv in msg.s2c_data)
                    SetAttribute(kv.key, kv.value, true);
            });
        }
    }

    /// <summary>
    /// Stores the state of one flag; returns the flag id, the status observers get.
    /// </summary>
    public long SetAttribute(int flag, int value, bool notify)
    {
        // Overwrites any earlier state of the flag. With notify false the value is stored
        // silently, and observers learn of it only through a later Notify of this flag.
        mFlags[flag] = value;
        if (notify)
            Notify(flag);
        return flag;
    }

    /// <summary>
    /// 0 for a flag never pushed.
    /// </summary>
    public int GetFlagState(int flag)
    {
        int v;
        mFlags.TryGetValue(flag, out v);
        return v;
    }

    public void AttachObserver(IObserver<FlagPushData> ob)
    {
        mObservers.Attach(ob, this);
    }

    public void DetachObserver(IObserver<FlagPushData> ob)
    {
        mObservers.Detach(ob, this);
    }

    public void AttachLuaObserver(int key, LuaTable t)
    {
        mObservers.AttachLua(key, t);
    }

    public void DetachLuaObserver(int key)
    {
        mObservers.DetachLua(key);
    }

    /// <summary>
    /// Observers whose Notify returns true are detached afterwards. Lua tables get (status, this).
    /// </summary>
    public void Notify(long status)
    {
        // The status passed on is whatever the caller gives; SetAttribute always passes the flag
        // id.
        mObservers.Notify(status, this);
    }

    public void Clear(bool reLogin)
    {
        // Only a relogin wipes state. Any other call keeps both the flags and the attached
        // observers.
        if (reLogin)
        {
            mFlags.Clear();
            mObservers.Clear();
        }
    }
}
