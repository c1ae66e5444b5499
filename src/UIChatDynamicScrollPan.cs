/*
 * A scroll panel keeps a capped list of `ChatDisplayNode` records and lays them out along one axis
 * with `Gap` before each one. `AddChild` appends or prepends according to the direction. Once the
 * list reaches `CacheRecordNum`, it first evicts the record at the opposite end.
 * `OnUpdateContentSize` recomputes vertical positions and the container height, hides records
 * outside the viewport, and calls each record's `OnInit` the first time it becomes visible. When
 * auto scroll is on, it keeps the view pinned to the newest content. The container size is
 * maintained by this class rather than by the scroll component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;
using System;
using CommonUnity3D.UGUI;
using CommonLang.Xml;
using CommonUI.Display;
using CommonUI.Display.Text;

//滚动区域动态关联子节点，子节点加入后的位置，超过边界的检测并进行隐藏，回退后显示
public class UIChatDynamicScrollPan : ScrollablePanel
{
    /// <summary>
    /// Bottom and Right append to the end of the record list, while Top and Left insert at index 0.
    /// Positions are only set when the scroll's matching axis is enabled.
    /// </summary>
    public enum UIDynamicScrollPan_Direction {
        eAddToTop,
        eAddToBottom,
        eAddToLeft,
        eAddToRight,
    };

    //构造函数
    public UIChatDynamicScrollPan(string name) : base(name) {
        // Automatic sizing is switched off because `AddNewChild` and `OnUpdateContentSize` set
        // `Container.Size2D` themselves.
        this.Scroll.AutoUpdateContentSize = false;
    }

    public UIChatDynamicScrollPan() : base(null) {
        this.Scroll.AutoUpdateContentSize = false;
    }

    //是否计算不显示的节点
    private bool mCountUnVisibleNode = true;
    /// <summary>
    /// When this is false, `GetRecordListCount` and both layout passes skip records whose node is
    /// not visible.
    /// </summary>
    public bool IsCountUnVisibleNode {
        get {
            return mCountUnVisibleNode;
        }
        set {
            mCountUnVisibleNode = value;
        }
    }

    //节点是否能够被重用
    private bool mChildCanBeReUsed = false;
    public bool IsChildCanBeReUsed {
        get {
            return mChildCanBeReUsed;
        }

        set {
            mChildCanBeReUsed = value;
        }
    }

    //数据滚动是否自动跟踪 
    private bool mAutoScroll = true;
    /// <summary>
    /// When this is true, additions and layout passes move the container so that the end of the
    /// content meets the viewport edge.
    /// </summary>
    public bool IsAutoScroll {
        get {
            return mAutoScroll;
        }

        set {
            mAutoScroll = value;
        }
    }

    //缓存的节点记录
    private int mCacheRecordNum = 30;
    public int CacheRecordNum {
        get {
            return mCacheRecordNum;
        }

        set {
            // Negative values are clamped to 0.
            value = Math.Max(0, value);
            mCacheRecordNum = value;
        }
    }

    //间隔
    private float mGap;
    /// <summary>
    /// The gap is placed before each node. With Gap 5 and heights 20 and 30, the nodes sit at y 5
    /// and 30, and the container height is 60.
    /// </summary>
    public float Gap {
        get {
            return mGap;
        }
        set {
            mGap = value;
        }
    }

    //记录列表
    private List<ChatDisplayNode> mRecordList = new List<ChatDisplayNode>();
    private UIDynamicScrollPan_Direction mDirection = UIDynamicScrollPan_Direction.eAddToBottom;
    public void SetDirection(UIDynamicScrollPan_Direction direction) {
        mDirection = direction;
    }
    public static TextAttribute createTextAttribute(uint fColor = 0, float fSize = 0) {
        return new TextAttribute(fColor, fSize);
    }

    public static RichTextClickInfo Click(float cx, float cy, BaseRichTextLayer layer) {
        RichTextClickInfo info = new RichTextClickInfo();
        layer.Click(cx, cy, out info);
        return info;
    }

    //转换html文本到AttributedString
    public static AttributedString HtmlTextToAttributedString(string html) {
        // Any exception from parsing or decoding is swallowed and returns null, so callers must
        // check for null.
        try {
            XmlDocument document = XmlUtil.FromString(html);
            return CommonUnity3D.UGUI.UIFactory.Instance.DecodeAttributedString(document);
        }
        catch(Exception) {
            return null;
        }
    }

    public void MoveContainerL() {
        // When the content is wider than the viewport, auto scroll aligns the content's right edge
        // with the viewport: width 300 and content 500 give x = -200. Otherwise x is reset to 0
        // whether or not auto scroll is on.
        if (Container.Size2D.x > ScrollRect2D.width) {
            if(mAutoScroll) Container.Position2D = new Vector2(ScrollRect2D.width - Container.Size2D.x, Container.Position2D.y);
        }
        else {
            Container.Position2D = new Vector2(0, Container.Position2D.y);
        }
    }

    public void MoveContainerV() {
        // This is the vertical counterpart: content taller than the viewport is pinned to the
        // bottom, and shorter content is reset to y 0.
        if (Container.Size2D.y > ScrollRect2D.height) {
            if (mAutoScroll) Container.Position2D = new Vector2(Container.Position2D.x, ScrollRect2D.height - Container.Size2D.y);
        }
        else {
            Container.Position2D = new Vector2(Container.Position2D.x, 0);
        }
    }

    //添加和更新子节点
    public void AddChild(DisplayNode node) {
        // The node must be a `ChatDisplayNode`. Otherwise `as` yields null and `AddNewChild`
        // throws on `node.node`. At the cap, one record is evicted before the add, so a list of 30
        // stays at 30.
        if (mRecordList.Count < mCacheRecordNum) { //添加子项,不频繁的情况下使用
            AddNewChild(node as ChatDisplayNode, mDirection);
        }
        else { //删除和更新已有数据的index和节点,滚动区域且不滚动的时候检测和显示
            RemoveFirstChild(mDirection);
            AddNewChild(node as ChatDisplayNode, mDirection);
        }
    }

    public void AddChildAtTop(DisplayNode node) {
        // This always uses `eAddToTop`, whatever the current direction, so the last record is
        // evicted. The container is then moved by the new node's height so that the existing
        // content keeps its place on screen.
        if (mRecordList.Count >= mCacheRecordNum) { //删除和更新已有数据的index和节点,滚动区域且不滚动的时候检测和显示
            RemoveFirstChild(UIDynamicScrollPan_Direction.eAddToTop);
        }
        AddNewChild(node as ChatDisplayNode, UIDynamicScrollPan_Direction.eAddToTop);
        Container.Y -= node.Height;
    }

    public int GetRecordListCount() {
        // With `IsCountUnVisibleNode` on, this equals the list count. Otherwise it counts only the
        // visible nodes.
        int size = mRecordList.Count;
        int count = 0;
        for (int i = 0; i < size; ++i) {
            DisplayNode node = mRecordList[i].node;
            if (mCountUnVisibleNode || node.Visible) {
                ++count;
            }
        }
        return count;
    }

    /// <summary>
    /// An append places the new child at the current container end plus the gap and grows the
    /// container by its size plus the gap. A prepend has to shift every existing record, so it
    /// resets the size to 0 and lays out the whole list again from index 0. The record is added to
    /// `Container` in every case, even when the axis does not scroll.
    /// </summary>
    private void AddNewChild(ChatDisplayNode node, UIDynamicScrollPan_Direction direction) {
        DisplayNode child = node.node;
        switch(direction) {
        case UIDynamicScrollPan_Direction.eAddToBottom:
            mRecordList.Add(node);
            if (Scroll.vertical) { //google 垂直向下滑动
                child.Position2D = new Vector2(child.Position2D.x, Container.Size2D.y + mGap);
                Container.Size2D = new Vector2(Container.Size2D.x, Container.Size2D.y + child.Size2D.y + mGap);
            }
            break;

        case UIDynamicScrollPan_Direction.eAddToTop:
            mRecordList.Insert(0, node);
            if (Scroll.vertical) { //google 垂直向下滑动
                Container.Size2D = new Vector2(Container.Size2D.x, 0);
                int size = mRecordList.Count;
                for (int i = 0; i < size; ++i) {
                    DisplayNode undo = mRecordList[i].node;
                    undo.Position2D = new Vector2(undo.Position2D.x, Container.Size2D.y + mGap);
                    Container.Size2D = new Vector2(Container.Size2D.x, Container.Size2D.y + undo.Size2D.y + mGap);
                }
            }
            break;
        
        case UIDynamicScrollPan_Direction.eAddToRight:
            mRecordList.Add(node);
            if (Scroll.horizontal) {
                child.Position2D = new Vector2(Container.Size2D.x + mGap, child.Position2D.y);
                Container.Size2D = new Vector2(Container.Size2D.x + child.Size2D.x + mGap, Container.Size2D.y);
            }
            break;
        
        case UIDynamicScrollPan_Direction.eAddToLeft:
            mRecordList.Insert(0, node);
            if (Scroll.horizontal) {
                Container.Size2D = new Vector2(0, Container.Size2D.y);
                int size = mRecordList.Count;
                for (int i = 0; i < size; ++i) {
                    DisplayNode undo = mRecordList[i].node;
                    undo.Position2D = new Vector2(Container.Size2D.x + mGap, undo.Position2D.y);
                    Container.Size2D = new Vector2(Container.Size2D.x + undo.Size2D.x + mGap, Container.Size2D.y);
                }
            }
            break;
        }
        Container.AddChild(node);
    }

    /// <summary>
    /// Despite the name, this removes index 0 for Bottom and Right, and the last index for Top and
    /// Left: the end opposite to where new records go. The removed record is disposed. The list
    /// must not be empty, because index 0 is read either way.
    /// </summary>
    private void RemoveFirstChild(UIDynamicScrollPan_Direction direction) {
        ChatDisplayNode node = null;
        switch(direction) {
        case UIDynamicScrollPan_Direction.eAddToBottom:
        case UIDynamicScrollPan_Direction.eAddToRight:
            node = mRecordList[0];
            mRecordList.RemoveAt(0);
            break;

        case UIDynamicScrollPan_Direction.eAddToTop:
        case UIDynamicScrollPan_Direction.eAddToLeft:
            int count = mRecordList.Count;
            count = Math.Max(0, count - 1);
            node = mRecordList[count];
            mRecordList.RemoveAt(count);
            break;
        }
        node.RemoveFromParent(true);
        node = null;
    }

    /// <summary>
    /// This is a linear search that compares the wrapped node by reference and returns null when no
    /// record wraps it.
    /// </summary>
    public ChatDisplayNode getChatDisplayNode(DisplayNode node) {
        int size = mRecordList.Count;
        for (int i = 0; i < size; ++i) {
            DisplayNode undo = mRecordList[i].node;
            if (undo == node) {
                return mRecordList[i];
            }
        }
        return null;
    }

    //删除滚动区域中的子节点，先移出来，再销毁
    public bool RemoveScrollPanChild(DisplayNode node, bool doDispose) {
        if (node == null) {
            return false;
        }
        ChatDisplayNode chatNode = getChatDisplayNode(node);
        if (chatNode == null) {
            return false;
        }
        // Both branches remove the record the same way. Positions and the container size are not
        // recomputed here, so the gap stays until the next `OnUpdateContentSize`.
        switch(mDirection) {
        case UIDynamicScrollPan_Direction.eAddToBottom:
        case UIDynamicScrollPan_Direction.eAddToRight:
            mRecordList.Remove(chatNode);
            break;

        case UIDynamicScrollPan_Direction.eAddToTop:
        case UIDynamicScrollPan_Direction.eAddToLeft:
            mRecordList.Remove(chatNode);
            break;
        }
        node.RemoveFromParent(doDispose);
        node = null;
        return true;
    }

    private void MoveContainer() {
        // This pins the content to its end for the append directions when auto scroll is on.
        // Prepending directions leave the container where it is.
        switch(mDirection) {
        case UIDynamicScrollPan_Direction.eAddToBottom:
            if (Container.Size2D.y > ScrollRect2D.height && mAutoScroll) { //margin
                Container.Position2D = new Vector2(Container.Position2D.x, ScrollRect2D.height - Container.Size2D.y);
            }
            break;
        
        case UIDynamicScrollPan_Direction.eAddToRight:
            if (Container.Size2D.x > ScrollRect2D.width && mAutoScroll) {
                Container.Position2D = new Vector2(ScrollRect2D.width - Container.Size2D.x, Container.Position2D.y);
            }
            break;

        case UIDynamicScrollPan_Direction.eAddToTop:
        case UIDynamicScrollPan_Direction.eAddToLeft:
            break;
        }
    }

    //清理
    public void ClearRecord() {
        // All children are removed with dispose, and the container returns to the origin with zero
        // size.
        if (Container != null) {
            Container.RemoveAllChildren(true);
            Container.Position2D = Vector2.zero;
        }
        if (mRecordList != null) {
            mRecordList.Clear();
        }
        Container.Size2D = Vector2.zero;
    }

    protected override void OnDispose() {
        // `ClearRecord` runs first, while `mRecordList` is still set.
        ClearRecord();
        mRecordList = null;
        base.OnDispose();
    }

    public List<ChatDisplayNode> GetRecordList() {
        // This returns the live list, not a copy, so a caller's changes affect layout and
        // eviction.
        return mRecordList;
    }

    protected override void OnUpdateContentSize() {
        if (Scroll.vertical) {
            int size = mRecordList.Count;
            int size1 = 0;
            float height = 0;
            float moveY = 0;
            bool isTop = false;
            // `isTop` means the view is already at the end of the content. That holds when the
            // container's bottom is within 1 unit of the viewport's bottom, as with viewport
            // height 400, content 1000 and y -600, or when the content is shorter than the
            // viewport.
            if (Container.Position2D.y - ScrollRect2D.height + Container.Size2D.y < 1 && Container.Position2D.y - ScrollRect2D.height + Container.Size2D.y > -1) {
                isTop = true;
            }
            else if (Container.Size2D.y < ScrollRect2D.height) {
                isTop = true;
            }
            Container.Size2D = new Vector2(Container.Size2D.x, 0);
            for (int i = 0; i < size; ++i) {
                DisplayNode undo = mRecordList[i].node;
                if (mCountUnVisibleNode || undo.Visible) {
                    // The on-screen position is taken from the node's position before it is moved
                    // below.
                    float undoPositionY = undo.Position2D.y + Container.Position2D.y;

                    float undoMoveY = height + mGap;
                    float distance = undoMoveY - undo.Position2D.y;
                    // A node is moved only when its target differs by at least 0.1, which avoids
                    // needless position writes.
                    if (distance >= 0.1 || distance <= -0.1) {
                        undo.Position2D = new Vector2(undo.Position2D.x, undoMoveY);
                    }
                    // A node is hidden when it lies entirely above the viewport, with an allowance
                    // of twice its own size plus the gap, or when its top is below the viewport's
                    // height.
                    if (undoPositionY + 2 * undo.Size2D.y + mGap < 0 || undoPositionY > ScrollRect2D.height) {
                        mRecordList[i].Visible = false;
                    }
                    else {
                        if (!mRecordList[i].HasInitData) {
                            mRecordList[i].HasInitData = true;
                            mRecordList[i].OnInit(mRecordList[i]);
                            ++size1;
                            // While the user drags, a pass stops after its third first-time
                            // `OnInit`. The remaining nodes keep their old positions, the height
                            // covers only the nodes handled so far, and the end-pinning below is
                            // skipped. A later call continues the work.
                            if (Scroll.IsDragging && size1 > 2) {
                                return;
                            }
                        }
                        mRecordList[i].Visible = true;
                        // This records the shift of the last visible node. It is used below to
                        // move the container by the same amount when the view is not at the end,
                        // so the visible text does not jump.
                        moveY = distance;
                    }
                    height += mGap + undo.Size2D.y;
                }
                // The height is written on every iteration, so an early return leaves a partial
                // but consistent height.
                Container.Size2D = new Vector2(Container.Size2D.x, height);
            }
            switch(mDirection) {
            case UIDynamicScrollPan_Direction.eAddToBottom:
                if (Container.Size2D.y > ScrollRect2D.height) { //margin
                    if (mAutoScroll) {
                        if (isTop) {
                            Container.Position2D = new Vector2(Container.Position2D.x, ScrollRect2D.height - Container.Size2D.y);
                        }
                        else {
                            Container.Position2D = new Vector2(Container.Position2D.x, Container.Position2D.y - moveY);
                        }
                    }
                }
                else if (Scroll.movementType == ScrollRect.MovementType.Unrestricted) {
                    Container.Position2D = new Vector2(Container.Position2D.x, 0);
                }
                break;
            }
        }
        // The horizontal pass only updates visibility and first-time `OnInit`. It never moves
        // nodes or resizes the container, and it has no limit while dragging.
        if (Scroll.horizontal) {
            int size = mRecordList.Count;
            for (int i = 0; i < size; ++i) {

                DisplayNode undo = mRecordList[i].node;
                if (mCountUnVisibleNode || undo.Visible) {
                    float undoPositionX = undo.Position2D.x + Container.Position2D.x;
                    if (undoPositionX + 2 * undo.Size2D.x + mGap < 0 || undoPositionX > ScrollRect2D.width) {
                        mRecordList[i].Visible = false;
                    }
                    else {
                        mRecordList[i].Visible = true;
                        if (!mRecordList[i].HasInitData) {
                            mRecordList[i].HasInitData = true;
                            mRecordList[i].OnInit(mRecordList[i]);
                        }
                    }
                }
            }
        }
    }
}
