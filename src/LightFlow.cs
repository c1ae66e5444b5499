using UnityEngine;

/// <summary>
/// Makes the light-flow texture of its renderer's material run: the offset of "_FlowTex" moves by
/// speed each second and wraps at 1.
/// </summary>
public class LightFlow : MonoBehaviour
{
    public Vector2 speed = new Vector2(0.5f, 0f);

    private Vector2 mOffset;

    void Update()
    {
        Renderer r = GetComponent<Renderer>();
        if (r == null || r.material == null)
        {
            return;
        }
        mOffset += speed * Time.deltaTime;
        mOffset.x %= 1f;
        mOffset.y %= 1f;
        r.material.SetTextureOffset("_FlowTex", mOffset);
    }
}
