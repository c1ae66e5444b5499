using System.Collections.Generic;

/// <summary>
/// The auto-fight settings of the player (or of the pet): when to drink potions, which ones, and
/// what to do when hit; plus which item qualities are melted automatically.
/// </summary>
public class AutoSettingData
{
    public int hpPercent;
    public int mpPercent;
    public string hpItemCode;
    public string mpItemCode;
    public bool autoBuyHpItem;
    public bool autoBuyMpItem;
    public bool autoFightBack;
    public bool autoFlee;
    public bool isAutoFightMapModeInWild;
    public bool isAutoFightMapModeInOther;

    private HashSet<int> mMeltQualities = new HashSet<int>();

    public bool IskMeltQuality(int quality)
    {
        return mMeltQualities.Contains(quality);
    }

    public void SetMeltQuality(int quality, bool melt)
    {
        if (melt)
            mMeltQualities.Add(quality);
        else
            mMeltQualities.Remove(quality);
    }
}
