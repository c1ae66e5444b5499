using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// The standard message box: a title, a text and up to three buttons (OK, cancel, close). A button
/// closes the dialog and then runs its action with Param.
/// </summary>
public class AlertDialogUI : AlertDialogUIBase
{
    public const string XML_PATH = "xml/common/common_alert.gui.xml";

    public AlertDialog.AlertAction OnOk;
    public AlertDialog.AlertAction OnCancel;

    private HZLabel mTitle;
    private HZTextBox mContent;

    public AlertDialogUI(string key)
    {
        Key = key;
        InitWithXml(XML_PATH);
        mTitle = mRoot.FindChildByEditName<HZLabel>("lb_title", true);
        mContent = mRoot.FindChildByEditName<HZTextBox>("tb_content", true);
        InitButton("btn_ok", () => OnOk);
        InitButton("btn_cancel", () => OnCancel);
        InitButton("btn_close", () => OnCancel);
    }

    private void InitButton(string name, System.Func<AlertDialog.AlertAction> action)
    {
        HZTextButton btn = mRoot.FindChildByEditName<HZTextButton>(name, true);
        if (btn != null)
        {
            btn.TouchClick = (sender) =>
            {
                AlertDialog.AlertAction run = action();
                Close();
                if (run != null)
                {
                    run(Param);
                }
            };
        }
    }

    public void SetTitle(string title)
    {
        if (mTitle != null)
        {
            mTitle.Text = title ?? string.Empty;
        }
    }

    public void SetContent(string content)
    {
        if (mContent != null)
        {
            mContent.Text = content ?? string.Empty;
        }
    }

    /// <summary>
    /// Empty text keeps the button's own caption; a button not shown is hidden.
    /// </summary>
    public void SetButton(string name, bool show, string text)
    {
        HZTextButton btn = mRoot.FindChildByEditName<HZTextButton>(name, true);
        if (btn != null)
        {
            btn.Visible = show;
            if (!string.IsNullOrEmpty(text))
            {
                btn.Text = text;
            }
        }
    }
}
