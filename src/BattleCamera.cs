/*
 * Drives a battle camera rig by blending pitch angle, field of view and a forward dolly offset
 * across near, mid and far presets. It follows a target through NPCCamera and swaps a COVER
 * material state on the local actor when a layer-10 collider lies between the rig and its camera.
 * SwitchZoom and pinch input only set a per-frame step, mDelta. Update adds that step to
 * ZoomAmount, whose setter clamps the value, writes pitchNode, btCamera and positionNode, and then
 * notifies zoom listeners. Start must run first: it fetches the raycaster and NPCCamera and builds
 * the zoom range.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// 战斗摄像机
/// </summary>
public class BattleCamera : MonoBehaviour {
	public Transform positionNode;
    public Transform pitchNode;

    public Camera btCamera;
    public Camera uiCamera;

    private const int N = 0;
	private const int M = 1;
	private const int F = 2;

	/// <summary>
	/// 近中远Camera参数
	/// </summary>
	public Vector2[]	pos = { new Vector2(3.3f, -6.5f), new Vector2(8.2f,-9.5f), new Vector2(14f,-11.5f) };
	/// <summary>
	/// Pitch angles in degrees for each preset, indexed like pos; ZoomAmount lerps between two
	/// entries.
	/// </summary>
	public float[]		agl = { 20f, 40f, 50f };
	public float[]      fov = { 30f, 50f, 55f };
	public float offsetY = 0.84f;//摄像机偏移

	/// <summary>
	/// 缩放速度
	/// </summary>
    public float zoomSpeed = 1f;
    /// <summary>
    /// Length of the dolly vector at full zoom. With the defaults, |(3.3,-6.5)| ≈ 7.29, so
    /// InitCamera sets mZoomEnd = min(4, 6.29) = 4.
    /// </summary>
    public float zoomScale = 4f;
    public bool freeZoom = true;
	public float SmallSceneObjectDistance = 1500;

	private Vector2 mCenter;// 点所在圆心坐标    
	private float mR;  // 圆的半径

	/// <summary>
	/// Angle of each preset point around the fitted circle, in [0,360). SwitchZoom uses these as
	/// its start and end zoom amounts.
	/// </summary>
	float[] mZoom;
	int		mZoomEndIndex;
	int		mZoomStartIndex;
	/// <summary>
	/// Zoom step per frame; 0 means idle, and the sign gives the direction.
	/// </summary>
	float	mDelta;

	float	mZoomCur;
	float	mZoomStart, mZoomEnd;
	float	mAglStart, mAglEnd;
	float	mFovStart, mFovEnd;
	Vector2 camOrgOffset;
	Vector3 mCamPosOff;
	Vector3 mZoomVec;

	float zoomAmount;
	private HashSet<GameObject> lastColliderObject;
	private HashSet<GameObject> colliderObject;
	private ComAIActor actor;

	private UnityEngine.UI.GraphicRaycaster uguiroot;
	public PostEffectsBase	fog;
	/// <summary>
	/// True while the y values in pos are negated and the pitch yaw is 180.
	/// </summary>
	private bool mRotation180;
	Vector3		mLastMovePos;

	NPCCamera mNpcCamera;

	private CameraState mState;

	private enum CameraState {
		Battle = 0,
		NPC = 1,
	}

	void Start () {
        
        uiCamera = GameSceneMgr.Instance.NGUICamera;
        // The leading slash makes Find look only for a root object. ShowDimmer and HideDimmer
        // toggle this raycaster.
        uguiroot = GameObject.Find("/UGUI_ROOT").GetComponent<UnityEngine.UI.GraphicRaycaster>();
        mNpcCamera = gameObject.GetComponent<NPCCamera>();
        //初始化保存碰撞体的容器
	    this.lastColliderObject = new HashSet<GameObject>();
	    this.colliderObject = new HashSet<GameObject>();

	    float[] f = new float[32];
	    f[8] = SmallSceneObjectDistance;

	    AudioListener listener = gameObject.AddComponent<AudioListener>();
	    SoundUtility.SetListener(listener);

	    // Reset calls Rotate180(false), which reruns InitCamera only if the flag differs, so
	    // InitCamera must run here first.
	    InitCamera();
        Reset();
	}

	public void Reset()
	{
		this.enabled = true;
		Rotate180(false);
	}

	private void InitCamera()
	{
		if (pos == null || agl == null || fov == null)
			return;

		// Start and end angle and FOV are both taken from preset 0, so ZoomAmount changes only the
		// dolly until SwitchZoom sets other ends.
		camOrgOffset = pos[0];
		float len = camOrgOffset.magnitude;//现在zoomScale=4f表示假设摄像机移动的距离最多为4

		mZoomStart = 0;
		mZoomVec = Vector3.forward * zoomScale;	// 缩放移动向量
		mCamPosOff = new Vector3( 0, camOrgOffset.x, camOrgOffset.y );
		mZoomEnd = Mathf.Min(zoomScale, len-1);
		mAglStart = agl[0];
		mAglEnd = agl[0];
		mFovStart = fov[0];
		mFovEnd = fov[0];

		// Setting 0 gives t = 0 and places the rig exactly at the preset 0 offset.
		ZoomAmount = 0f;
	}

	private void InitCamera(Vector2[] point)
	{
		if (point == null || point.Length < 3) 
		{
			Debugger.LogError("少于3个点，不能构成圆！");
			return;
		}
			
		Vector2 c1 = point[0];
		Vector2 c2 = point[1];
		Vector2 c3 = point[2];

		float x, y;
		float x1 = c1.x; float y1 = c1.y;
		float x2 = c2.x; float y2 = c2.y;
		float x3 = c3.x; float y3 = c3.y;

		// Rejects triples that share every x or every y value.
		if (x1 == x2 && x2 == x3 || y1 == y2 && y2 == y3) 
		{
			Debugger.LogError("3点在同一直线上，不能构成圆！");
			return;
		}

		// Circumcenter x. Example for (1,0), (0,1), (-1,0): numerator -1+0+1 = 0 and denominator
		// -4, so x = 0.
		x = ((y3 - y2) * (x1 * x1 + y1 * y1) + 
			(y1 - y3) * (x2 * x2 + y2 * y2) + 
			(y2 - y1) * (x3 * x3 + y3 * y3)) / 
			(2 * (y1 * x2 + x1 * y3 - x2 * y3 - y1 * x3 - x1 * y2 + y2 * x3));

		// Takes y from the bisector of points 1 and 2, or of points 1 and 3 when y1 == y2, whose
		// denominator would be zero. For the example, y = 0/(-2) = 0, giving centre (0,0) and
		// radius 1.
		if (y1 != y2)
		{
			y = (x1 * x1 + y1 * y1 - x2 * x2 - y2 * y2 - 2 * x1 * x + 2 * x2 * x) / (2 * (y1 - y2));
		}
		else
		{
			y = (x1 * x1 + y1 * y1 - x3 * x3 - y3 * y3 - 2 * x1 * x + 2 * x3 * x) / (2 * (y1 - y3));
		}

		mCenter = new Vector2 (x, y);

		float r1 = Mathf.Sqrt((x-x1)*(x-x1) + (y-y1)*(y-y1));
		mR = r1;

		Vector2 center = new Vector2 (x, y);
		// Reads point[j] for each preset, so point needs at least pos.Length entries.
		Vector2[] p = new Vector2[pos.Length];
		for (int j = 0; j < pos.Length; j++)
			p [j] = CoordinateConvert (Vector2.zero, center, point [j]);
		
		mZoom = new float[pos.Length];
		for (int j = 0; j < pos.Length; j++)
		{
			// Atan2 of the centred point: (0,1) gives 90 and (-1,0) gives 180. Adding 360 before
			// the modulo maps -90 to 270.
			mZoom[j] = Mathf.Atan2 (p [j].y, p [j].x) * Mathf.Rad2Deg;
			mZoom[j] = (mZoom [j] + 360) % 360;
		}
	}


	/// <summary>
	/// 椭圆旋转180后，其上的点坐标转换
	/// </summary>
	private Vector2 CoordinateConvert(Vector2 origin_src, Vector2 origin_dst, Vector2 point)
	{
		// A pure translation that adds origin_src minus origin_dst; with origin_src zero, the
		// point becomes relative to origin_dst.
		Vector2 res = new Vector2 ();

		float dx = origin_src.x - origin_dst.x;
		float dy = origin_src.y - origin_dst.y;

		res.x = point.x + dx;
		res.y = point.y + dy;

		return res;
	}

	public void Rotate180(bool rotate180) {
		// Only a change of flag flips the signs, so repeated calls never double-negate. The
		// negated y becomes mCamPosOff.z.
		if (rotate180 != mRotation180) {
			mRotation180 = rotate180;
			for (int i=0; i<pos.Length; i++)
				pos[i].y *= -1;
			InitCamera ();
		}
		// Stops any running zoom even when the flag is unchanged.
		this.mDelta = 0;
	}

	private RaycastHit[] lastHit = new RaycastHit[0];

	private int colliderObjectLayer = 10;

	private void FixedUpdate()
	{
        //摄像机到角色
        Vector3 actorPosition = base.transform.position;
		Vector3 direction = (btCamera.transform.position - actorPosition).normalized; 

		//射线法检测遮挡物体

		//射线的向量
		Debug.DrawLine(base.transform.position, btCamera.transform.position, Color.red);

		Ray ray = new Ray(base.transform.position, direction);

	   // Casts from the rig toward btCamera over exactly their distance, hitting layer 10 only.
	   RaycastHit[] hits = Physics.RaycastAll(ray, (btCamera.transform.position - actorPosition).magnitude, 1 << colliderObjectLayer);

		// Acts only on a change between no hits and some hits, compared with the previous step, so
		// each state change is applied once.
		if (hits.Length == 0 && lastHit.Length != 0)
		{
			RecoverMat(BattleClientBase.GetActor().GameObject);

		}
		else if (hits.Length != 0 && lastHit.Length == 0)
		{
			ChangeMat(BattleClientBase.GetActor().GameObject);
		}

		lastHit = hits;
	}

	private void ChangeMat(GameObject o)
	{
		// true includes inactive children.
		MaterialManager[] managers = o.GetComponentsInChildren<MaterialManager>(true);
		foreach(var VARIABLE in managers)
		{
			VARIABLE.AddMatState(StateMaterial.COVER);
		}
		BattleClientBase.GetActor().IsInShadow = true;
	}

	private void RecoverMat(GameObject o)
	{
		MaterialManager[] managers = o.GetComponentsInChildren<MaterialManager>(true);
		foreach (var VARIABLE in managers)
		{
			VARIABLE.RemoveMatState(StateMaterial.COVER);
		}
		BattleClientBase.GetActor().IsInShadow = false;
	}
	private void SetMaterialsColor(Renderer _renderer, float Transpa, bool hide)
	{
		// Set before the loop, so it still applies when the loop returns early.
		_renderer.enabled = !hide;
		foreach (Material mat in _renderer.materials) 
		{
			// Tests the renderer's primary material on each pass, not mat.
			if(_renderer.material.name.Contains("effect_disslove"))
			{
				return;					
			}
            if (mat.shader.name == "NPR/Jerry/Role/GlowAround")
            {
                continue;
            }
			FadeEffect cache = _renderer.gameObject.GetComponentInParent<FadeEffect>();
            // Needs a FadeEffect in a parent. Layers change only while the renderer is still on
            // its originLayer.
            if (_renderer.gameObject.layer != cache.originLayer)
            {
                return;
            }
            if (hide)
            {
                _renderer.gameObject.layer = this.colliderObjectLayer;
                
            }
            else
            {
               _renderer.gameObject.layer = cache.originLayer;
            }
        }
	}

	/// <summary>
	/// 跟随
	/// </summary>
	public void Move(Vector3 pos, bool atOnce = false)
	{
		// Ignored during NPC shots.
		if (mState == CameraState.Battle)
		{
			//过一次计算，提高效率
			Vector3 newPos = new Vector3(pos.x, pos.y + this.offsetY, pos.z);
			// Skips NPCCamera when the target has not moved. The smooth flag is the inverse of
			// atOnce.
			if (Equals(newPos, mLastMovePos) == false)
			{
				mNpcCamera.Move(newPos, !atOnce);
                mLastMovePos = newPos;
            }

            transform.rotation = Quaternion.identity;
		}
	}

	public void SwitchToNPCShot(Vector3 pos, bool isSmooth, Action cb = null)
	{
		// Blocks Move and pinch zoom until RecoverLastShot.
		mState = CameraState.NPC;
		mNpcCamera.SwitchToNPCShot(pos, isSmooth, cb);
	}

	public void RecoverLastShot(bool isSmooth, Action cb = null)
	{
		mState = CameraState.Battle;
		mNpcCamera.RecoverLastShot(isSmooth, cb);
	}

	public float ZoomAmount
	{
		get { 
			return zoomAmount;
		}
		set {
			// Clamping between min and max works whichever end is larger.
			zoomAmount = Mathf.Clamp (value, 
				Mathf.Min (mZoomStart, mZoomEnd),
				Mathf.Max (mZoomStart, mZoomEnd));

			// Example: start 0, end 4 and value 2 give t = 0.5, so the dolly is pitchRot *
			// (0,0,2).
			float t = (zoomAmount - mZoomStart) / (mZoomEnd - mZoomStart);
			float a = Mathf.Lerp (mAglStart, mAglEnd, t);
			float f = Mathf.Lerp (mFovStart, mFovEnd, t);
			Quaternion pitchRot = Quaternion.Euler (a, mRotation180 ? 180 : 0, 0);
			Vector3   posOff = pitchRot * Vector3.Lerp (Vector3.zero, mZoomVec, t);
			pitchNode.rotation = pitchRot;
			btCamera.fieldOfView = f;
			positionNode.localPosition = mCamPosOff + posOff;
		}
	}

	public bool SwitchZoom(int zoom)
	{
		// Rejects the current target index and uses the animated path.
		if (zoom != mZoomEndIndex && zoom >= 0 && zoom < mZoom.Length)
			return SwitchZoom(mZoomEndIndex, zoom, false);
		return false;
	}

	/// <summary>
	/// 后退
	/// </summary>
	/// <param name="nearToFar">true:近到远,false:远到近</param>
	public bool SwitchZoom(bool nearToFar)
	{
		// Steps one preset, staying within mZoom's bounds.
		if (nearToFar == true) {
			if( mZoomEndIndex < mZoom.Length - 1 )
				return SwitchZoom (mZoomEndIndex, mZoomEndIndex + 1);
		}
		else {
			if( mZoomEndIndex > 0 ){
				return SwitchZoom (mZoomEndIndex, mZoomEndIndex - 1);
			}
		}
		
		return false;
	}
	
	private bool SwitchZoom(int start, int end, bool immediately = false)
	{
		if( start < 0 || start >= pos.Length
		   || end < 0 || end >= pos.Length )
			return false;
		
		mZoomStartIndex = start;
		mZoomEndIndex   = end;
		
		mZoomStart	= mZoom[start];
		mZoomEnd	= mZoom[end];
		
		mAglStart	= agl[start];
		mAglEnd 	= agl[end];
		
		mFovStart	= fov[start];
		mFovEnd  	= fov[end];
		
		// Example: with mZoom = {0,90,180}, going from 0 to 1 gives +zoomSpeed, so Update adds 1
		// per frame until the clamp reaches 90.
		mDelta 		= ( mZoomStart < mZoomEnd ? zoomSpeed : -zoomSpeed );
		
		if( immediately ){
			ZoomAmount = mZoomEnd;
		}
		
		return true;
	}
	public delegate void ZoomEventHandler( int start, int end, float zoom );
	
	private event ZoomEventHandler ZoomEvent;
	
	public void AddZoomEventListener( ZoomEventHandler observer ){
		ZoomEvent	+= observer;
		// Invokes the whole event, so this listener and any already added get the current zoom at
		// once.
		SendZoomEventMessage( observer );
	}
	
	public void RemoveZoomEventListener( ZoomEventHandler observer ){
		ZoomEvent	-= observer;
	}
	
	private void SendZoomEventMessage( ZoomEventHandler observer ){
		if( observer != null ){
			int start, end;
			
			start	= 0;
			end		= 0;
			
			float	zoom;
			// Progress from 0 to 1 between the ends; start and end are always sent as 0.
			zoom 	= Mathf.InverseLerp( mZoomStart, mZoomEnd, ZoomAmount );
			
			ZoomEvent( start, end, zoom );
		}
	}
	
	void Update () {

		mNpcCamera.UpdateCamera();

		if (mDelta != 0) {
			ZoomAmount += mDelta;
			SendZoomEventMessage( ZoomEvent );
			
			// Clamp returns the bound exactly, so this equality ends the zoom. At the start bound,
			// the step keeps running until OnPinchEnd or Rotate180 clears it.
			if( ZoomAmount == mZoomEnd ){
				mDelta = 0;
			}
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	public void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		if (mState != CameraState.Battle)
			return;
		// Only the sign of delta is used; the speed stays fixed.
		mDelta = (delta > 0 ? zoomSpeed : -zoomSpeed);
	}

	public void OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
	{
		mDelta = 0;
	}

	IEnumerator BringForward(GameObject go)
	{
		yield return new WaitForEndOfFrame();
	}

	public void ShowDimmer()
	{
        // Disabling the raycaster makes UGUI ignore pointer input.
        uguiroot.enabled = false;
	}

	public void HideDimmer(bool force = true)
	{
        uguiroot.enabled = true;
    }

	public void Clear()
	{
        if (this.lastColliderObject != null)
		{
			this.lastColliderObject.Clear();
		}
		if (this.colliderObject != null)
		{
			this.colliderObject.Clear();
		}
		// Stops Update and FixedUpdate; Reset enables it again.
		this.enabled = false;
	}
}
