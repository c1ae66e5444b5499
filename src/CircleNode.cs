/*
 * A placeholder node that refers to a separately placed node, passes OnInit through OnInitFun and
 * switches that node's visibility; CircleScrollPan creates one for each record it lays out.
 */
using CommonUnity3D.UGUI;
using UnityEngine;

public class CircleNode : DisplayNode
{
    private bool mHasInitData = false;
    public DisplayNode node = null;
    public InitEventHandler OnInit;
    public delegate void InitEventHandler(DisplayNode sender);

    public CircleNode() : base(string.Empty)
    {
    }

    public void AddChild(DisplayNode node)
    {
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
        base.OnDispose();
    }

    public void OnInitFun(DisplayNode sender)
    {
        if (OnInit != null)
        {
            OnInit(sender);
        }
    }

    public void setNodeVisible(bool value)
    {
        // node must be assigned first, because it is read without a null check.
        node.Visible = value;
    }
}
