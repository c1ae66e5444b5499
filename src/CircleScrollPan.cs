/*
 * Lays records out as a vertical scrolling list and turns the scroll offset into the rotation of a
 * wheel of nodes. Each added node gets a CircleNode placeholder in Container, which the ScrollRect
 * scrolls, while the real node is placed on a circle inside mCircleContainer, a sibling of
 * Container. OnUpdateContentSize re-stacks the placeholders, shows or hides their real nodes by
 * viewport, runs OnInit once per record, positions the container and rotates the circle. OnEndDrag
 * picks a slot-aligned target, which OnUpdateContentSize lerps toward when AutoAddjust is on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CommonUnity3D.UGUI;

public class CircleScrollPan : ScrollablePanel
{
    /// <summary>
    /// When false, placeholders whose Visible is false are skipped in layout and take no height.
    /// </summary>
    private bool mCountUnVisibleNode = true;
    private int mCacheRecordNum = 30;
    private bool mChildCanBeReUsed = false;
    private bool mAutoScroll = true;
    private float mGap;
    private float mCircleRadius;
    /// <summary>
    /// Padding put before the first placeholder and again after the last one in the Container
    /// height.
    /// </summary>
    private float mStartOffset;
    /// <summary>
    /// Scales the per-frame lerp fraction toward the snap target; raised to at least 0.1 when used.
    /// </summary>
    public float LerpSpeed = 10f;
    public float DockDistance = 1.0f;
    private RectTransform rect;
    /// <summary>
    /// Set by the first AddNewChild, so the circle centre is placed only once.
    /// </summary>
    private bool mResetPos = false;

    public enum CircleScrollPanDirection
    {
        Right = 0,
        Left = 1,
        Top = 2,
        Bottom = 3
    }

    /// <summary>
    /// Compared with CircleScrollPanDirection's numbers: 0 puts nodes right of the centre, 1
    /// mirrors them to the left and reverses the rotation.
    /// </summary>
    private int mCircleDir;
    private bool _Circlelerp;
    private Vector2 _lerp_target;
    private List<CircleNode> mRecordList = new List<CircleNode>();
    /// <summary>
    /// Holds the real nodes and is rotated as a whole; it is not the scrolled content, so the
    /// ScrollRect never moves it.
    /// </summary>
    private DisplayNode mCircleContainer = new DisplayNode(string.Empty);
    private bool mAutoAddjust;

    public CircleScrollPan(string name = null, DisplayNode parentnode = null) : base(name)
    {
        this.Container.Parent.AddChild(mCircleContainer);
        mCircleContainer.Bounds2D = Bounds2D;
        mCircleContainer.Enable = false;
        mCircleContainer.EnableChildren = true;
        mCircleContainer.IsInteractive = true;
        rect = mCircleContainer.UnityObject.GetComponent<RectTransform>();
        var ts = Scroll;
        event_OnEndDrag = OnEndDrag;
        // Container height is set by AddNewChild and OnUpdateContentSize, so the scroll's own
        // content sizing is turned off.
        this.Scroll.AutoUpdateContentSize = false;
    }

    public DisplayNode CircleContainer
    {
        get
        {
            return mCircleContainer;
        }
    }

    public int CircleDir
    {
        get
        {
            return mCircleDir;
        }
        set
        {
            mCircleDir = value;
        }
    }

    public bool AutoAddjust
    {
        get
        {
            return mAutoAddjust;
        }
        set
        {
            mAutoAddjust = value;
            // Snapping sets the position itself, so free movement without inertia keeps the
            // ScrollRect from fighting the lerp; turning it off restores elastic bounds and
            // inertia.
            if (mAutoAddjust)
            {
                ((ScrollRect)this.Scroll).movementType = ScrollRect.MovementType.Unrestricted;
                ((ScrollRect)this.Scroll).inertia = false;
            }
            else
            {

                ((ScrollRect)this.Scroll).movementType = ScrollRect.MovementType.Elastic;
                ((ScrollRect)this.Scroll).inertia = true;
            }
        }

    }

    public bool IsCountUnVisibleNode
    {
        get
        {
            return mCountUnVisibleNode;
        }
        set
        {
            mCountUnVisibleNode = value;
        }
    }

    public bool IsChildCanBeReUsed
    {
        get
        {
            return mChildCanBeReUsed;
        }
        set
        {
            mChildCanBeReUsed = value;
        }
    }

    public bool IsAutoScroll
    {
        get
        {
            return mAutoScroll;
        }
        set
        {
            mAutoScroll = value;
        }
    }

    public int CacheRecordNum
    {
        get
        {
            return mCacheRecordNum;
        }
        set
        {
            value = Math.Max(0, value);
            mCacheRecordNum = value;
        }
    }

    public float Gap
    {
        get
        {
            return mGap;
        }
        set
        {
            mGap = value;
        }
    }

    public float CircleRadius
    {
        get
        {
            return mCircleRadius;
        }
        set
        {
            mCircleRadius = value;
        }
    }

    public float StartOffset
    {
        get
        {
            return mStartOffset;
        }
        set
        {
            mStartOffset = value;
        }
    }

    /// <summary>
    /// Wider content is moved so that its right edge meets the view's right edge, but only with
    /// auto-scroll on; content that fits goes to x 0.
    /// </summary>
    public void MoveContainerL()
    {
        if (this.Container.Size2D.x > this.ScrollRect2D.width)
        {
            if (mAutoScroll)
            {
                this.Container.Position2D = new Vector2(
                    this.ScrollRect2D.width - this.Container.Size2D.x,
                    this.Container.Position2D.y);
            }
        }
        else
        {
            this.Container.Position2D = new Vector2(0, this.Container.Position2D.y);
        }
    }

    /// <summary>
    /// Vertical counterpart: taller content with auto-scroll has its bottom aligned with the view's
    /// bottom, and shorter content goes to y 0.
    /// </summary>
    public void MoveContainerV()
    {
        if (this.Container.Size2D.y > this.ScrollRect2D.height)
        {
            if (mAutoScroll)
            {
                this.Container.Position2D = new Vector2(
                    this.Container.Position2D.x,
                    this.ScrollRect2D.height - this.Container.Size2D.y);
            }
        }
        else
        {
            this.Container.Position2D = new Vector2(this.Container.Position2D.x, 0);
        }
    }

    /// <summary>
    /// Once CacheRecordNum records are held, the oldest is removed first, so the count stays at
    /// that limit.
    /// </summary>
    public void AddChild(DisplayNode node)
    {
        if (mRecordList.Count < mCacheRecordNum)
        {
            AddNewChild(node);
        }
        else
        {
            RemoveFirstChild();
            AddNewChild(node);
        }
    }

    private void AddNewChild(DisplayNode node)
    {
        // The placeholder copies the node's size so that it reserves the same height in the
        // scrolled list.
        var newnode = new CircleNode();
        newnode.Size2D = node.Size2D;
        newnode.node = node;
        mRecordList.Add(newnode);
        newnode.Position2D = new Vector2(newnode.Position2D.x, this.Container.Size2D.y);
        this.Container.AddChild(newnode);
        if (mRecordList.Count == 1)
        {
            // On the first record the height restarts at StartOffset, so the first angle depends
            // only on that padding.
            this.Container.Height = mStartOffset;
        }

        // The angle in radians grows with the content height so far, half a turn per panel height.
        // Example: panel 300, StartOffset 0, nodes 50 high with Gap 10: the first gets df 0 and
        // sits at (0, R); the second sees height 60, so df = 0.2π, and direction 0 puts it at
        // about (0.588R, 0.809R).
        float df = this.Container.Size2D.y * Mathf.PI / this.Bounds2D.height;
        switch (mCircleDir)
        {
            case 0:
                node.Position2D = new Vector2(mCircleRadius * Mathf.Sin(df),
                mCircleRadius * Mathf.Cos(df));
                break;
            case 1:
                node.Position2D = new Vector2(-mCircleRadius * Mathf.Sin(df),
                mCircleRadius * Mathf.Cos(df));
                break;
            case 2:
                break;
            case 3:
                break;
        }

        if (!mResetPos)
        {
            mResetPos = true;
            switch (mCircleDir)
            {
                case 0:
                    // The centre sits at the right edge less the first node's width for direction
                    // 0, or at x 0 for direction 1, with y equal to the radius in both cases.
                    mCircleContainer.Position2D = new Vector2(this.Size2D.x - node.Size2D.x, mCircleRadius);
                    break;
                case 1:
                    mCircleContainer.Position2D = new Vector2(0, mCircleRadius);
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }

        mCircleContainer.AddChild(node);
        // Grows the content by the node height plus Gap, which moves the next node's angle further
        // round.
        Container.Size2D = new Vector2(Container.Size2D.x, Container.Size2D.y + node.Size2D.y + mGap);
    }

    private void RemoveFirstChild()
    {
        var removeNode = mRecordList[0];
        mRecordList.RemoveAt(0);
        removeNode.RemoveFromParent(true);
        removeNode = null;
    }

    /// <summary>
    /// Linear search by reference; returns the placeholder that wraps node, or null.
    /// </summary>
    public CircleNode getChatDisplayNode(DisplayNode node)
    {
        int nodeNum = mRecordList.Count;

        for (int i = 0; i < nodeNum; i++)
        {
            DisplayNode n = mRecordList[i].node;

            if (n == node)
            {
                return mRecordList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns false for a null or unknown node; otherwise drops its record and detaches the real
    /// node, disposing it when doDispose is true.
    /// </summary>
    public bool RemoveScrollPanChild(DisplayNode node, bool doDispose)
    {
        if (node == null)
        {
            return false;
        }

        var chatNode = getChatDisplayNode(node);

        if (chatNode == null)
        {
            return false;
        }

        mRecordList.Remove(chatNode);
        node.RemoveFromParent(doDispose);
        node = null;
        return true;
    }

    private void MoveContainer()
    {
        if (this.Container.Size2D.y > this.ScrollRect2D.height && mAutoScroll)
        {
            this.Container.Position2D = new Vector2(
                this.Container.Position2D.x,
                ScrollRect2D.height - this.Container.Size2D.y);
        }
    }

    public void ClearRecord()
    {
        if (this.Container != null)
        {
            this.Container.RemoveAllChildren(true);
            this.Container.Position2D = Vector2.zero;
        }

        if (mCircleContainer != null)
    	    mCircleContainer.RemoveAllChildren(true);

        if (mRecordList != null)
    	    mRecordList.Clear();
        this.Container.Size2D = Vector2.zero;
    }

    protected override void OnDispose()
    {
        ClearRecord();
        mRecordList = null;
        base.OnDispose();
    }

    /// <summary>
    /// Returns the live list rather than a copy.
    /// </summary>
    public List<CircleNode> GetRecordList()
    {
        return mRecordList;
    }

    protected override void OnUpdateContentSize()
    {
        int num = mRecordList.Count;
        float curPosY = mStartOffset; //记录列表索引
        float lastPosY = 0f; //记录已经显示的第一个点
        bool addNew = false;//跟踪最新时候添加新记录，如果已经占满了那么就不需要自动滚动容器
        // dis is near zero when the content bottom is level with the view bottom, meaning the
        // newest record is in view; that, or content shorter than the view, makes the view follow
        // new records.
        float dis = this.Container.Position2D.y - this.ScrollRect2D.height + this.Container.Size2D.y;
        if ((dis < 1 && dis > -1) || this.Container.Size2D.y < this.ScrollRect2D.height)
        {
            addNew = true;//刚开始添加
        }

        this.Container.Size2D = new Vector2(
            this.Container.Size2D.x, mStartOffset);

        for (int i = 0; i < num; i++)
        {

            DisplayNode item = mRecordList[i];

            if (mCountUnVisibleNode || item.Visible)
            {
                // This is the on-screen y from the position before this pass; curnodetopy below is
                // how far this pass moves the placeholder.
                float curnodeposy = item.Position2D.y + this.Container.Position2D.y;
                float curnodetopy = curPosY - item.Position2D.y;
                // Differences under 0.1 are ignored so that float noise doesn't cause rewrites.
                if (curnodetopy >= 0.1 || curnodetopy <= -0.1)
                {
                    item.Position2D = new Vector2(item.Position2D.x, curPosY);
                }

                // Example: height 50, Gap 10, view 300 keeps the node shown for screen y from -110
                // to 350.
                if (curnodeposy + 2 * item.Size2D.y + mGap < 0
                    || curnodeposy > this.ScrollRect2D.height + item.Size2D.y)
                {
                    mRecordList[i].setNodeVisible(false);
                }
                else
                {
                    if (!mRecordList[i].HasInitData)
                    {
                        mRecordList[i].HasInitData = true;
                        mRecordList[i].OnInitFun(mRecordList[i]);
                    }
                    mRecordList[i].setNodeVisible(true);
                    lastPosY = curnodetopy;
                }
                curPosY += item.Size2D.y + mGap;
            }
            // Stacked height plus StartOffset again, giving padding at both ends.
            this.Container.Size2D = new Vector2(
              this.Container.Size2D.x, (curPosY + mStartOffset));
        }

        if (mAutoAddjust)
        {
            if (_Circlelerp)
            {
                float speed = Mathf.Max(0.1f, LerpSpeed);
                float dockDis = Mathf.Max(0.005f, DockDistance);
                // With speed 10 and 0.016 s frames each update covers 16% of the remaining gap,
                // then jumps to the target inside DockDistance.
                this.Container.Position2D = Vector2.Lerp(this.Container.Position2D, _lerp_target, speed * Time.deltaTime);
                if (Vector2.Distance(this.Container.Position2D, _lerp_target) < dockDis)
                {
                    this.Container.Position2D = _lerp_target;
                    _Circlelerp = false;
                }
            }
        }
        else
        {
            if (this.Container.Size2D.y > this.ScrollRect2D.height)
            {
                if (mAutoScroll)
                {
                    if (addNew)
                    {
                        this.Container.Position2D = new Vector2(
                            this.Container.Position2D.x,
                            this.ScrollRect2D.height - this.Container.Size2D.y);
                    }
                    else
                    {
                        // Shifting back by the last shown node's displacement keeps that node at
                        // the same screen spot while the stack is rebuilt.
                        this.Container.Position2D = new Vector2(
                            this.Container.Position2D.x,
                            this.Container.Position2D.y - lastPosY);
                    }
                }
            }
            else
            {
                this.Container.Position2D = new Vector2(
                    this.Container.Position2D.x, 0);
            }
        }

        // Degrees: 180 at position 0, dropping 180 per view height scrolled; position -150 in a
        // 300 view gives 90.
        float ss = this.Container.Position2D.y / this.ScrollRect2D.height * 180f + 180f;
        switch (mCircleDir)
        {
            case 0:
                break;
            case 1:
                ss = -ss;
                break;
            case 2:
                break;
            case 3:
                break;
        }
        // Counter-rotating each visible node by the same angle keeps it upright while the circle
        // container turns.
        for (int i = 0; i < num; ++i)
        {
            if (mRecordList[i].node.Visible)
            {
                RectTransform rect = mRecordList[i].node.UnityObject.GetComponent<RectTransform>();
                rect.localRotation = Quaternion.Euler(0, 0, -ss);
            }
        }

        this.rect.localRotation = Quaternion.Euler(0, 0, ss);
    }

    public void OnEndDrag(DisplayNode sender, PointerEventData e)
    {
        // This also prevents a division by zero in singleDisY.
        if (mRecordList.Count == 0)
        {
            return;
        }
        this._Circlelerp = true;
        float posY = this.Container.Position2D.y;
        float singleDisY = (this.Container.Height - mStartOffset * 2) / mRecordList.Count;
        // C# remainder keeps posY's sign. Example: slot 60, posY -100 leaves -40, past half a
        // slot, so the target is -120; posY -70 leaves -10 and snaps back to -60.
        float remainTopDis = posY % singleDisY;
        if (-remainTopDis > singleDisY / 2)
        {
            posY = posY - singleDisY - remainTopDis;
        }
        else
        {
            posY -= remainTopDis;
        }

        if (posY > 0)
        {
            posY = 0;
        }

        // A target beyond the lowest reachable position is replaced by view height minus content
        // height plus one slot.
        if (posY < this.ScrollRect2D.height - this.Container.Size2D.y + mStartOffset)
        {
            posY = this.ScrollRect2D.height - this.Container.Size2D.y + singleDisY;
        }

        _lerp_target = new Vector2(this.Container.Position2D.x, posY);
    }
}
