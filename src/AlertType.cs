/// <summary>
/// Message box types (as AlertDialog.DialogType) of the notices that send the player back to login.
/// </summary>
public static class AlertType
{
    public const int RELOGIN = AlertDialog.DialogType.DIALOG_TYPE_ONE_BUTTON;
}
