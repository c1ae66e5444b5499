/*
 * Tests the UI layer. A Lua script loads a layout from XML, sets text, runs a move action and a
 * position tween, and fills a circle pan and a chat pan; the C# side then advances frames and
 * checks positions, visibility and callbacks. The helpers build circle and chat pans in code and
 * attach them to the UI layer, where their layout is updated as frames run. Bad layout paths
 * return null and put a message into the alert layer's "tb_content" box, which AlertText reads.
 * Further tests cover docking after a drag, record caps, gauge and move actions, tween delay and
 * ping-pong, Rectangle2D edges and editor lookups.
 */
using System.Linq;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIAction;
using CommonUI.Gemo;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine.EventSystems;
using uTools;
using UnityEngine;
using Xunit;

public class UiTests
{
    /// <summary>
    /// On frame 2 Update scrolls the chat pan to its end and sets the circle container's Y to -200.
    /// The last two lines try a path without the "xml/" prefix and a load whose creator makes an
    /// HZLabel for every component.
    /// </summary>
    const string Entry = @"
        local function V2(x, y) return { x = x, y = y } end
        root = XmdsUISystem.CreateFromFile('xml/demo/demo.gui.xml')
        XmdsUISystem.Instance:UILayerAddChild(root)
        title = root:FindChildByEditName('lb_title', true)
        title.Text = 'Hello'
        cvs = root:FindChildByEditName('cvs_title', true)
        local move = MoveAction.New()
        move.TargetX = 100; move.TargetY = 200; move.Duration = 0.5
        cvs:AddAction(move)
        btn = root:FindChildByEditName('btn_ok', true)
        tween = uTools.uTweenPosition.Begin(btn.UnityObject, { x = 540, y = -600, z = 0 }, { x = 300, y = -150, z = 0 }, 0.5, 0)
        circle = CircleScrollPan.New('circle', nil)
        circle.Size2D = V2(300, 400); circle.CircleRadius = 100; circle.Gap = 10
        root:AddChild(circle)
        for i = 1, 8 do
            local n = CommonUnity3D.UGUI.DisplayNode.New('c' .. i); n.Size2D = V2(80, 50); circle:AddChild(n)
        end
        chat = UIChatDynamicScrollPan.New('chat')
        chat.Size2D = V2(300, 200); chat.Gap = 4
        root:AddChild(chat)
        inits = 0
        for i = 1, 10 do
            local row = ChatDisplayNode.New()
            local lb = CommonUnity3D.UGUI.DisplayNode.New('r' .. i); lb.Size2D = V2(300, 40)
            row:AddChild(lb)
            row.OnInit = function(sender) inits = inits + 1 end
            chat:AddChild(row)
        end
        frames = 0
        function Update(dt)
            frames = frames + 1
            if frames == 2 then chat:MoveContainerV(); circle.Container.Y = -200 end
        end
        missing = XmdsUISystem.CreateFromFile('demo/demo.gui.xml')
        labels = XmdsUISystem.Instance.Editor:CreateFromFile('xml/demo/demo.gui.xml', function(meta) return HZLabel.New() end)
    ";

    [Fact]
    public void LuaLoadsLayoutSetsTextRunsActionsAndScrollsPans()
    {
        Client c = Boot.RunLua(Entry, 3);
        var root = (HZRoot)c.Global("root");
        // UILayerAddChild puts the root under the node named "UILayer".
        Assert.Equal("UILayer", root.Parent.Name);
        var cvs = (DisplayNode)c.Global("cvs");
        Assert.Equal("Hello", ((HZLabel)c.Global("title")).Text);
        // An X between 41 and 99 shows the 0.5 s move towards 100 under way but not done.
        Assert.InRange(cvs.X, 41f, 99f);
        Assert.Null(c.Global("missing"));
        // The path without "xml/" gives null and this alert text.
        Assert.Equal("xml path error: demo/demo.gui.xml", AlertText());
        Assert.IsType<HZLabel>(c.Global("labels"));          // the script's creator makes each component

        // Thirty more frames finish both the 0.5 s move and the 0.5 s tween. The move action
        // removes itself when it ends.
        EngineLoop.Run(30);
        Assert.Equal(new Vector2(100, 200), cvs.Position2D);
        Assert.False(cvs.HasAction(MoveAction.ACTIONTYPE));
        var btn = (DisplayNode)c.Global("btn");
        // The tween's y of -150 reads as 150 in Position2D, which counts y the other way.
        Assert.Equal(new Vector2(300, 150), btn.Position2D);

        var chat = (UIChatDynamicScrollPan)c.Global("chat");
        // Ten 40-high rows, each with a 4 gap before it, take 10 × 44 = 440. Scrolling to the end
        // in the 200-high view gives -(440 - 200) = -240.
        Assert.Equal(440f, chat.Container.Height);
        Assert.Equal(-240f, chat.Container.Y);
        // Row i sits at 4 + 44 × i: 4, 48, 356 and 400.
        Assert.Equal(new[] { 4f, 48f, 356f, 400f }, new[] { 0, 1, 8, 9 }.Select(i => chat.GetRecordList()[i].node.Y));
        // Every row came into view at some point, first five and then the rest after the scroll,
        // so each OnInit ran.
        Assert.Equal(10.0, c.Global("inits"));

        var circle = (CircleScrollPan)c.Global("circle");
        // Eight 50-high entries with 10 gaps give 8 × 60 = 480.
        Assert.Equal(480f, circle.Container.Height);
        Assert.Equal(-200f, circle.Container.Y);
        // The 400-high pan counts as half a turn, so the 200 scroll turns the circle 200 / 400 ×
        // 180 = 90 degrees.
        Assert.Equal(90f, circle.CircleContainer.Transform.localRotation.eulerAngles.z, 2);
        var first = circle.GetRecordList()[0];
        // The first entry is scrolled out of view and hidden, while the last one is still shown.
        Assert.False(first.node.Visible);
        Assert.True(circle.GetRecordList()[7].node.Visible);
        Assert.Equal(270f, circle.GetRecordList()[7].node.Transform.localRotation.eulerAngles.z, 2);
    }

    static string AlertText() => ((HZTextBox)XmdsUISystem.FindChildByName(XmdsUISystem.Instance.GetUIAlertLayer(), "tb_content")).Text;

    static DisplayNode Node(float w, float h) => new DisplayNode("n") { Size2D = new Vector2(w, h) };

    /// <summary>
    /// Each 80 × 50 entry plus the gap of 10 takes a 60-high step. cache caps how many records the
    /// pan keeps.
    /// </summary>
    static CircleScrollPan Circle(int items, int cache = 30)
    {
        var pan = new CircleScrollPan("circle", null) { Size2D = new Vector2(300, 400), Gap = 10, CircleRadius = 100, CacheRecordNum = cache };
        for (int i = 0; i < items; i++) pan.AddChild(Node(80, 50));
        XmdsUISystem.Instance.UILayerAddChild(pan);
        return pan;
    }

    /// <summary>
    /// With 20 entries the container is 20 × 60 = 1200 high, and docking rounds to whole 60 steps.
    /// For example, -100 is 1.67 steps and goes to 2 (-120), and -70 is 1.17 steps and goes to 1
    /// (-60). The end of the scroll is -(1200 - 400) = -800, one step short of which is -740.
    /// </summary>
    [Theory]
    [InlineData(-100f, -120f)]  // past half a step: on to the next entry
    [InlineData(-70f, -60f)]    // within half a step: back to the entry
    [InlineData(30f, 0f)]       // above the top: the first entry
    [InlineData(-830f, -740f)]  // past the end: one step short of the end
    public void CircleScrollPanDocksOnAnEntryAfterADrag(float dragY, float dockY)
    {
        Boot.RunLua("");
        CircleScrollPan pan = Circle(20);
        pan.AutoAddjust = true;
        EngineLoop.Run(1);
        Assert.Equal(1200f, pan.Container.Height);
        pan.Container.Y = dragY;
        // Ends the drag as the scroll rect would. Docking is animated: after two frames it is
        // still on its way, and after thirty it has arrived.
        pan.Scroll.OnEndDrag(new PointerEventData(null));
        EngineLoop.Run(2);
        Assert.NotEqual(dockY, pan.Container.Y);
        EngineLoop.Run(30);
        Assert.Equal(dockY, pan.Container.Y);
    }

    [Fact]
    public void CircleScrollPanPlacesEntriesOnTheCircleAndKeepsTheNewest()
    {
        Boot.RunLua("");
        CircleScrollPan pan = Circle(2, 2);
        DisplayNode newest = Node(80, 50);
        pan.AddChild(newest);
        // With a cap of 2, adding a third entry drops the oldest and keeps the newest as the last
        // record.
        Assert.Equal(2, pan.GetRecordList().Count);
        Assert.Same(newest, pan.GetRecordList()[1].node);
        Assert.Equal(new Vector2(220, 100), pan.CircleContainer.Position2D);
        var angle = 120 * Mathf.PI / 400;   // two entries of 60 before it: 120 of a 400 half-turn
        Assert.Equal(100 * Mathf.Sin(angle), newest.X, 3);
        Assert.Equal(100 * Mathf.Cos(angle), newest.Y, 3);
        // Removing a node that was never added returns false. Removing the newest one returns true
        // and leaves one record.
        Assert.False(pan.RemoveScrollPanChild(Node(1, 1), true));
        Assert.True(pan.RemoveScrollPanChild(newest, true));
        Assert.Single(pan.GetRecordList());
    }

    /// <summary>
    /// The pan scrolls only vertically and is attached to the UI layer, so it lays out and shows
    /// its rows as frames run.
    /// </summary>
    static UIChatDynamicScrollPan Chat(int rows, System.Action<DisplayNode> onInit)
    {
        var chat = new UIChatDynamicScrollPan("chat") { Size2D = new Vector2(300, 200), Gap = 4 };
        chat.Scroll.horizontal = false;
        XmdsUISystem.Instance.UILayerAddChild(chat);
        for (int i = 0; i < rows; i++) AddRow(chat, onInit);
        return chat;
    }

    static ChatDisplayNode AddRow(UIChatDynamicScrollPan chat, System.Action<DisplayNode> onInit)
    {
        var row = new ChatDisplayNode();
        row.AddChild(Node(300, 40));
        // Each row reports its initialisation to the given callback, which lets the tests count
        // and match the rows.
        row.OnInit = s => onInit(s);
        chat.AddChild(row);
        return row;
    }

    [Fact]
    public void ChatPanShowsRowsInViewInitialisesEachOnceAndFollowsTheNewest()
    {
        Boot.RunLua("");
        var inits = new System.Collections.Generic.List<DisplayNode>();
        UIChatDynamicScrollPan chat = Chat(10, inits.Add);
        EngineLoop.Run(1);
        // The 200-high view at Y 0 shows the rows at 4, 48, 92, 136 and 180; the sixth row at 224
        // is below it, so only five rows are initialised.
        Assert.Equal("1111100000", string.Concat(chat.GetRecordList().Select(r => r.Visible ? 1 : 0)));
        Assert.Equal(5, inits.Count);

        chat.MoveContainerV();
        EngineLoop.Run(1);
        Assert.Equal(-240f, chat.Container.Y);
        Assert.Equal("0000111111", string.Concat(chat.GetRecordList().Select(r => r.Visible ? 1 : 0)));
        // Ten calls for ten distinct rows means each row was initialised exactly once, even after
        // it scrolled back out of view.
        Assert.Equal(10, inits.Distinct().Count());
        Assert.Equal(10, inits.Count);

        var records = chat.GetRecordList();
        records[9].node.Height = 100;       // at the end, a row grows: the view follows the end
        EngineLoop.Run(1);
        // Row 9 grows from 40 to 100, so the content is 500 high. Because the view was at the end,
        // it follows the end: -(500 - 200) = -300.
        Assert.Equal(-300f, chat.Container.Y);
        chat.Container.Y = -100;            // scrolled back, a row above grows: the rows in view keep their place
        EngineLoop.Run(1);
        records[2].node.Height = 60;
        EngineLoop.Run(1);
        Assert.Equal(-120f, chat.Container.Y);
        // Row 2 grows by 20, and Y moves from -100 to -120 to make up for it. Row 6 now sits at 4
        // + 6 × 44 + 20 = 288, and 288 - 120 = 168 is its place in view, unchanged.
        Assert.Equal(168f, records[6].node.Y + chat.Container.Y);
    }

    [Fact]
    public void ChatPanDropsTheOldestEndWhenFull()
    {
        Boot.RunLua("");
        UIChatDynamicScrollPan chat = Chat(0, s => { });
        chat.CacheRecordNum = 3;
        var rows = Enumerable.Range(0, 4).Select(i => AddRow(chat, s => { })).ToList();
        // With a cap of 3 the fourth row pushes out the first one, which is disposed.
        Assert.Equal(rows.Skip(1), chat.GetRecordList());
        Assert.True(rows[0].IsDispose);

        chat.SetDirection(UIChatDynamicScrollPan.UIDynamicScrollPan_Direction.eAddToTop);
        ChatDisplayNode top = AddRow(chat, s => { });
        // When rows are added at the top, the full pan drops the row at the other end instead, and
        // every row is laid out again from 4 in steps of 44.
        Assert.Equal(new[] { top, rows[1], rows[2] }, chat.GetRecordList());
        Assert.True(rows[3].IsDispose);
        Assert.Equal(new[] { 4f, 48f, 92f }, chat.GetRecordList().Select(r => r.node.Y));

        // Null and unknown nodes return false. A row is removed through its record's node.
        Assert.False(chat.RemoveScrollPanChild(null, true));
        Assert.False(chat.RemoveScrollPanChild(Node(1, 1), true));
        Assert.True(chat.RemoveScrollPanChild(top.node, true));
        Assert.Equal(2, chat.GetRecordListCount());
    }

    [Fact]
    public void ActionsRunOverFramesAndTellHowTheyEnded()
    {
        Boot.RunLua("");
        var root = XmdsUISystem.CreateFromFile("xml/demo/demo.gui.xml");
        XmdsUISystem.Instance.UILayerAddChild(root);
        var gauge = (HZGauge)root.FindChildByEditName("gg_exp", true);
        int ended = 0;
        // Cycles 1 with a minimum of 30 drives the gauge up past 100 and round to end on 30. The
        // finish callback runs once, and the action is then removed.
        var turn = new GaugeAction { TargetMaxValue = 100, Cycles = 1, TargetMinValue = 30, Duration = 0.5f };
        turn.ActionFinishCallBack = u => ended++;
        gauge.AddAction(turn);
        var seen = new System.Collections.Generic.List<double>();
        for (int i = 0; i < 20; i++) { EngineLoop.Run(1); seen.Add(gauge.Value); }
        Assert.Contains(seen, v => v > 90);             // 25 runs up past the top, wraps, and ends on 30
        Assert.Equal(30, gauge.Value);
        Assert.Equal(1, ended);
        Assert.False(gauge.HasAction(turn));

        gauge.AddAction(new GaugeAction { TargetMaxValue = 0, Duration = 1 });   // no top: ends at once
        EngineLoop.Run(1);
        Assert.False(gauge.HasAction(GaugeAction.ACTIONTYPE));

        var cvs = root.FindChildByEditName("cvs_title", true);
        var move = new MoveAction { TargetX = 340, TargetY = 20, Duration = 1 };
        move.ActionFinishCallBack = u => ended++;
        cvs.AddAction(move);
        EngineLoop.Run(15);
        // Removing the move halfway stops it where it is and does not run its finish callback, so
        // ended stays 1.
        cvs.RemoveAction(move);
        EngineLoop.Run(15);
        Assert.InRange(cvs.X, 150f, 250f);
        Assert.Equal(1, ended);
    }

    [Fact]
    public void TweenWaitsItsDelayThenPlaysOnceOrPingPongs()
    {
        Boot.RunLua("");
        var go = new GameObject("t", typeof(RectTransform));
        uTweenPosition tween = uTweenPosition.Begin(go, new Vector3(30, 0, 0), new Vector3(90, 0, 0), 0.5f, 0.2f);
        var rt = go.GetComponent<RectTransform>();
        EngineLoop.Run(5);
        // The 0.2 s delay outlasts five frames, so the position stays at the start value.
        Assert.Equal(30f, rt.anchoredPosition.x);   // at from through the delay
        EngineLoop.Run(25);
        Assert.Equal(90f, rt.anchoredPosition.x);
        // A tween that plays once disables itself at the end.
        Assert.False(tween.enabled);

        // Playing backwards runs from the end value to the start value, and waits out the delay
        // again first.
        tween.Play(false);                  // back from the end, after the delay again
        EngineLoop.Run(5);
        Assert.Equal(90f, rt.anchoredPosition.x);
        EngineLoop.Run(25);
        Assert.Equal(30f, rt.anchoredPosition.x);

        tween = uTweenPosition.Begin(go, Vector3.zero, new Vector3(90, 0, 0), 0.5f, 0f);
        // In ping-pong the tween stays enabled and turns back at the end instead of stopping.
        tween.loopStyle = uTweener.LoopStyle.PingPong;
        EngineLoop.Run(25);
        Assert.True(tween.enabled);
        Assert.InRange(rt.anchoredPosition.x, 29f, 37f);   // 15 frames up, the rest on its way back
    }

    [Fact]
    public void RectangleEdgesFollowTheirRules()
    {
        var r = new Rectangle2D(0, 0, 10, 10);
        Assert.True(r.contains(5, 5, 5, 5));                 // closed: a shared right edge is inside
        Assert.True(r.inside(0, 0));
        Assert.False(r.inside(10, 5));                       // half-open: the right edge is outside
        // Rectangles that only touch an edge do not intersect, and neither does one of zero width.
        Assert.False(r.floatersects(new Rectangle2D(10, 0, 5, 5)));
        Assert.True(r.floatersects(new Rectangle2D(9, 9, 5, 5)));
        Assert.False(r.floatersects(new Rectangle2D(2, 2, 0, 5)));
        // Disjoint rectangles give an empty intersection. The overlap of (9,9,5,5) is the 1 × 1
        // corner.
        Assert.True(r.floatersection(new Rectangle2D(20, 0, 5, 5)).isEmpty());
        Assert.Equal(new Rectangle2D(9, 9, 1, 1), r.floatersection(new Rectangle2D(9, 9, 5, 5)));
        // The union is the bounding box of both rectangles, here from x 0 to 25 and y 0 to 10.
        Assert.Equal(new Rectangle2D(0, 0, 25, 10), r.union(new Rectangle2D(20, 5, 5, 5)));
        // None of the calls above changed r.
        Assert.Equal(new Rectangle2D(0, 0, 10, 10), r);
    }

    [Fact]
    public void EditorFindsNodesByEditNameAndRejectsBadPaths()
    {
        Boot.RunLua("");
        HZUIEditor editor = XmdsUISystem.Instance.Editor;
        var meta = editor.GetMeta("xml/demo/demo.gui.xml");
        // The lookup searches the meta tree by edit name and returns null when no node has that
        // name. GetMetaKey gives back the path the meta was loaded under.
        Assert.Equal("lb_title", editor.FindChildMetaByEditName(meta, "lb_title").EditorName);
        Assert.Null(editor.FindChildMetaByEditName(meta, "nothing"));
        Assert.Equal("xml/demo/demo.gui.xml", editor.GetMetaKey(meta));
        // Passing an edit name builds only that subtree, with its children; an unknown name gives
        // null.
        var item = XmdsUISystem.CreateFromFile("xml/demo/demo.gui.xml", "cvs_item");
        Assert.Equal("cvs_item", item.EditName);
        Assert.NotNull(item.FindChildByEditName("lb_item", true));
        Assert.Null(XmdsUISystem.CreateFromFile("xml/demo/demo.gui.xml", "nothing"));

        // A path with a leading "res/" is rejected, and the alert names the path without that
        // prefix, in colour markup.
        Assert.Null(XmdsUISystem.CreateFromFile("res/xml/demo/demo.gui.xml"));
        Assert.Contains("to <f color='ff00ff00'>xml/demo/demo.gui.xml</f>", AlertText());
    }
}
