using System.Collections.Generic;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// A dialog window on the alert layer, built from a layout file. AlertDialog shows it under a key
/// and a priority; the close actions run once with Param when it closes.
/// </summary>
public class AlertDialogUIBase : UIComponent
{
    public HZRoot mRoot;
    public int Priority { get; set; }
    public object Param { get; set; }
    public string Key { get; set; }
    public bool IsClosed { get; private set; }
    internal AlertDialog Owner;

    private readonly List<AlertDialog.AlertAction> mCloseActions = new List<AlertDialog.AlertAction>();

    public AlertDialogUIBase() : base("AlertDialog")
    {
        Enable = true;
        IsInteractive = true;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
    }

    /// <summary>
    /// A dialog from the layout xmlPath (relative to the UI res folder); null when it won't load.
    /// </summary>
    public static AlertDialogUIBase Create(string xmlPath)
    {
        AlertDialogUIBase ui = new AlertDialogUIBase();
        return ui.InitWithXml(xmlPath) ? ui : null;
    }

    protected bool InitWithXml(string xmlPath)
    {
        mRoot = XmdsUISystem.CreateFromFile(xmlPath) as HZRoot;
        if (mRoot == null)
        {
            return false;
        }
        AddChild(mRoot);
        return true;
    }

    public void SubscribOnClose(AlertDialog.AlertAction action)
    {
        if (action != null)
        {
            mCloseActions.Add(action);
        }
    }

    public virtual void Close()
    {
        if (IsClosed)
        {
            return;
        }
        IsClosed = true;
        if (Owner != null)
        {
            Owner.OnDialogClosed(this);
        }
        RemoveFromParent(true);
        foreach (AlertDialog.AlertAction action in mCloseActions.ToArray())
        {
            action(Param);
        }
        mCloseActions.Clear();
    }
}
