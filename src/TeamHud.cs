/*
 * Drives the team panel of the HUD by observing the shared team data and keeping up to four member
 * slots (cvs_hero0 to cvs_hero3) and the surrounding no-team, placeholder and leave controls in
 * step with it. The constructor wires the four buttons, hides every slot and registers as
 * observer. Notify then sends status 0 to a full rebuild, 1 to a single member's refresh and 2 to
 * the surrounding controls only. Update copies each shown member's live HP from the battle client
 * into its slot gauge. Child lookups are cached by GetComponent until Clear with reLogin empties
 * the cache and detaches the observer.
 */
using System;
using System.Collections.Generic;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.UGUIEditor;
using CommonUI.Data;
using UnityEngine.UI;
using UnityEngine;

public class TeamHud : IObserverExt<TeamData>
{
    // 成员状态：附近
    private const int StatusNearby = 1;
    // 成员状态：下线
    private const int StatusOffline = 3;

    /// <summary>
    /// Layout styles handed to XmdsUISystem when building the blood strip and head icon images.
    /// </summary>
    private const UILayoutStyle BloodStripStyle = (UILayoutStyle)5;
    private const UILayoutStyle HeadIconStyle = (UILayoutStyle)9;

    private HZCanvas mRoot = null;
    /// <summary>
    /// The create and invite handlers open the same team menu with a different argument, and they
    /// add it to the menu manager only if creation returned a menu.
    /// </summary>
    private TouchClickHandle TouchClick_1 = delegate(UIComponent sender)
    {
        MenuBaseU menu = MenuMgrU.Instance.CreateUIByTag(UITAG.Key2Tag("GameUITeamMain"), 0, "createTeam");
        if (null != menu) { MenuMgrU.Instance.AddMenu(menu); }
    };
    private TouchClickHandle TouchClick_2 = delegate(UIComponent sender)
    {
        MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUITeamSearch"),0);
    };
    private TouchClickHandle TouchClick_3 = delegate(UIComponent sender)
    {
        MenuBaseU menu = MenuMgrU.Instance.CreateUIByTag(UITAG.Key2Tag("GameUITeamMain"), 0, "inviteMember");
        if (null != menu) { MenuMgrU.Instance.AddMenu(menu); }
    };
    private TouchClickHandle TouchClick_4 = delegate(UIComponent sender)
    {

        // Leaving asks first: the leave request is sent only from the dialog's callback, with text
        // taken from the TEAM text config.
        string confirmMess = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.TEAM, "leaveConfirm");
        GameAlertManager.Instance.AlertDialog.ShowAlertDialog(0, confirmMess, null, null, null, delegate(System.Object param)
        {
            DataMgr.Instance.TeamData.RequestLeaveTeam(null);
        }, null);
    };

    /// <summary>
    /// Cache of child nodes keyed as built in GetComponent; it holds misses as null too.
    /// </summary>
    protected Dictionary<string, DisplayNode> mParts = new Dictionary<string, DisplayNode>();
    public TeamHud(HZCanvas root)
    {
        mRoot = root;
        Init();        
    }
    private void Init()
    {      
        // Registration happens before the buttons are wired; later changes reach this panel only
        // through Notify.
        DataMgr.Instance.TeamData.AttachObserver(this);      
		
		// 创建组队按钮响应
		HZTextButton btn_chuangjian = mRoot.FindChildByEditName<HZTextButton>("btn_chuangjian");
        if (btn_chuangjian != null)
        {
            btn_chuangjian.TouchClick = TouchClick_1;
        }
		
		// 寻求组队
		HZTextButton btn_xunqiu = mRoot.FindChildByEditName<HZTextButton>("btn_xunqiu");
        if (btn_xunqiu != null)
        {
            btn_xunqiu.TouchClick = TouchClick_2;
        }
		
		// 邀请组队
		HZTextButton btn_yaoqing = mRoot.FindChildByEditName<HZTextButton>("btn_yaoqing");
        if (btn_yaoqing != null)
        {
            btn_yaoqing.TouchClick = TouchClick_3;
        }
		
		// 离队
		HZTextButton btn_leaveteam = mRoot.FindChildByEditName<HZTextButton>("bt_leaveteam");
        if (btn_leaveteam != null)
        {	
			btn_leaveteam.Visible = DataMgr.Instance.TeamData.HasTeam; 
            btn_leaveteam.TouchClick = TouchClick_4;		
        }

        // All slots start hidden and are filled on the first status 0 notification.
        for (int ii = 0; ii < 4; ++ii )
        {
            MenuBaseU.SetVisibleUENode(mRoot, "cvs_hero" + ii, false);            
        }       

        MenuBaseU.SetVisibleUENode(mRoot, "cvs_noteam", !DataMgr.Instance.TeamData.HasTeam);
        // At start the placeholder shows only for a team with zero members; RefreshShowInfo later
        // widens this to fewer than four.
        MenuBaseU.SetVisibleUENode(mRoot, "cvs_oneplayer", DataMgr.Instance.TeamData.HasTeam && DataMgr.Instance.TeamData.MemberCount == 0);
    }

    private void RefreshShowInfo()
    {
        MenuBaseU.SetVisibleUENode(mRoot, "cvs_noteam", !DataMgr.Instance.TeamData.HasTeam);
        MenuBaseU.SetVisibleUENode(mRoot, "bt_leaveteam", DataMgr.Instance.TeamData.HasTeam);

        HZCanvas oneplayer = GetComponent(mRoot,"cvs_oneplayer") as HZCanvas;
        // The placeholder moves to the first free slot's Y: with 2 members it takes cvs_hero2's
        // position. With 4 members it is hidden and not moved, so no cvs_hero4 is looked up.
        oneplayer.Visible = DataMgr.Instance.TeamData.HasTeam && DataMgr.Instance.TeamData.MemberCount < 4;
        if (DataMgr.Instance.TeamData.MemberCount < 4)
        {
            HZCanvas nextone = GetComponent(mRoot,"cvs_hero"+DataMgr.Instance.TeamData.MemberCount) as HZCanvas;
            oneplayer.Y = nextone.Y;
        }
    }

    private void OnTeamBaseUpdate()
    { 
        List<pomelo.area.TeamMember> members = DataMgr.Instance.TeamData.TeamList;
        // The loop runs to the larger of member count and root child count so slots past the
        // member list get hidden; indexes with no matching slot return null and are skipped.
        int listnum = Mathf.Max(members.Count, mRoot.NumChildren);
        for (int ii = 0; ii < listnum; ++ii)
        {
            HZCanvas cvs_hero = mRoot.FindChildByEditName<HZCanvas>("cvs_hero"+ii, true);
            if (null != cvs_hero)
            {
                if (ii < members.Count)
                {
                    pomelo.area.TeamMember info = members[ii];
                    RefreshOneMember(cvs_hero, info);
                }
                else
                {
                    cvs_hero.Visible = false;
                }
            }
        }
        //刷新相关控件;
        RefreshShowInfo();
    }

    private void OnTeamMemberUpdate(pomelo.area.TeamMember info)
    {
        for (int ii =0; ii < mRoot.NumChildren; ++ii)
        {
            HZCanvas cvs_hero = mRoot.FindChildByEditName<HZCanvas>("cvs_hero" + ii, true);
            // Only a visible slot whose UserData equals the member id matches, and the search
            // stops at the first match; if none matches, nothing changes.
            if (null != cvs_hero && cvs_hero.Visible && cvs_hero.UserData == info.id)
            {
                RefreshOneMember(cvs_hero, info);
                break;
            }        
        }

    }

    void RefreshOneMember(HZCanvas cvs, pomelo.area.TeamMember info)
    {
        // UserData holds the id used by OnTeamMemberUpdate and Update to find the member; Tag
        // holds the whole record for OpenFuncMenu and the nearby check in Update.
        cvs.UserData = info.id;
        cvs.Tag = info;
        cvs.Visible = true;

        HZGauge blood = GetComponent(cvs, "gg_blood") as HZGauge;          
        blood.Text = info.name;
        // The strip image is picked by the member's pro value, and the gauge is set full on a 0 to
        // 1 range until Update replaces the range with real HP.
        blood.StripLayout = XmdsUISystem.CreateLayoutFroXmlKey("#dynamic/dynamic_new/hudnew/hudnew.xml|hudnew|hppro_" + info.pro, BloodStripStyle, 12);
        blood.SetGaugeMinMax(0, 1);
        blood.Value = 1;
        blood.IsGray = info.status == StatusOffline;

        MenuBaseU.SetLabelText(cvs, "lb_lvnum", info.level.ToString());
        HZCanvas headicon = GetComponent(cvs, "cvs_headicon") as HZCanvas;
        UILayout headLayout = XmdsUISystem.CreateLayoutFromFile("static/hud/target/" + info.pro + ".png", HeadIconStyle, 8);
        if (null != headLayout) { headicon.Layout = headLayout; }
        headicon.IsGray = info.status == StatusOffline;

        HZTextButton btn = GetComponent(cvs, "btn_jiaohu") as HZTextButton;
        btn.Tag = info;
        // The closure captures this member, so the button opens the menu and targets that member's
        // unit; each refresh replaces the handler.
        btn.TouchClick = delegate(UIComponent sender)
            {
                OpenFuncMenu(sender);
                ChangeTarget(info.id);
            };

        MenuBaseU.SetVisibleUENode(cvs,"ib_captain", (info.isLeader == 0?false:true) );     // 队长显示
        MenuBaseU.SetVisibleUENode(cvs,"ib_offline", info.status == StatusOffline);     // 下线
        // Offline members swap the head icon for the offline mark.
        MenuBaseU.SetVisibleUENode(cvs,"cvs_headicon", info.status != StatusOffline);     // 头像
        MenuBaseU.SetVisibleUENode(cvs, "ib_headnear", info.status == StatusNearby);     // 附近
    }


    private void OpenFuncMenu(DisplayNode sender)
    {
        pomelo.area.TeamMember playerInfo = sender.Tag as pomelo.area.TeamMember;
        if (null != playerInfo)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            info.Add("id", playerInfo.id);
            info.Add("name", playerInfo.name);
            info.Add("pro", playerInfo.pro.ToString());
            info.Add("level", playerInfo.level.ToString());
            // A leader gets the leader button config for the interactive menu.
            string btncfg = DataMgr.Instance.TeamData.IsLeader()?"cfg_team_leader":"cfg_team";
            info.Add("type",btncfg );
            // The menu is not opened here; the member fields go out as a string dictionary on an
            // event.
            EventManager.Fire("Hud.Team.Event.ShowInteractive", new System.Object[] { info });

        }
    }
    private void ChangeTarget(string uuid)
    {
        // A member with no unit in the battle client is not targeted.
        CommonAI.ZoneClient.ZoneUnit playerInfo = GameSceneMgr.Instance.BattleRun.BattleClient.GetPlayerUnitByUUID(uuid);
        if (null != playerInfo)
        {
            GameSceneMgr.Instance.BattleRun.BattleClient.ChangeTarget(playerInfo.ObjectID, false);
        }
        
    }

    public void Notify(long status, TeamData subject, System.Object opt)
    {
        // Status 0 rebuilds all slots, 1 refreshes the member passed in opt, and 2 updates only
        // the surrounding controls; other values do nothing.
        if (status == 0)
        {
            OnTeamBaseUpdate();
        }
        else if (status == 1)
        {
            pomelo.area.TeamMember playerinfo = opt as pomelo.area.TeamMember;
            OnTeamMemberUpdate(playerinfo);
        }
        else if (status == 2)
        {
            RefreshShowInfo();
        }
        
    }

    public DisplayNode GetComponent(UIComponent root, string name)
    {
        if (root == null) return null;

        // Parent name, parent hash and child name together keep same-named children under
        // different slot canvases apart, for example each slot's gg_blood.
        string key = root.EditName + '.' + root.GetHashCode() + '.' + name;
        if (!mParts.ContainsKey(key))
        {
            // A failed search is stored as null, so later calls return null without searching
            // again until the cache is cleared.
            mParts[key] = root.FindChildByEditName<UIComponent>(name) as DisplayNode;
        }

        return mParts[key];
    }

    public void Update()
    {
        if(GameSceneMgr.Instance.BattleRun.BattleClient == null)
            return;

        
        // Only the first MemberCount slots are polled, bounded by the root's child count.
        for (int ii = 0; ii < Mathf.Min(DataMgr.Instance.TeamData.MemberCount, mRoot.NumChildren); ++ii)
        {
            HZCanvas cvs = GetComponent(mRoot, "cvs_hero" + ii) as HZCanvas;
            if (null != cvs)
            {
                // UserData is the member id set by RefreshOneMember; a slot never refreshed passes
                // a null id.
                string uuit = cvs.UserData as string;
                CommonAI.ZoneClient.ZoneUnit player = GameSceneMgr.Instance.BattleRun.BattleClient.GetPlayerUnitByUUID(uuit);
                if (null != player)
                {
                    HZGauge blood = GetComponent(cvs, "gg_blood") as HZGauge;
                    // Work happens only when the gauge differs from the unit's HP, so an unchanged
                    // HP costs one comparison.
                    if (((UEGauge)blood).Value != player.HP)
                    {
                        pomelo.area.TeamMember tMember = cvs.Tag as pomelo.area.TeamMember;
                        if (null != tMember)
                        {
                            // For nearby members the head icon grays when HP falls to 0 from a
                            // nonzero gauge and clears when HP returns from 0; the first poll
                            // compares against the placeholder value 1.
                            if (tMember.status == StatusNearby)
                            {
                                if (player.HP == 0 && blood.Value != 0)
                                {
                                    HZCanvas headicon = GetComponent(cvs, "cvs_headicon") as HZCanvas;
                                    headicon.IsGray = true;
                                }
                                else if (player.HP != 0 && blood.Value == 0)
                                {
                                    HZCanvas headicon = GetComponent(cvs, "cvs_headicon") as HZCanvas;
                                    headicon.IsGray = false;
                                }
                            }
                        }


                        // The range is reset to the unit's MaxHP on every change, replacing the 0
                        // to 1 range from RefreshOneMember.
                        blood.SetGaugeMinMax(0, player.MaxHP);
                        blood.Value = player.HP;
                    }
                }
            }
        }
    }

    public void Clear(bool reLogin)
    {
        // Only a relogin clears the cache and detaches the observer; otherwise Clear does nothing.
        if (reLogin)
        {
            mParts.Clear();               
            DataMgr.Instance.TeamData.DetachObserver(this);
        }
    }
}
