/*
 * Keeps every open message box in one list ordered by priority, and builds standard and countdown
 * dialogs that it puts on the alert layer. Each text overload ends in the eight-argument
 * ShowAlertDialog or one of its siblings, which builds an AlertDialogUI through CreateUI and
 * passes it to ShowAlertDialog(ui, priority, param); that overload fills in key, priority, param
 * and owner before inserting. A dialog leaves the list only when its Close calls back
 * OnDialogClosed, so CloseDialog, Clear and the dialog's own buttons all remove it the same way.
 */
using System.Collections.Generic;

/// <summary>
/// Shows message boxes on the alert layer and keeps the open ones by key. Type 0 has one button
/// (OK), any other type has OK and cancel.
/// </summary>
public class AlertDialog
{
    /// <summary>
    /// Callback of a dialog button or timer; it receives the Param that was given when the dialog
    /// was shown.
    /// </summary>
    public delegate void AlertAction(object param);

    public static class DialogType
    {
        public const int DIALOG_TYPE_ONE_BUTTON = 0;
    }

    public static class DialogButtonsType
    {
        public const int OKORCANCEL = 1;
    }

    public static int PRIORITY_NORMAL = 0;
    public static int PRIORITY_FRIEND = 1;
    public static int PRIORITY_TEAM = 2;
    public static int PRIORITY_RELIVE = 3;
    public static int PRIORITY_SYSTEM = 4;

    private readonly List<AlertDialogUIBase> mDialogs = new List<AlertDialogUIBase>();
    /// <summary>
    /// Counter behind NewKey; it only grows, so keys generated by one AlertDialog are not handed
    /// out twice.
    /// </summary>
    private int mKeyIndex;

    /// <summary>
    /// Shows ui and returns its key.
    /// </summary>
    public string ShowAlertDialog(AlertDialogUIBase ui, int priority, object param)
    {
        // A null dialog is not shown, and the caller gets a null key.
        if (ui == null)
        {
            return null;
        }
        // A key the caller chose is kept; only an empty key gets "AlertDialog" plus the next
        // counter value.
        if (string.IsNullOrEmpty(ui.Key))
        {
            ui.Key = NewKey();
        }
        ui.Priority = priority;
        ui.Param = param;
        // Owner lets the dialog's Close take it out of mDialogs through OnDialogClosed.
        ui.Owner = this;
        // Kept sorted by priority, the newest last among equals.
        int index = mDialogs.Count;
        // Walks back past each dialog of strictly higher priority. Example: priorities [0, 0, 2]
        // and a new 1 start the index at 3, drop it to 2, then stop at the 0, so the list becomes
        // [0, 0, 1, 2].
        while (index > 0 && mDialogs[index - 1].Priority > priority)
        {
            index--;
        }
        mDialogs.Insert(index, ui);
        XmdsUISystem.Instance.UIAlertLayerAddChild(ui);
        return ui.Key;
    }

    public string ShowAlertDialog(int type, string content, string okText, object param, AlertAction ok)
    {
        return ShowAlertDialog(type, content, okText, null, null, param, ok, null);
    }

    public string ShowAlertDialog(int type, string content, string okText, string title, object param, AlertAction ok)
    {
        return ShowAlertDialog(type, content, okText, null, title, param, ok, null);
    }

    public string ShowAlertDialog(int type, string content, string okText, string title, object param, AlertAction ok, AlertAction cancel)
    {
        return ShowAlertDialog(type, content, okText, null, title, param, ok, cancel);
    }

    public string ShowAlertDialog(int type, string content, string okText, string cancelText, string title, object param, AlertAction ok, AlertAction cancel)
    {
        // The key is made here, so the core overload keeps it and draws no second one.
        AlertDialogUI ui = CreateUI(new AlertDialogUI(NewKey()), type, content, okText, cancelText, title, ok, cancel, false);
        return ShowAlertDialog(ui, PRIORITY_NORMAL, param);
    }

    public string ShowAlertDialogWithCloseBtn(int type, string content, string okText, string title, object param, AlertAction ok)
    {
        return ShowAlertDialogWithCloseBtn(type, content, okText, null, title, param, ok, null);
    }

    public string ShowAlertDialogWithCloseBtn(int type, string content, string okText, string cancelText, string title, object param, AlertAction ok, AlertAction cancel)
    {
        AlertDialogUI ui = CreateUI(new AlertDialogUI(NewKey()), type, content, okText, cancelText, title, ok, cancel, true);
        return ShowAlertDialog(ui, PRIORITY_NORMAL, param);
    }

    /// <summary>
    /// A dialog counting down from time seconds ({0} in content shows the seconds left). When the
    /// time is over it closes by itself and runs the cancel action.
    /// </summary>
    public string ShowAlertDialogTime(int type, string content, float time, string cancelText, string title, object param, AlertAction cancel, AlertAction ok)
    {
        // okText is null, so the OK button keeps its own caption, and the cancel action also
        // serves as the time-over action.
        return ShowAlertDialogTime(type, content, time, null, cancelText, title, param, ok, cancel, cancel);
    }

    /// <summary>
    /// As above, with timeOver run when the time is over instead of the cancel action.
    /// </summary>
    public string ShowAlertDialogTime(int type, string content, float time, string okText, string cancelText, string title, object param, AlertAction ok, AlertAction cancel, AlertAction timeOver)
    {
        AlertDialogTimeUI ui = new AlertDialogTimeUI(NewKey());
        // CreateUI wires the buttons and actions; the content it sets is replaced by the countdown
        // text below.
        CreateUI(ui, type, content, okText, cancelText, title, ok, cancel, false);
        ui.SetContent(content, time);
        // Shows the starting count at once. Content "Closing in {0}s" with time 9.6 reads "Closing
        // in 9s", because the cast drops the fraction.
        ui.SetContent(string.Format(content ?? string.Empty, (int)time));
        ui.OnTimeOver = (p) =>
        {
            // Close runs first, so the dialog is already out of mDialogs and its close actions
            // have run before timeOver is called.
            ui.Close();
            if (timeOver != null)
            {
                timeOver(p);
            }
        };
        return ShowAlertDialog(ui, PRIORITY_NORMAL, param);
    }

    private T CreateUI<T>(T ui, int type, string content, string okText, string cancelText, string title, AlertAction ok, AlertAction cancel, bool closeBtn) where T : AlertDialogUI
    {
        ui.SetTitle(title);
        ui.SetContent(content);
        ui.OnOk = ok;
        ui.OnCancel = cancel;
        ui.SetButton("btn_ok", true, okText);
        // The cancel button shows for any type except the one-button type, and OK is always shown.
        ui.SetButton("btn_cancel", type != DialogType.DIALOG_TYPE_ONE_BUTTON, cancelText);
        ui.SetButton("btn_close", closeBtn, null);
        return ui;
    }

    private string NewKey()
    {
        mKeyIndex++;
        return "AlertDialog" + mKeyIndex;
    }

    public bool IsDialogExist(string key)
    {
        return Find(key) != null;
    }

    public int GetPriorityDialogCount(int priority)
    {
        int count = 0;
        foreach (AlertDialogUIBase ui in mDialogs)
        {
            if (ui.Priority == priority)
            {
                count++;
            }
        }
        return count;
    }

    public void CloseDialog(string key)
    {
        AlertDialogUIBase ui = Find(key);
        if (ui != null)
        {
            ui.Close();
        }
    }

    public void Clear()
    {
        // Loops over a copy because each Close calls OnDialogClosed, which removes entries from
        // mDialogs during the loop. The final Clear empties whatever is left.
        foreach (AlertDialogUIBase ui in mDialogs.ToArray())
        {
            ui.Close();
        }
        mDialogs.Clear();
    }

    internal void OnDialogClosed(AlertDialogUIBase ui)
    {
        mDialogs.Remove(ui);
    }

    private AlertDialogUIBase Find(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }
        // When keys repeat, the first match in priority order is returned.
        return mDialogs.Find(ui => ui.Key == key);
    }
}
