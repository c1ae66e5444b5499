/*
 * Keeps this object trailing a target at an offset. Init may load the offset and parent pose from
 * an ActorCamera above the given camera, then snaps into place; external UpdateCamera calls ease
 * toward the target until Uninit.
 */
using UnityEngine;

public class CameraLookMono : MonoBehaviour {

	public Transform character;

	private Vector3 cameraVelocity;
	public Vector3 initOffsetToPlayer = new Vector3(6.5f, 9.5f, -6.5f);
	private float cameraSmoothing = 0.1f;
	private float cameraPreview = 2f;

	private ActorCamera ac;
	private GameObject parent;
	private byte CameraLv;

	void Start ()
	{
		parent =  gameObject.transform.gameObject;
	}

	public void Init(Transform t, GameObject cam)
	{
		if (cam != null){
			ac =  cam.GetComponentInParent<ActorCamera>();
			if (ac != null){
				// A zero vector means no stored offset, so the default is kept.
				if (ac.GetPos(CameraLv) != Vector3.zero){
				 	gameObject.transform.parent.localPosition =  ac.GetPos(CameraLv);
					initOffsetToPlayer = ac.GetPos(CameraLv);
				}
				if (ac.GetAng(CameraLv) != Vector3.zero)
					gameObject.transform.parent.transform.eulerAngles = ac.GetAng(CameraLv);
			}
		}
		character = t;
		gameObject.transform.position = character.position + initOffsetToPlayer;
	}

	public void Uninit(){
		character = null;
	}
	
	public void UpdateCamera()
	{
		if (character == null)
			return;
				
		Vector3 moveVector = character.position + initOffsetToPlayer;
		
		// SmoothDamp carries speed between calls in cameraVelocity, settling over about 0.1
		// seconds.
		transform.position = Vector3.SmoothDamp(transform.position, moveVector, ref cameraVelocity, cameraSmoothing);
	}

	/// <summary>
	/// Leaves the parent pose from Init unchanged.
	/// </summary>
	public void SetLv(byte lv){
		if (ac.GetPos(lv) != Vector3.zero)
			initOffsetToPlayer = ac.GetPos(lv);
	}
}
