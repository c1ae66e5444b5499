/// <summary>
/// Confirms deletion of one role in two steps. The player must first retype a name that matches the
/// string held in the name input's UserData, then accept a timed confirmation dialog. After that,
/// LoginData.GetDeleteRoleData is called for the stored player id, and RoleDelete is raised with
/// that id. Create returns null when the layout XML fails to load, so the buttons are wired only on
/// a menu that loaded. The menu closes as soon as the confirmation dialog is shown, so the delete
/// request runs from the dialog's callback after the menu is gone.
/// </summary>
public class DeleteRoleMenu: MenuBaseU
{
	public delegate void OnRoleDelete (string playerId);
	public OnRoleDelete RoleDelete;
	string mPlayerId = null;
	private DeleteRoleMenu(string playerId) : base( "MenuBase" )
	{
		mPlayerId = playerId;
	}
	public static DeleteRoleMenu Create(string playerId)
	{
		DeleteRoleMenu ret = new DeleteRoleMenu(playerId);
		if(null != ret && ret.OnInit () )
		{
			return ret;
		}
		return null;
	}
	
	protected override bool OnInit ()
	{
		if( !this.InitWithXml("xml/login/login_deletecharacter.gui.xml"))
			return false;

		InitCompment();
		return true;
	}
	void InitCompment()
	{
		CommonUnity3D.UGUIEditor.UI.HZTextButton btnClose = mRoot.FindChildByEditName("btn_close",true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btnClose != null)
			btnClose.TouchClick = (sender) => {
			Close();
		};

		CommonUnity3D.UGUIEditor.UI.HZTextButton btnYes = mRoot.FindChildByEditName("bt_yes",true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btnYes != null)
			btnYes.TouchClick = DoDeleteRole;

		CommonUnity3D.UGUIEditor.UI.HZTextButton btnNo = mRoot.FindChildByEditName("bt_no",true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btnNo != null)
			btnNo.TouchClick = (sender) => {
			Close();
		};
	}

	void DoDeleteRole (CommonUnity3D.UGUI.DisplayNode sender)
	{
		CommonUnity3D.UGUIEditor.UI.HZTextInput nameText = mRoot.FindChildByEditName("ti_name", true) as CommonUnity3D.UGUIEditor.UI.HZTextInput;
		if(null != nameText )
		{
			if (string.IsNullOrEmpty(nameText.Input.Text))
			{
				string notice = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "deleteNoInput");
				GameAlertManager.Instance.ShowNotify(notice);
			}
			else if (!nameText.Input.Text.Equals(nameText.UserData))
			{
				string notice = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "deleteWrongInput");
				GameAlertManager.Instance.ShowNotify(notice);
			}
			else
			{
				string text0 = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "deleteRegret");
				string text1 = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "deleteCancel");
				string text2 = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "deleteTitle");
				string timerName = string.Empty;
				// timerName is captured by the OK callback and read only when that callback runs;
				// by then it holds the name returned here, so CloseDialog closes this same dialog.
				timerName = GameAlertManager.Instance.AlertDialog.ShowAlertDialogTime(AlertDialog.DialogButtonsType.OKORCANCEL, 
					text0, 
					10, 
					text1, 
					text2, 
					null, null, new AlertDialog.AlertAction((object parma) => {
						GameAlertManager.Instance.AlertDialog.CloseDialog(timerName);
						
						DataMgr.Instance.LoginData.GetDeleteRoleData(mPlayerId, delegate(pomelo.connector.DeletePlayerResponse response) {
							// RoleDelete is raised whenever the delete request calls back; the
							// response itself is not inspected.
							if (null != RoleDelete)
							{
								RoleDelete(mPlayerId);
							}
						});
					})
				);
				Close();
			}
		}

	}
	protected override int UITag()
	{
		return (int)MenuTag.DELETE_HERO;
	}
}
