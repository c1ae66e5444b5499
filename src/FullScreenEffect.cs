using CommonUnity3D.UGUI;

/// <summary>
/// Screen-wide effects over the HUD: the red edge shown while the player's HP is low.
/// </summary>
public class FullScreenEffect
{
    private static FullScreenEffect mInstance;

    public static FullScreenEffect Instance
    {
        get { return mInstance ?? (mInstance = new FullScreenEffect()); }
    }

    private DisplayNode mLowHP;

    public void ShowLowHPEffect()
    {
        if (mLowHP == null || mLowHP.IsDispose)
        {
            mLowHP = new DisplayNode("LowHPEffect");
            mLowHP.Enable = false;
            XmdsUISystem.SetNodeFullScreenSize(mLowHP);
            XmdsUISystem.Instance.HUDLayerAddChild(mLowHP);
        }
        mLowHP.Visible = true;
    }

    public void HideLowHPEffect()
    {
        if (mLowHP != null && !mLowHP.IsDispose)
        {
            mLowHP.Visible = false;
        }
    }
}
