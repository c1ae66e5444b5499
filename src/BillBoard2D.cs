/*
 * Each frame, turns this object to match the rotation a helper object gets when it sits 10 units
 * out along the camera's centre ray and looks back at the camera.
 */
using UnityEngine;

public class BillBoard2D : MonoBehaviour {
	public Camera m_Camera;

    // Use this for initialization
    private static GameObject obj = null;
	void Start () {
        if (m_Camera == null)
        {
            m_Camera = Camera.main; ;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The helper is static, so it is created once and shared by every instance.
        if (obj == null)
        {
            obj = new GameObject("BillBoard2D");
        }
        if (m_Camera != null)
        {
            Ray ray = m_Camera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            obj.transform.position = ray.origin + ray.direction * 10;
            obj.transform.LookAt(m_Camera.transform.position, Vector3.up);
            this.gameObject.transform.rotation = obj.transform.rotation;
        }
	}
}
