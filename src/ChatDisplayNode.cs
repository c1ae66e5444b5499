/*
 * A DisplayNode that keeps a reference to the last child added through AddChild, holds an init
 * flag and an init callback slot, and clears both references on dispose before the base disposal
 * runs.
 */
using CommonLang;
using XmdsCommon;
using CommonUnity3D.UGUI;
using UnityEngine;
using UnityEngine.UI;

public class ChatDisplayNode : DisplayNode
{
    private bool mHasInitData = false;
    public DisplayNode node = null;
    public  InitEventHandler OnInit;
    public delegate void InitEventHandler(DisplayNode sender);

    public ChatDisplayNode() : base(string.Empty)
    {
    }

    public void AddChild(DisplayNode node)
    {
        this.node = node;
        base.AddChild(node);
    }

    public bool HasInitData
    {
        get
        {
            return mHasInitData;
        }
        set
        {
            mHasInitData = value;
        }
    }

    protected override void OnDispose()
    {
        node = null;
        OnInit = null;
        base.OnDispose();
    }
}
