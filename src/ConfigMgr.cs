/*
 * A lazily created single instance. The first access to `Instance` runs the private constructor,
 * which stores itself and then creates the `TextConfig` held in `TxtCfg`.
 */
using UnityEngine.Events;

public class ConfigMgr
{
    private ConfigMgr()
    {
        mInstance = this;
        Init();
    }
    static private ConfigMgr mInstance = null;

    public static ConfigMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                new ConfigMgr();
            }
            return mInstance;
        }        
    }

    public TextConfig TxtCfg { get; private set; }

    private void Init()
    {
        TxtCfg = new TextConfig();
    }
}
