/*
 * Drives the loading screen. It shows a background group with a randomly chosen image, a progress
 * bar with its percent text, version and status text, random tips, and a wave effect. When the
 * wave group is active, the per-frame Update fades its image out. The image is hidden once its
 * animation stops. XMStart keeps the scene's original background sprite so RandomBg can fall back
 * to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLoadScene : XMMonoBehaviour
{
    public GameObject bgGroup;
    public GameObject infoNode;
    public Slider ProgressObject;    //当前下载进度
    public Text CurVersion;          //当前客户端版本号
    public Text DownloadPercent;     //当前下载进度文字
    public Text ShowText;            //下载速度或总文件数信息
    public Text TipText;             //随机提示文字
    public Image Logo;               //Logo图片

    public Image Bg;                 //背景图片
    public GameObject waveGroup;     //wave特效节点
    public Image effect;             //wave特效图片
    public Animation efAnime;        //wave特效动画组件
    public uTools.uTweenAlpha utAlpha;
    /// <summary>
    /// Kept from XMStart so RandomBg can show it when it draws index 0.
    /// </summary>
    private Sprite mBgSprite;        //默认背景图片
    private int mCurBg;              //进入游戏时以及关闭过载UI时默认使用的Loading页

    public float Percent
    {
        get
        {
            return ProgressObject.value;
        }
        set
        {
            // Setting the percent also rewrites the text. Convert.ToInt32 rounds to the nearest
            // integer, so 0.456 becomes 46 and shows "46%".
            ProgressObject.value = value;
            int temp = System.Convert.ToInt32(value * 100);
            DownloadPercent.text = temp.ToString() + "%";
        }
    }

    public bool IsShow()
    {
        return bgGroup.activeSelf || waveGroup.activeSelf;
    }
    public void ShowBgProcess()
    {
        // Only the transition from hidden to shown picks a new background, so repeated calls keep
        // the current image.
        if (!bgGroup.activeSelf)
        {
            bgGroup.SetActive(true);
            RandomBg();
        }
    }

    private int mBgImgCount = 0;
    private void RandomBg()
    {
        mBgImgCount = ConfigMgr.Instance.TxtCfg.GetIntByKey(TextConfig.Type.PUBLICCFG, "loadingImgCount");
        // Random.Range with int bounds excludes the upper bound, so this draws 0 to the configured
        // count inclusive. With a count of 3 the draw is 0, 1, 2 or 3, where 0 means the default
        // sprite and n means "loading_n".
        mCurBg = Random.Range(0, mBgImgCount + 1);
        if(mCurBg == 0)
            Bg.sprite = mBgSprite;
        else
            GameUtil.ConvertToUnityUISprite(Bg, "loading_" + mCurBg, "/dynamic/dynamic_new/loading/", ".png");
    }

    public void ShowProcessInfo(bool isShow)
    {
        if (infoNode.activeSelf != isShow)
        {
            infoNode.SetActive(isShow);
        }
    }

    public void ShowRandomTips()
    {
        TipText.text = GameUpdater.GetRandomTip();
    }

    public void SetContent(string content)
    {
        ShowText.text = content;
    }

    public void SetVersion(string version)
    {
        CurVersion.text = version;
    }

    public void ShowEffectLayer()
    {

    }

    public void Hide()
    {
        if (bgGroup.activeSelf)
        {
            // Releases the texture under the same name and path RandomBg loaded, before the group
            // is hidden.
            XmdsUISystem.Instance.Editor.ReleaseTextureExt("loading_" + mCurBg, "/dynamic/dynamic_new/loading/", ".png");
            bgGroup.SetActive(false);
        }
    }

    public void Reset()
    {
        this.Percent = 0;
        this.ShowRandomTips();
    }

    protected override void XMStart()
    {
        base.XMStart();
        mBgSprite = Bg.sprite;
        Reset();
    }
  
    bool mAlphaZero = false;
    /// <summary>
    /// While the wave group is visible, alpha drops by 0.04 per frame, so a full fade takes 25
    /// frames. After a reset, it instead climbs by 0.3 per frame (0, 0.3, 0.6, 0.9, then clamped to
    /// 1) before fading starts again.
    /// </summary>
    void Update()
    {
        if (waveGroup.activeSelf)
        {
            float alpha;
            if (mAlphaZero)
            {
                alpha = Mathf.Min(effect.color.a + 0.3f, 1);
                if (alpha == 1f)
                    mAlphaZero = false;
            }
            else
                alpha = Mathf.Max(0f, effect.color.a - 0.04f);
            effect.color = new Color(1.0f, 1.0f, 1.0f, alpha);
            effect.material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, alpha));
            // When the animation ends, the group is hidden and alpha is zeroed. mAlphaZero is set
            // so the next showing starts with the quick fade-in.
            if (!efAnime.isPlaying)
            {
                waveGroup.SetActive(false);
                effect.color = new Color(1.0f, 1.0f, 1.0f, 0);
                mAlphaZero = true;
            }
        }
    }
}
