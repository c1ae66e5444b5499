/*
 * Sets up the UI driver once, wiring image path redirection, a default-image callback, the UI
 * resource and rich-text image roots, and the sound manager, then flags initialization as done.
 */
using UnityEngine;
using CommonUI_Unity3D.Impl;
public class XMUISystem : XMMonoBehaviour 
{
    public static bool InitFinish = false;
    UnityDriver driver;
    protected override void XMStart()
    {
        base.XMStart();

    }

    // 初始化UI驱动器
    public void InitDriver()
    {
        // Setup runs only while no driver is held, but InitFinish is set to true on every call.
        if (driver == null)
        {
		    UnityDriver.SetDirver();
		    driver = UnityDriver.UnityInstance;
		    driver.RedirectImage = new UnityDriver.RedirectImagePath(Assets.Scripts.Setting.ProjectSetting.RedirectImage);
            driver.OnGetDefaultImg = new UnityDriver.GetDefaultImg(Assets.Scripts.Setting.ProjectSetting.OnGetDefaultDamage);
		    UnityDriver.SetTestDataPath(Assets.Scripts.Setting.ProjectSetting.GetUIResPath());
            CommonUI.Display.Text.RichTextLayer.DefaultImageRoot = Assets.Scripts.Setting.ProjectSetting.GetRootPath();
			XmdsSoundManager.Init();
        }
        InitFinish = true;
    }
    public void Update()
    {
    }

}
