/*
 * Every half second, casts a line from the camera to this object. When any collider outside this
 * object's layer blocks the line, the object's materials switch to the "iPhone/Back" shader, and
 * when the line is clear they switch to "iPhone/Simple". `_culling` records the current state, so
 * `DecoCell.ChangMaterial` runs only on a change.
 */
using System;
using UnityEngine;

public class CellProperty : XMMonoBehaviour
{
    public Camera mCamera;
    private float _time;
    RaycastHit hit;
    public Vector3 start;
    public Vector3 end;
    public LayerMask layerMask;
    public GameObject obj;
    public bool _culling = false;
    public Int32 layerMarsk = (1 << 0);

    protected override void XMStart()
    { 
        base.XMStart();
        // The mask excludes this object's own layer, so colliders on that layer never count as
        // blockers.
        layerMarsk = ~(1 << this.gameObject.layer);
    }

    protected override void XMOnDestroy()
    {
        base.XMOnDestroy();
        mCamera = null;
    }
    // Update is called once per frame
    private void Update()
    {
        Debug.DrawLine(start, end);
        // The countdown limits the linecast to about once every 0.5 seconds. The very first
        // `Update` runs it at once, because `_time` starts at 0.
        if (_time > 0)
        {
            _time -= Time.deltaTime;
            return;
        }
        Culling();
        _time = 0.5f;
    }

    private void Culling()
    {
        // `mCamera` must be assigned before the first `Update` reaches this line. `XMOnDestroy`
        // clears it.
        start = mCamera.transform.position;
        end = this.transform.position;
        if (Physics.Linecast(start, end, out hit, layerMarsk))
        {
            obj = hit.collider.gameObject;
            if (!_culling)
            {
                _culling = true;
                DecoCell.ChangMaterial(this.gameObject, Shader.Find("iPhone/Back"));
            }
        }
        else
        {
            obj = null;
            if (_culling)
            {
                _culling = false;
                DecoCell.ChangMaterial(this.gameObject, Shader.Find("iPhone/Simple"));
            }
        }
    }
}
