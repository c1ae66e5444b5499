using UnityEngine;

/// <summary>
/// Faces the camera every frame. The camera is only resolved at Start; if none is found, the object
/// never turns.
/// </summary>
public class BillBoard : MonoBehaviour {
	public Camera camera;
	Transform transCamera;
	// Use this for initialization
	void Start () {
		if(camera == null) {
            camera = Camera.main;
		}
		if(camera != null) {
			transCamera = camera.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(transCamera == null) {
			return;
		}
        transform.LookAt(transCamera); 
	}
}
