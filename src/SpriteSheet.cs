/*
 * Animates a sprite sheet by moving the main texture's offset over a _uvTieX by _uvTieY grid at
 * _fps frames per second.
 */
using UnityEngine;

public class SpriteSheet : MonoBehaviour
{
    public int _uvTieX = 1;

    public int _uvTieY = 1;

    public int _fps = 10;

    private Vector2 _size;

    private Renderer _myRenderer;

    private int _lastIndex = -1;

    private void Awake()
    {
        this._size = new Vector2(1f / (float)this._uvTieX, 1f / (float)this._uvTieY);
        this._myRenderer = base.GetComponent<Renderer>();
        if (this._myRenderer == null)
        {
            base.enabled = false;
        }
    }

    private void OnEnable()
    {
        // Resetting the index makes Update apply the current frame at once.
        this._lastIndex = -1;
        this.Update();
    }

    private void Update()
    {
        int frameIndex = (int)(Time.timeSinceLevelLoad * (float)this._fps) % (this._uvTieX * this._uvTieY);
        if (frameIndex != this._lastIndex)
        {
            int column = frameIndex % this._uvTieX;
            int row = frameIndex / this._uvTieX % this._uvTieY;
            // Rows count from the top. In a 4 by 2 grid at 10 fps, at 1.25 s the frame is 12 % 8 =
            // 4, giving column 0, row 1 and offset (0, 0).
            Vector2 offset = new Vector2((float)column * this._size.x, 1f - this._size.y - (float)row * this._size.y);
            this._myRenderer.material.SetTextureOffset("_MainTex", offset);
            this._myRenderer.material.SetTextureScale("_MainTex", this._size);
            this._lastIndex = frameIndex;
        }
    }
}
