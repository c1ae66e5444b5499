/*
 * Client wrapper for a summoned unit, which reaches its master through the summon's virtual
 * component. On Load it may skip its own asset and use the default load instead, when the master
 * is not the player's actor and the visible unit limit is reached.
 */
using CommonAI.Zone;
using CommonAI.ZoneClient;
using XmdsCommon.ZoneClient;
using XmdsCommon.ZoneClient.XmdsClientVirtual;


public class ComAISummonUnit : ComAIUnit
{
    public ComAISummonUnit(ZoneUnit unit)
        : base(unit)
    {

    }

    protected XmdsClientVirtual_SummonUnit GetVirtual()
    {
        // The as cast yields null when the unit's virtual is not a summon virtual.
        return ZUnit.Virtual as XmdsClientVirtual_SummonUnit;
    }

    public XmdsClientVirtual GetMasterVirtual()
    {
        return GetVirtual().GetMasterVirtual();
    }

    public override void Load()
    {
        if (ZUnit.Info.FileName == null)
        {
            // The alert does not stop loading; execution continues below.
            GameAlertManager.Instance.ShowAlertDialog(AlertDialog.DialogType.DIALOG_TYPE_ONE_BUTTON, "对象外观未配置： " + ZUnit.Name, string.Empty);
        }

        if (!IsHideUnit)
        {
            if (!(GetMasterVirtual() is XmdsClientVirtual_Actor))
            {
                // Summons of the local actor are always shown; other summons are hidden once
                // ShowUnitNum is no more than ShowUnitSize.
                if (DataMgr.Instance.UserData.ShowUnitNum <= BattleClientBase.ShowUnitSize)
                {
                    IsHideUnit = true;
                }
            }
        }
        if (IsHideUnit)
        {
            DefaultLoadUnit();
            return;
        }
        string assetName = GameUtil.ConvertAssetName(ZUnit.Info.FileName, true);
        RUnit.LoadUnit(ZUnit.Info.FileName, assetName, CharactorLoadBack, null, true, true);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
}
