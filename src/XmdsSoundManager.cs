/*
 * Plays sound effects and background music whose clips are loaded by name through asset bundles,
 * keeping one loader per name in two caches split by whether the name contains "dynamic". A lazily
 * created singleton holds volume and mute state, with mute read at first from game settings.
 * Positional or keyed effects draw AudioSources from a reuse set and move into an in-use set once
 * their clip plays, and the static Update must run each frame to hand finished sources back. Plain
 * effects share one 2D source through PlayOneShot, while music uses a looping 2D source that only
 * accepts the clip of the most recently requested track.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CommonUI.Sound;

//音乐管理器
public class XmdsSoundManager : SoundManager 
{
	//音效路径
	private const string FILEPATH = "/res/sound/";
	//音效AudioSource名字
	private const string SOUND_SOURCE = "sound_Source";

	//背景音乐AudioSource名字
	private const string BGM_SOURCE = "BGM_Source";

    // 默认按键音
    private static string DEFAULT_SOUND = "buttonClick";
	//默认背景音乐  Cdn=/res
    public static string DEFAULT_BGM = "/res/sound/dynamic/bgm/music_zhucheng.assetbundles";
	//当前音效的名称
	private string mCurrntSoundName;
	/// <summary>
	/// Last name passed to PlayBGM, kept even while music is muted so SetBGMMute and PlayCurrentBGM
	/// can restart it; PlayBGMCallback drops any clip whose name differs.
	/// </summary>
	private string mCurrentBGMName;
    public string CurrentBGMName
    {
        get { return mCurrentBGMName; }
    }
	//用于普通音效缓存的AudioSource 播放一次即一次返回一个sounf
	private AudioSource mClipSource;
	//用于背景音乐缓存的AudioSource
	private AudioSource mBGMSource;
	//音乐播放的音量 即背景音乐
	private float mBGMVolume;
	//特效音乐播放音量
	private float mEffectVolume;
	//背景音乐是否静音
	private bool mBGMMute;
	//音效是否静音
	private bool mEffectMute;
	
	//单例 
	private static XmdsSoundManager mXmdsInstance;

    /// <summary>
    /// True from each PlayBGM call until its clip actually starts in PlayBGMCallback; SetBGMMute
    /// uses it to start a track that was requested but never began.
    /// </summary>
    private bool mNeedLoadBGM = true;
	
	//动态资源缓存res:dynamic开头的 
	private Dictionary<string, XmdsSoundResLoader> mDynamicMap = new Dictionary<string, XmdsSoundResLoader>();
	
	//静态资源缓存res:static开头的
	private Dictionary<string, XmdsSoundResLoader> mStaticMap = new Dictionary<string, XmdsSoundResLoader>();
    /// <summary>
    /// 可复用的音效
    /// </summary>
    private HashSet<AudioSource> mClipSources = new HashSet<AudioSource>();
    /// <summary>
    /// 已使用的音效
    /// </summary>
    private HashSet<AudioSource> mClipSourceUsingPool = new HashSet<AudioSource>();
    //可复用音效没满时，最大加载的复用音效量
    int MAX_EFFECT = 10;
    /// <summary>
    /// Handle given to callers of PlaySoundReturnKey: source is filled once an AudioSource is
    /// assigned, and isLoadOK turns true only when the clip actually starts playing.
    /// </summary>
    public class AudioSourceReturnKey
    {
        public AudioSource source;
        public bool isLoadOK = false;
    }

	//StringBuilder
	private StringBuilder sb = new StringBuilder();

	//构造 
	private XmdsSoundManager() 
	{
		// The constructor registers itself as the singleton, so Init and GetXmdsInstance only
		// construct once and then read mXmdsInstance.
		mXmdsInstance = this;

		//BGM
		mBGMVolume = 1.0f;
		// A stored setting of 0 means muted; any other value leaves music audible. The same rule
		// applies to gs_sound below.
		mBGMMute = GameSetting.GetValue("gs_music") == 0;

		//Effect
		mEffectVolume = 1.0f;
		mEffectMute = GameSetting.GetValue("gs_sound") == 0;
	}

	//初始化 user call 
	public static void Init()
	{
		if(mXmdsInstance == null)
		{
			new XmdsSoundManager();
		}
	}

	public static XmdsSoundManager GetXmdsInstance()
	{
		if(mXmdsInstance == null)
		{
			new XmdsSoundManager();
		}
		return mXmdsInstance;
	}
    /// <summary>
    /// Unlike GetXmdsInstance this never creates the manager, so it returns null before Init.
    /// </summary>
    public static XmdsSoundManager TryGetXmdsInstance()
    {
        return mXmdsInstance;
    }
    #region reSound
    // 获得音效组件
    public AudioSource GrabAudioSource()
    {
        AudioSource s = null;
        // Takes whichever element the reuse set yields first; the source joins the in-use set only
        // later, in PlayReturnKey, once a clip starts.
        var em = mClipSources.GetEnumerator();
        if (em.MoveNext())
        {
            s = em.Current;
            s.volume = mEffectVolume;
            mClipSources.Remove(em.Current);
        }
        else
        { 
            // With the reuse set empty a new 2D source is created, so the number of sources grows
            // with the number of concurrent sounds.
            s = SoundUtility.Greate2DAudioSource(SOUND_SOURCE);
            s.volume = mEffectVolume;
        }
        return s;
    }

    // 释放音效组件 组件的释放是播放完毕后  为了性能把
    public void ReleaseAudioSource(AudioSource s)
    {
        // Only sources in the in-use set are accepted; anything else just logs a warning.
        if (mClipSourceUsingPool.Contains(s))
        {
            // 放回复用池
            if (s.clip != null)
            {
                s.Stop();
                s.transform.localPosition = Vector3.zero;
                s.clip = null;//reset
            }
            // The reuse set keeps sources until it exceeds MAX_EFFECT: with 10 kept the next
            // release is still added, making 11, and a release at 11 destroys the GameObject.
            if (mClipSources.Count > MAX_EFFECT)
            {
                GameObject.Destroy(s.gameObject);
            }
            else 
            {
                mClipSources.Add(s);
            }
            mClipSourceUsingPool.Remove(s);
        }
        else
        {
            Debugger.LogWarning("ReleaseAudioSource error");
        }
    }
    // Name 
    public AudioSourceReturnKey PlaySoundReturnKey(string name, Vector3 v, bool important = false)
    {
        // Ordinary requests are refused once 10 or more sources are in use; important ones skip
        // this cap. Sources count only after their clip has started, so sounds still loading are
        // not counted.
        if (!important)
        {
            if (mClipSourceUsingPool.Count >= MAX_EFFECT)
            {
                return null;
            }
        }

        // 挂分支判断
        if ( mEffectMute || string.IsNullOrEmpty(name)   )
        {
            return null;
        }

        // 记录当前声音的名字
        mCurrntSoundName = name;

        AudioSourceReturnKey returnKey = new AudioSourceReturnKey();

        bool newLoader = false;
        // The key and position travel as user data so PlayReturnKey can find the source when the
        // clip arrives; AddMap attaches this callback only when it creates a new loader.
        XmdsSoundResLoader srl = AddMap(name, PlayReturnKey, out newLoader, new object[] { returnKey,  v } );
        if(srl == null) 
        {
            Debugger.Log("CreateLoad ZeusSoundResLoader Error");
            return null;
        }
        // An existing loader that is still loading keeps the callback it was created with, so this
        // key comes back with no source assigned.
        if (!newLoader && !srl.IsFinish())
        {
            return returnKey;
        }
        // 一直添加在pool
        AudioSource s = GrabAudioSource();
        returnKey.source = s;

        // 3d模式
        if (v != Vector3.zero) 
        {
            s.spatialBlend = 1f;
            s.rolloffMode = AudioRolloffMode.Linear;
            s.minDistance = 3f;
            s.maxDistance = 30f;
            s.gameObject.transform.position = v;
        }
        else
        {
            s.spatialBlend = 0f;// 2d
        }

        // A cached, finished clip plays at once; a new loader calls PlayReturnKey itself once its
        // clip is in memory.
        if (srl.IsFinish())
        {
            PlayReturnKey(srl.GetAudioClip(), new object[] { returnKey, v }, true);
        }
        return returnKey;
    }

    private void PlayReturnKey(AudioClip ac, object o, bool isLoadOK)
    {
        var objs = o as object[];
        AudioSourceReturnKey returnKey = objs[0] as AudioSourceReturnKey;
        // 一直添加在pool
        AudioSource audioSource = returnKey.source;
        Vector3 v = (Vector3) objs[1];
        // 可能会有找不到的情况
        if (ac == null) 
        {
            ReleaseAudioSource(audioSource);
            return;
        }

        if (audioSource != null)
        {
            // Entering the in-use set here is what lets UpdateInternal reclaim the source after
            // playback and what counts toward the MAX_EFFECT cap.
            mClipSourceUsingPool.Add(audioSource);

            returnKey.isLoadOK = true;
            audioSource.volume = mEffectVolume;
            audioSource.clip = ac;
            audioSource.Play();
        }
    }


    /// <summary>
    /// Static entry point meant to be called every frame; it does nothing until the singleton
    /// exists.
    /// </summary>
    public static void Update()
    {
        if (mXmdsInstance != null)
            mXmdsInstance.UpdateInternal();
    }
    private List<AudioSource> mWaitingDelete = new List<AudioSource>();
    /// <summary>
    /// instance直接调的与3Dpool的同步
    /// </summary>
    public void UpdateInternal() 
    {
        // Finished sources are gathered first and released afterwards because ReleaseAudioSource
        // removes from mClipSourceUsingPool, and changing a HashSet while enumerating it throws.
        mWaitingDelete.Clear();
        var em = mClipSourceUsingPool.GetEnumerator();
        while (em.MoveNext())
        {
            if (!em.Current.isPlaying) 
            {
                mWaitingDelete.Add(em.Current);
            }
        }
        if ( mWaitingDelete.Count > 0)
        {
            for ( int i = mWaitingDelete.Count - 1; i >= 0; i-- )
            {
                this.ReleaseAudioSource(mWaitingDelete[i]);
            }
            mWaitingDelete.Clear();
        }
    }
    #endregion

    // Name
    public override void PlaySound(string name)
    {
        // 默认的参数为不进行异步加载
        PlaySound(name, false, false);
    }

    public override void PlaySoundByKey(string name)
    {
        // The key is resolved to a sound name through the SOUND text table before playing.
        string game_name = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.SOUND, name);
        PlaySound(game_name, false, false);
    }
    // Name ，x ,y, z
    public void Play3DSound(string name,float x ,float y,float z, bool important = false)
    {
        PlaySoundReturnKey(name, new Vector3(x, y, z), important);
    }
    // Name ，v[3]
    public void Play3DSound(string name, object v, bool loadABAsync = false, bool loadAssetAsync = false, bool important = false)
    {
        // v must be an object[] holding three boxed floats x, y, z; any other element type makes
        // the casts throw.
        object[] objs = v as object[];
        PlaySoundReturnKey(name, new Vector3((float)objs[0], (float)objs[1], (float)objs[2]), important);
    }

    // Name loadABAsync loadAssetAsync(针对allin1的资源包无用)
	public void PlaySound(string name, bool loadABAsync = false, bool loadAssetAsync = false) 
    {
		// 挂分支判断
		if ( mEffectMute || string.IsNullOrEmpty(name)   ) {
			return;
		}
		
		//记录当前声音的名字
		mCurrntSoundName = name;

        bool newLoader = false;
        // Plain effects go through PlayOneShot on one shared 2D source, so they never draw from
        // the AudioSource pools and are not capped.
        XmdsSoundResLoader srl = AddMap(name, PlayOneShot, out newLoader, Vector3.zero);
        if(srl == null) 
        {
            Debugger.Log("CreateLoad ZeusSoundResLoader Error");
            return ; 
        }
        // A loader that is still loading plays later through the callback it was created with;
        // only an already finished one plays here.
        if (srl.IsFinish())
        {
            PlayOneShot(srl.GetAudioClip(), Vector3.zero, true);
        }
	}
    
    // UI的按钮音效用
    public override string GetDefaultBtnSound()
    {
        return DEFAULT_SOUND;
    }
    public void PlayCurrentBGM()
    {
        PlayBGM(mCurrentBGMName);
    }
    public void PlayBGM(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        // The name is recorded before the mute check, so a track requested while muted is
        // remembered and started later by SetBGMMute(false).
        mCurrentBGMName = name;
        mNeedLoadBGM = true;
        // 主动关闭了音乐
        if (mBGMMute)
        {
            StopBGM();
            return;
        }
        // 挂分支判断
        bool newLoader = false;
        // The name is passed as user data so PlayBGMCallback can ignore clips for tracks that are
        // no longer current.
        XmdsSoundResLoader srl = AddMap(name, PlayBGMCallback, out newLoader, name);
        if (srl == null)
        {
            Debugger.Log("CreateLoad ZeusSoundResLoader Error");
            return;
        }
        if (srl.IsFinish())
        {
            PlayBGMCallback(srl.GetAudioClip(), name, true);
        }
    }
	
	//音频缓存在map中
	private XmdsSoundResLoader AddMap(string name, XmdsSoundResLoader.XmdsSoundResLoaderCallBack cb, out bool newLoader, object ud = null) 
    {
		//音频实例
		XmdsSoundResLoader srl = null;
		// 持久化资源 callback可能为空 也就是只缓存  
		if(name.Contains("dynamic"))
        {
			srl = AddDynamicMap(name, cb,out newLoader, ud);
		}
        else//缓冲化的资源 
        {
			srl = AddStaticMap(name, cb, out newLoader, ud);
		}
		return srl;
	}

	//动态资源手动释放
	private XmdsSoundResLoader AddDynamicMap(string name, XmdsSoundResLoader.XmdsSoundResLoaderCallBack cb, out bool newLoader, object ud = null) 
    {
		XmdsSoundResLoader srl = null;
		//如果存在
		if(mDynamicMap.TryGetValue(name, out srl)) 
        {
			//找到资源
			AudioClip ac = srl.GetAudioClip();
			//如果已经在加载中 直接返回 不做处理
			if(!srl.IsLoading())
            {
				//如果资源已经dispose了 重新new一个
				if(ac == null || ac.loadState == AudioDataLoadState.Unloaded) 
                {
					// An idle loader with no clip, or with one Unity has unloaded, is replaced;
					// this also retries a name whose earlier load failed, since failure leaves the
					// clip null and loading false.
					srl.Dispose();
					srl = CreateSoundResLoader(name, cb, ud);
					mDynamicMap[name] = srl;
                    newLoader = true;
					return srl;
				}
			}

            // Otherwise the cached loader is reused with its callback unchanged; it may still be
            // loading, or hold its clip while the coroutine is still running, in which case
            // IsFinish is false.
            newLoader = false;
			// 如果在str 或 找到ac = clipmap[name] 没有在加载中 ac也有了 就是isFinsih了
			return srl;
		}
        //no name suppose first time call ,insert into map
		srl = CreateSoundResLoader(name, cb, ud);
		mDynamicMap.Add(name, srl);
        newLoader = true;
		return srl;
		//最终都返回一个ResLoader
	}
	
	//静态资源手动释放
	private XmdsSoundResLoader AddStaticMap(string name,XmdsSoundResLoader.XmdsSoundResLoaderCallBack cb, out bool newLoader, object ud = null) 
    {
		XmdsSoundResLoader srl = null;
		//如果存在
		if(mStaticMap.TryGetValue(name, out srl)) 
        {
			//找到资源
			AudioClip ac = srl.GetAudioClip();
			//如果已经在加载中 直接返回 不做处理

			if(!srl.IsLoading()) 
            {//如果资源已经dispose了 重新new一个
				// Same replacement rule as the dynamic cache: an idle loader without a usable clip
				// is disposed and rebuilt.
				if(ac == null || ac.loadState == AudioDataLoadState.Unloaded) 
                {
					srl.Dispose();//释放
					srl = CreateSoundResLoader(name, cb, ud);
					mStaticMap[name] = srl;
                    newLoader = true;
					return srl;
				}
			}
            newLoader = false;
			return srl;
		}
		//不存在 插入缓存
		srl = CreateSoundResLoader(name, cb, ud);
		mStaticMap.Add(name, srl);
        newLoader = true;
		return srl;
	}
	//////////加载一个资源类  -子类-cb函数 -复写资源路径
	private XmdsSoundResLoader CreateSoundResLoader(string name, XmdsSoundResLoader.XmdsSoundResLoaderCallBack cb, object ud = null) 
    {
        return new XmdsSoundResLoader(name, cb, ud);
	}
	
	/// <summary>
	/// The position argument is ignored; PlayOneShot lets overlapping clips share one source, all
	/// at the current effect volume.
	/// </summary>
	private void PlayOneShot(AudioClip ac, object v, bool isLoadOK) 
    {
		if(ac == null) 
        {
			return;
		}
		
		//获取组件
		if(mClipSource == null) 
        {
			mClipSource = SoundUtility.GetInstance().Get2DAudioSource(SOUND_SOURCE);
		}

		//底层引擎播放
        if (mClipSource != null)
        {
            mClipSource.volume = mEffectVolume;
            mClipSource.PlayOneShot(ac);
        }
	}

	private void PlayOneShot3D(AudioClip ac, object v, bool isLoadOK) 
    {
		if(ac == null) 
        {
			return;
		}
		object[] objs = v as object[];
		// PlayClipAtPoint creates its own temporary source at the given point, so this bypasses
		// both pools.
		AudioSource.PlayClipAtPoint(ac, new Vector3((float)objs[0], (float)objs[1], (float)objs[2]), mEffectVolume);
	}

	private void PlayBGMCallback(AudioClip ac, object v, bool isLoadOK) 
    {
		if(ac == null) 
        {
			Debugger.Log("--------PlayBGM-------- ac = null");
			return;
		}
		// A track that is no longer the selected one is ignored.
		if ((v as string) != mCurrentBGMName)
		{
			return;
		}
        // The flag is cleared only after the name check, so a stale clip leaves the current track
        // still marked as pending.
        mNeedLoadBGM = false;
		//获取组件
		if(mBGMSource == null) 
        {
			mBGMSource = SoundUtility.GetInstance().Get2DAudioSource(BGM_SOURCE);
			mBGMSource.loop = true;
		}
		//先关闭当前的
		mBGMSource.Stop();
		
		mBGMSource.clip = ac;
        // Music plays at half the stored volume: a setting of 1.0 gives 0.5, as SetBGMVolume also
        // applies.
        mBGMSource.volume = (mBGMVolume * 0.5f);	
		mBGMSource.Play();
	}
	
	//停止背景音乐
	public void StopBGM() 
    {
		if(mBGMSource == null) 
        {
			return;
		}
		mBGMSource.Stop();
	}
	
	//暂停背景音乐
	public void PauseBGM() 
    {
		if(mBGMSource == null) 
        {
			return;
		}
		mBGMSource.Pause();
	}
	
	//清楚动态资源 dynamic
	private void CleanDynamicMap() 
    {
        foreach (KeyValuePair<string, XmdsSoundResLoader> kvp in mDynamicMap)
        {
            kvp.Value.Dispose();
        }
        mDynamicMap.Clear();
	}
	
	//清楚静态资源 static
	private void CleanStaticMap() 
    {
        foreach (KeyValuePair<string, XmdsSoundResLoader> kvp in mStaticMap)
        {
            kvp.Value.Dispose();
        }
        mStaticMap.Clear();
	}
	
	public void CleanResourceMap(bool cleanDynamic, bool cleanStatic) 
    {
		//如果是清除动态
		if(cleanDynamic) 
        {
			// Disposing only drops each loader's references; the next request for a cleared name
			// creates a fresh loader and loads again.
			CleanDynamicMap();
		}
		
		//是否清除静态
		if(cleanStatic) 
        {
			CleanStaticMap();
		}
	}

	//释放音效组件缓存池
    public void ReleaseClipSourceUsingPool()
    {
		//释放用过的组件缓存 即当前声音播放完了
        var em = mClipSourceUsingPool.GetEnumerator();
        // Unlike ReleaseAudioSource this ignores the MAX_EFFECT limit, moving every in-use source
        // into the reuse set.
        while (em.MoveNext())
        {
            if (em.Current.clip != null)
            { 
                em.Current.Stop();
                em.Current.transform.localPosition = Vector3.zero;
                em.Current.clip = null;
            }
            mClipSources.Add(em.Current);
        }
        mClipSourceUsingPool.Clear();
	}

	//设置背景音乐音量
	public void SetBGMVolume(float value) 
    {
		//获取组件
		if(mBGMSource == null) 
        {
			mBGMSource = SoundUtility.GetInstance().Get2DAudioSource(BGM_SOURCE);
			mBGMSource.loop = true;
		}
		mBGMVolume = value;
        mBGMSource.volume = (value * 0.5f);		
	}
	
	//设置音效音量
	public void SetEffectVolume(float value) 
    {//获取组件
		if(mClipSource == null) 
        {
			mClipSource = SoundUtility.GetInstance().Get2DAudioSource(SOUND_SOURCE);
		}
		// Only the shared one-shot source is updated immediately; pooled sources take
		// mEffectVolume when grabbed or played.
		mEffectVolume = value;
		mClipSource.volume = value;
	}
	
	//获取背景音效音量
	public float GetBGMVolume() 
    {
		return mBGMVolume;
	}
	
	//获取音效音量
	public float GetEffectVolume() 
    {
		return mEffectVolume;
	}
	
	//获取背景音效静音
	public bool GetBGMMute() 
    {
		return mBGMMute;
	}
	
	//设置背景音效静音
	public bool SetBGMMute(bool b) 
    {
		//获取组件
		if(mBGMSource == null) 
		{
			mBGMSource = SoundUtility.GetInstance().Get2DAudioSource(BGM_SOURCE);
			mBGMSource.loop = true;
		}
		mBGMMute = b;
		mBGMSource.mute = b;
		// 静音的 又没有停止导致的没切音乐
		if (mNeedLoadBGM)
		{
		    // While a requested track has not started, this loads it now on unmute; if b is true,
		    // PlayBGM just stops the music.
		    PlayBGM(mCurrentBGMName);
		}
		return mBGMMute;
	}
	
	//获取音效静音
	public bool GetGetEffectMute() 
    {
		return mEffectMute;
	}
	
	//设置音效静音
	public bool SetGetEffectMute(bool b) 
    {
		//获取组件
		if(mClipSource == null) 
		{
			mClipSource = SoundUtility.GetInstance().Get2DAudioSource(SOUND_SOURCE);
		}
		
		mEffectMute = b;
		mClipSource.mute = b;
		
		return mEffectMute;
	}

	/// <summary>
	/// Loads one clip by name and reports it once: LoadAsset calls OnLoadCallBack, which starts a
	/// coroutine that brings the audio data into memory, unloads the asset bundle, fires the stored
	/// callback and only then marks the loader finished.
	/// </summary>
	internal class XmdsSoundResLoader 
    {
		//资源
		private AudioClip mClip;
		//assetbundle url
		private string mUrl;
		//加载资源完毕 清除当前资源加载器使用
		private bool mLoadFinsih = false;
		//加载完组件 回调
		public XmdsSoundResLoaderCallBack mLoadCallBack = null;
        // 用户自定义数据
        private object mUserData = null;
		// 是否正在加载中
		public bool mIsLoading = false;
        public delegate void XmdsSoundResLoaderCallBack(AudioClip ac, object v, bool isLoadOK);
        public XmdsSoundResLoader(string url, XmdsSoundResLoaderCallBack cb, object ud = null) 
        {
			// The lowercased name is the bundle path handed both to LoadAsset and to the later
			// unload call.
			mUrl = url.ToLower();//名字必为小写
			mLoadCallBack = cb;
            mUserData = ud;
			CreateAssetbundleLoader();
		}

		public bool IsLoading() 
        {
			return mIsLoading;
		}
        // 使用XMCommon框架加载资源
        private void CreateAssetbundleLoader() 
        {
            CommonUnity3D.XMUnity.LoadUtil.XMUnityAssetBundleManager.GetInstance().LoadAsset(mUrl, true, true, OnLoadCallBack, mUserData, typeof(AudioClip));
			mIsLoading = true;
		}

        // 资源Loader的回调
        private void OnLoadCallBack(string name, Object o, object userdata, bool isLoadOK) 
        {
            if (isLoadOK)
            {
                mClip = o as AudioClip;
                // The coroutine runs on GameGlobal because this class is not a MonoBehaviour.
                GameGlobal.Instance.StartCoroutine(LoadClipAndCallback(mClip, name, userdata));
            }
			else {
                // On failure the callback is not called and the loader never finishes; mClip stays
                // null, so AddMap replaces it on the next request.
                Debugger.LogError("ZeusSoundResLoader loadResError:" + mUrl);
			}
			mIsLoading = false;
		}
        // 异步读取音频文件 Load到内存 回调执行
        // 关闭Loader
        private IEnumerator<YieldInstruction> LoadClipAndCallback(AudioClip clip, string name, object userdata)
        {
            mClip.LoadAudioData();
            // Waits frame by frame while data is loading, then continues whether the state became
            // Loaded or Failed.
            while (mClip.loadState == AudioDataLoadState.Loading)
            {
                yield return null;
            }

            // The bundle is unloaded once the clip data is in memory; the clip object itself stays
            // referenced in mClip.
            CommonUnity3D.XMUnity.LoadUtil.XMUnityAssetBundleManager.GetInstance().UnloadAssetBundleImmediate(mUrl, false, false);
            doCallBack(mClip, userdata);
			//完毕
			mLoadFinsih = true;
		}
       
		//执行回调
        private void doCallBack(AudioClip ac, object ud)
        {
			//加载资源异常
			if(ac == null) 
            {
                mLoadCallBack(ac, ud, false);
				mLoadCallBack = null;
				return;
			}
			//执行播放声音回调
			if(mLoadCallBack != null)
            {
                mLoadCallBack(ac, ud, true);
				// Clearing the callback makes it fire at most once per loader.
				mLoadCallBack = null;
			}
		}
		//资源释放
		public void Dispose() 
        {
			if(mClip != null) 
            {
				// After Dispose, GetAudioClip returns null and the stored callback is gone.
				mClip = null;
			}
			mLoadCallBack = null;
		}

		public bool IsFinish() 
        {
			return mLoadFinsih;
		}

		public AudioClip GetAudioClip() 
        {
			return mClip;
		}
	}
}
