/*
 * Checks the menu stack, the cache of closed menus, alert dialogs, floating notices, countdown and
 * scene tips, and the delete-role and loading pages, driven from Lua chunks and from C#. Each test
 * starts through Run, which drops the menu and alert singletons so they rebuild on the new boot's
 * layers. Clicks go through Click, and results are read from the alert layer by Part, Notices and
 * CDBox.
 */
using System.Linq;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine.EventSystems;
using Xunit;

public class MenuTests
{
    // The managers are singletons whose nodes hang on the UI layers of the boot; a new boot makes
    // new layers, so each test starts with fresh managers.
    static Client Run(string chunk, int frames = 1)
    {
        Boot.ForgetInstances(typeof(MenuMgrU), typeof(GameAlertManager));
        return Boot.RunLua(chunk, frames);
    }

    /// <summary>
    /// Calls the node binding's click handler directly, so a node without a DisplayNodeBinding
    /// throws.
    /// </summary>
    static void Click(DisplayNode node) =>
        node.UnityObject.GetComponent<DisplayNodeBinding>().OnPointerClick(new PointerEventData(null));

    static DisplayNode AlertLayer => XmdsUISystem.Instance.GetUIAlertLayer();

    /// <summary>
    /// Single throws unless exactly one open dialog has the key, so a closed dialog cannot be
    /// looked up this way.
    /// </summary>
    static DisplayNode Part(string dialogKey, string name) =>
        AlertLayer.AllChildren.OfType<AlertDialogUIBase>().Single(d => d.Key == dialogKey).mRoot.FindChildByEditName(name, true);

    // The floating notices on screen, oldest first.
    static string[] Notices() => AlertLayer.AllChildren.OfType<HZRichTextPan>().Where(p => p.Visible)
        .Select(p => p.RichTextLayer.ToPlainText()).ToArray();

    /// <summary>
    /// Exactly one root on the alert layer may hold a tb_tips box; none or several throws.
    /// </summary>
    static HZTextBox CDBox() => AlertLayer.AllChildren.OfType<HZRoot>().Select(r => r.FindChildByEditName<HZTextBox>("tb_tips", true))
        .Single(t => t != null);

    static string CDText() => CDBox().Text;

    [Fact]
    public void ScriptStacksMenusAnswersDialogsAndShowsTips()
    {
        // The floating tip is shown before any menu exists. The second menu's enter hook counts
        // entries, and both dialogs and the countdown open in the same chunk.
        Client client = Run(@"
            GameAlertManager.Instance:ShowFloatingTips('hello')   -- first thing, before any layout
            local mgr = MenuMgrU.Instance
            local first = LuaMenuU.Create('xml/demo/demo.gui.xml', 101)
            mgr:AddMenu(first)
            local second = LuaMenuU.Create(202)
            entered = 0
            second:SubscribOnEnter(function() entered = entered + 1 end)
            mgr:AddMenu(second)
            topBefore = mgr:GetTopMenu().Tag
            second:Close()
            topAfter = mgr:GetTopMenu().Tag
            firstRunning = mgr:FindMenuByTag(101).IsRunning
            local alert = GameAlertManager.Instance
            okKey = alert.AlertDialog:ShowAlertDialog(1, 'Sure?', 'Yes', 'Title', 'p1', function(p) answered = p end)
            timeKey = alert.AlertDialog:ShowAlertDialogTime(1, 'closing in {0}', 0.5, 'No', 'T', 'p2', function(p) timedOut = p end, nil)
            alert:ShowCDTips('leave in {0}', 3)
        ");
        // Tags come back as Lua numbers, hence doubles. Closing the second menu puts the first
        // back on top.
        Assert.Equal(202.0, client.Global("topBefore"));
        Assert.Equal(101.0, client.Global("topAfter"));
        Assert.Equal(true, client.Global("firstRunning"));
        Assert.Equal(1.0, client.Global("entered"));
        AlertDialog dialogs = GameAlertManager.Instance.AlertDialog;
        string okKey = (string)client.Global("okKey"), timeKey = (string)client.Global("timeKey");
        Assert.True(dialogs.IsDialogExist(okKey) && dialogs.IsDialogExist(timeKey));
        // Clicking OK calls the callback with the dialog's param and closes the dialog.
        Click(Part(okKey, "btn_ok"));
        Assert.Equal("p1", client.Global("answered"));
        Assert.False(dialogs.IsDialogExist(okKey));
        Assert.Equal(new[] { "hello" }, Notices());
        Assert.Equal("leave in 2", CDText()); // 3 s less the frame since, truncated
        // By twenty frames the 0.5 s dialog has timed out and passed its param 'p2' to its
        // callback.
        UnityEngine.EngineLoop.Run(20);
        Assert.False(dialogs.IsDialogExist(timeKey));
        Assert.Equal("p2", client.Global("timedOut"));

        ActivationMenu activation = ActivationMenu.Create("acc", "receive-page");
        MenuMgrU.Instance.AddMenu(activation);
        Click(activation.GetComponent("btn_yes"));
        UnityEngine.EngineLoop.Run(12); // the notice waits until "hello" has risen
        Assert.Contains("The account is not activated", Notices());
        // The refusal only adds a notice: the activation menu stays on top.
        Assert.Same(activation, MenuMgrU.Instance.GetTopMenu());
    }
    [Fact]
    public void CoveringMenuHidesTheOnesBelowUntilItClosesAndObserversHearEachChange()
    {
        // b covers a, which hides a until b and c close. c shares b's tag, so the observer on tag
        // 12 hears two enters and two exits.
        Client client = Run(@"
            local mgr = MenuMgrU.Instance
            lists, events = {}, {}
            mgr.OnMenuListChange = function(...) lists[#lists + 1] = select('#', ...) end
            mgr:AttachLuaObserver(12, 1, {
                OnMenuEnter = function(tag) events[#events + 1] = 'enter' .. tag end,
                OnMenuExit = function(tag) events[#events + 1] = 'exit' .. tag end })
            a = LuaMenuU.Create(11); mgr:AddMenu(a)
            b = LuaMenuU.Create(12); mgr:AddMenu(b, 1)
            c = LuaMenuU.Create(12); c.ExtParam = 'c'; mgr:AddMenu(c)
            aHidden, cShown = not a.Visible, c.Visible
            lifes = a.LifeIndex .. b.LifeIndex .. c.LifeIndex
            newest = mgr:FindMenuByTag(12).ExtParam
            mgr:CloseMenuGtLifeIndex(0)
            aBack, top, bLife = a.Visible, mgr:GetTopMenu().Tag, b.LifeIndex
            events = table.concat(events, ' ')
        ", 2);
        Assert.Equal(true, client.Global("aHidden"));
        Assert.Equal(true, client.Global("cShown"));
        // Life indexes follow the order of opening: a 0, b 1, c 2.
        Assert.Equal("012", client.Global("lifes"));
        // With two tag-12 menus open, FindMenuByTag returns the later one.
        Assert.Equal("c", client.Global("newest"));
        // CloseMenuGtLifeIndex(0) closes b and c, whose indexes exceed 0, and a closed menu's
        // index becomes -1.
        Assert.Equal(true, client.Global("aBack"));
        Assert.Equal(11.0, client.Global("top"));
        Assert.Equal(-1.0, client.Global("bLife"));
        Assert.Equal("enter12 enter12 exit12 exit12", client.Global("events"));
        // The opens and closes of one frame give one call, with the menus then open.
        Assert.Equal(1.0, client.Global("#lists"));
        Assert.Equal(1.0, client.Global("lists[1]"));
    }

    [Fact]
    public void ClosedTaggedMenusAreCachedLastInFirstOutAndTheLeastValuedTagIsEvicted()
    {
        // UICacheInit gives tag 31 the value -1 and tag 200 the value 5. Tags 31 and 0 are
        // destroyed instead of cached. The two tag-30 menus come back newest first, each get
        // removing one, and then nil. With the cache emptied, tags 100 to 129 fill it, so tag 300
        // is destroyed itself. Tag 200, valued 5, gets in by evicting one cached menu.
        Client client = Run(@"
            local mgr = MenuMgrU.Instance
            mgr:UICacheInit({ [31] = -1, [200] = 5 })
            destroyed = {}
            local function close(tag, ext)
                local m = LuaMenuU.Create(tag)
                m.ExtParam = ext
                m:SubscribOnDestory(function() destroyed[#destroyed + 1] = tag end)
                mgr:AddMenu(m)
                m:Close()
                return m
            end
            local first = close(30, 'first'); close(30, 'second'); close(31); close(0)
            refused = table.concat(destroyed, ',')
            firstKept = not first.IsDestroy
            pops = mgr:GetCacheUIByTag(30).ExtParam .. mgr:GetCacheUIByTag(30).ExtParam .. tostring(mgr:GetCacheUIByTag(30))
            destroyed = {}
            for tag = 100, 129 do close(tag) end
            close(300)
            full = table.concat(destroyed, ',')
            destroyed = {}
            close(200, 'valued')
            evicted = #destroyed
            valued = mgr:GetCacheUIByTag(200).ExtParam
        ");
        Assert.Equal("31,0", client.Global("refused"));
        Assert.Equal(true, client.Global("firstKept"));
        Assert.Equal("secondfirstnil", client.Global("pops"));
        Assert.Equal("300", client.Global("full"));
        Assert.Equal(1.0, client.Global("evicted"));
        Assert.Equal("valued", client.Global("valued"));
    }

    [Fact]
    public void DialogButtonsFollowTheTypeAndATimedDialogCountsDownToItsOwnAction()
    {
        // Type 0 shows only OK, while type 1 adds a cancel button with the given text. The timed
        // dialog gets OK, cancel and a third callback for running out.
        Client client = Run(@"
            local d = GameAlertManager.Instance.AlertDialog
            oneKey = d:ShowAlertDialog(0, 'Info', nil, 'x', nil)
            twoKey = d:ShowAlertDialog(1, 'Q', 'Yes', 'No', 'T', 'p', function(p) r = 'ok' end, function(p) r = 'cancel:' .. p end)
            timeKey = d:ShowAlertDialogTime(1, '{0} s', 1.2, 'Go', 'No', 'T', 'q',
                function(p) r2 = 'ok' end, function(p) r2 = 'cancel' end, function(p) r2 = 'over:' .. p end)
        ");
        AlertDialog dialogs = GameAlertManager.Instance.AlertDialog;
        string oneKey = (string)client.Global("oneKey"), twoKey = (string)client.Global("twoKey"), timeKey = (string)client.Global("timeKey");
        Assert.False(Part(oneKey, "btn_cancel").Visible);
        Assert.True(Part(twoKey, "btn_cancel").Visible);
        Assert.Equal("No", ((HZTextButton)Part(twoKey, "btn_cancel")).Text);
        Click(Part(twoKey, "btn_cancel"));
        Assert.Equal("cancel:p", client.Global("r"));
        Assert.False(dialogs.IsDialogExist(twoKey));
        HZTextBox content = (HZTextBox)Part(timeKey, "tb_content");
        // 1.2 s shows as 1, the seconds truncated.
        Assert.Equal("1 s", content.Text);
        UnityEngine.EngineLoop.Run(7);
        Assert.Equal("0 s", content.Text);
        Assert.True(dialogs.IsDialogExist(timeKey));
        // Running out calls the third callback with 'q', not the OK or cancel one.
        UnityEngine.EngineLoop.Run(30);
        Assert.False(dialogs.IsDialogExist(timeKey));
        Assert.Equal("over:q", client.Global("r2"));
        // CloseAllAlertUI also removes the untimed dialog that was never answered.
        GameAlertManager.Instance.CloseAllAlertUI();
        Assert.False(dialogs.IsDialogExist(oneKey));
    }

    [Fact]
    public void NoticesQueueAtMostThreeAndStartInTurnWhileCountdownAndBannerRunOut()
    {
        Run("");
        GameAlertManager alert = GameAlertManager.Instance;
        // Of five notices, n1 and n2 are dropped, and the newest three are shown in turn.
        for (int i = 1; i <= 5; i++) alert.ShowNotify("n" + i);
        alert.ShowCDTips("in {0}", 2);
        // The second scene tip replaces the first, so the banner reads Field.
        alert.ShowSceneTip("Town", "safe", 0);
        alert.ShowSceneTip("Field", "pk", 0);
        alert.ShowHornTip("Bob", "hi");
        UnityEngine.EngineLoop.Run(1);
        UIComponent horn = AlertLayer.AllChildren.OfType<UIComponent>().Single(n => n.FindChildByEditName("csv_laba", true) != null);
        Assert.True(horn.Visible);
        Assert.Equal("hi", horn.FindChildByEditName("csv_laba", true).AllChildren.OfType<HZRichTextPan>().Single().RichTextLayer.ToPlainText());
        Assert.Equal(new[] { "n3" }, Notices());
        // 2 s less one frame, truncated, shows 1.
        Assert.Equal("in 1", CDText());
        HZRoot banner = AlertLayer.AllChildren.OfType<EnterSceneTips>().Single().AllChildren.OfType<HZRoot>().Single();
        Assert.Equal("Field", banner.FindChildByEditName<HZLabel>("lb_scenename", true).Text);
        UnityEngine.EngineLoop.Run(11);
        // n4 joins below n3 after eleven more frames.
        Assert.Equal(new[] { "n3", "n4" }, Notices());
        UnityEngine.EngineLoop.Run(50);
        Assert.False(CDBox().Parent.Visible);
        UnityEngine.EngineLoop.Run(60);
        Assert.False(AlertLayer.AllChildren.OfType<EnterSceneTips>().Single().Visible);
        UnityEngine.EngineLoop.Run(60); // the marquee crosses its 500 px strip at 100 px a second
        Assert.False(horn.Visible);
    }
    [Fact]
    public void DeleteRoleAsksForTheRoleFieldsWordBeforeItsTimedConfirmation()
    {
        // An empty name and a lowercase word each give a notice and keep the menu open. The exact
        // DELETE closes the menu and opens the timed confirmation.
        Run("");
        DeleteRoleMenu menu = DeleteRoleMenu.Create("role1");
        MenuMgrU.Instance.AddMenu(menu, 1);
        HZTextInput name = (HZTextInput)menu.GetComponent("ti_name");
        Click(menu.GetComponent("bt_yes"));
        name.Input.Text = "delete";
        Click(menu.GetComponent("bt_yes"));
        UnityEngine.EngineLoop.Run(12);
        Assert.Equal(new[] { "Type DELETE to confirm", "The text does not match" }, Notices());
        Assert.Same(menu, MenuMgrU.Instance.GetTopMenu());
        name.Input.Text = "DELETE";
        Click(menu.GetComponent("bt_yes"));
        // The menu closes before the confirmation appears, so no menu is left on top.
        Assert.Null(MenuMgrU.Instance.GetTopMenu());
        AlertDialogUIBase timed = AlertLayer.AllChildren.OfType<AlertDialogUIBase>().Single();
        Assert.Equal("A deleted role cannot be restored", ((HZTextBox)timed.mRoot.FindChildByEditName("tb_content", true)).Text);
        Assert.Equal("Cancel", ((HZTextButton)timed.mRoot.FindChildByEditName("btn_cancel", true)).Text);
    }
    [Fact]
    public void LoadingPageShowsTheRoundedPercentAndATip()
    {
        // 0.456 rounds to 46%, and GetPercent returns the rounded 0.46, compared to three
        // decimals.
        Run("");
        LoadingUI loading = new LoadingUI();
        loading.Reset();
        loading.SetPercent(0.456f);
        HZGauge gauge = loading.FindChildByEditName<HZGauge>("gauge", true);
        Assert.Equal("46%", gauge.Text);
        Assert.Equal(0.46f, loading.GetPercent(), 3);
        string tips = System.IO.File.ReadAllText(System.IO.Path.Combine(Boot.Root, "GameEditors", "StreamingAssets", "tips.txt"));
        // The tip label's text must be found within tips.txt.
        Assert.Contains(loading.FindChildByEditName<HZLabel>("lb_tips", true).Text, tips);
    }
}
