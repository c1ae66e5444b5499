/*
 * Holds client-wide constants, layer and enum tables, and helpers that map profession ids to names
 * and icon paths. The three length limits are read from the PUBLICCFG text table on first access
 * and cached in static fields, so ConfigMgr must be ready before the first read. Instance creates
 * one shared object lazily on first use.
 */
using System;
using CommonLang;
public class PublicConst
{
    public static string ClientVersion = "1.0.7";

    public static string SVNVersion = "55406";

    public static int OSType
    {
        get { return 6; }
    }

    public static int LogicVersion = 1000;

    public static string ClientRegion = "CHN";

    private static int mAccountLength;

    public static int AccountLength
    {
        get
        {
            // Zero means not yet loaded: with "accountLength" = "16" the first read caches 16 and
            // later reads skip the table, but a missing or unparsable key gives 0 from
            // GetIntByKey, so the lookup repeats on every read.
            if (mAccountLength == 0) mAccountLength = ConfigMgr.Instance.TxtCfg.GetIntByKey(TextConfig.Type.PUBLICCFG, "accountLength");
            return mAccountLength;
        }
        private set
        {
            mAccountLength = value;
        }
    }

    private static int mPasswordLength;

    public static int PasswordLength
    {
        get
        {
            // Same lazy caching and zero rule as AccountLength.
            if (mPasswordLength == 0) mPasswordLength = ConfigMgr.Instance.TxtCfg.GetIntByKey(TextConfig.Type.PUBLICCFG, "passwordLength");
            return mPasswordLength;
        }
        private set
        {
            mPasswordLength = value;
        }
    }

    private static int mRoleNameLength;

    public static int RoleNameLength
    {
        get
        {
            // Same lazy caching and zero rule as AccountLength.
            if (mRoleNameLength == 0) mRoleNameLength = ConfigMgr.Instance.TxtCfg.GetIntByKey(TextConfig.Type.PUBLICCFG, "roleNameLength");
            return mRoleNameLength;
        }
        private set
        {
            mRoleNameLength = value;
        }
    }

    /// <summary>
    /// Values are used as Unity layer numbers, which must fall in 0 to 31; all listed ones do.
    /// </summary>
    public enum LayerSetting//unity和NGUi共用的显示层次
    {
        /// <summary>
        /// UI层
        /// </summary>
        UI = 5,

        SmallSceneObject = 8,
        IconGenerator = 9,
        /// <summary>
        /// 碰撞相连或者中间有遮挡的物品，检测用
        /// </summary>
        ColliderObject = 10,
        SelectableUnit = 11,
        CharacterUnlit = 12,
        STAGE_NAV = 13,
        ColliderValkyrie = 16,
        ColliderValkyriePart = 17,
        LoginLightObject = 24,
    };

    public enum FingerLayer
    {
        XMUI = 10,
        Rocker = 30,
        SKillBTN = 35,
        RockerSkill = 36,
        SkillTouch = 40,
        ValkyrieHud = 50,
        ValkyrieScene = 60,
        BattleScene = 100
    };

    /// <summary>
    /// Profession ids 1 to 5; GetMainPro and GetProName switch on exactly these.
    /// </summary>
    public enum Pro
    {
        Berserker = 1, // 狂战
        Assassin = 2,  // 刺客
        Magic = 3,     // 魔道
        Hunter = 4,     //  射手
        Priest = 5,     //牧师
    };


    private static PublicConst mInstance;

    public static PublicConst Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new PublicConst();
            return mInstance;
        }
    }

    public PublicConst()
    {
    }

    /// <summary>
    /// Ids 1 to 5 come back unchanged and any other id gives 0, e.g. 3 gives 3 and 7 gives 0.
    /// </summary>
    public static int GetMainPro(int pro)
    {

        int pro2 = 0;
        switch ((Pro)pro)
        {
            case Pro.Berserker:
                pro2 = 1;
                break;

            case Pro.Assassin:
                pro2 = 2;
                break;

            case Pro.Magic:
                pro2 = 3;
                break;

            case Pro.Hunter:
                pro2 = 4;
                break;

            case Pro.Priest:
                pro2 = 5;
                break;
        }
        return pro2;
    }

    /// <summary>
    /// Known ids use the enum member name as the table key, e.g. 2 looks up "Assassin"; any other
    /// id looks up "Pro" plus the number, e.g. 9 looks up "Pro9". A missing key returns null.
    /// </summary>
    public static string GetProName(int pro)
    {
        string name = null;

        switch ((Pro)pro)
        {
            case Pro.Berserker:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, Pro.Berserker.ToString());
                break;
            case Pro.Assassin:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, Pro.Assassin.ToString());
                break;
            case Pro.Magic:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, Pro.Magic.ToString());
                break;
            case Pro.Hunter:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, Pro.Hunter.ToString());
                break;
            case Pro.Priest:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, Pro.Priest.ToString());
                break;
            default:
                name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "Pro" + pro);
                break;
        }
        return name;
    }

    public static string GetProIcon(int pro)
    {
        // The id is not range-checked, e.g. 4 gives "static/hud/target/4.png".
        return "static/hud/target/" + pro + ".png";                                                                                              
    }

     /// <summary>
     /// Numbering starts at 1 and runs on in order, so Dungeon is 2, SOLO 3 and Story 9.
     /// </summary>
     public enum SceneType  //描述的是类型
    {
        Normal = 1,   //普通
        Dungeon,     //副本
        SOLO,       //单人
         ARENA,
        CrossServer,
        AllyWar,    //联盟战
        GuildDungeon,
        WorldBoss,
        Story
    }

     public static SceneType SceneTypeInt2Enum(int i_scenetype)
     {
        
        // The cast does not check its input: 0 or 12 become SceneType values with no named member.
        return (SceneType)i_scenetype;
     }
  
}
