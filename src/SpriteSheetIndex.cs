/*
 * Shows one cell of a grid-sliced texture by setting the renderer material's main-texture scale
 * and offset, recomputing only when the index changes, while the enable field also switches the
 * renderer on or off.
 */
using UnityEngine;

public class SpriteSheetIndex : MonoBehaviour {
	
	//横向切片数量  
	public int uvTieX = 1; 
	
	//纵向切片数量  
	public int uvTieY = 1; 
	
	//切片索引
	public int index = 0;
	
	public bool enable = false;
	
	private int _lastIndex = -1;
	
	private Vector2 _size;
	
	private Renderer _myRenderer;
	
	void Start () {
		// 计算uv片段的大小  
		_size = new Vector2 (1.0f / uvTieX, 1.0f / uvTieY);  
		
		_myRenderer = GetComponent<Renderer>();
		
		if(_myRenderer==null)
		{
			this.enabled = false;
			return;
		}
		Update();
	}
	
	void Update () {
		_myRenderer.enabled = enable;
		if(!enable)
		{
			return;
		}
		if(index!=_lastIndex)
		{
			// 计算索引  
			int intIndexX = index % uvTieX; 
			// Indexes past the last cell wrap around through the modulo.
			int intIndexY = ((index / uvTieX) % uvTieY);  
        
			// 计算自动播放当前uv坐标  
			Vector2 offset = new Vector2(intIndexX * _size.x,  1f - _size.y -intIndexY * _size.y);  
			
			_myRenderer.material.SetTextureOffset ("_MainTex", offset);  
			
			_myRenderer.material.SetTextureScale ("_MainTex", _size);  
			
			_lastIndex = index;
		}
		
	}
	
	public void SetIndex(int i)
	{
		index = i;
	}
}
