/*
 * Leaves fading afterimages of skinned meshes. While enabled, each skinned renderer's current pose
 * is baked into a static mesh every gap seconds and placed at that renderer's world transform.
 * Each copy is destroyed after TTL seconds. When the TTL window runs out, DO restarts it, so
 * copies keep coming until StopNow.
 */
using UnityEngine;

public class ExtMat : MonoBehaviour {
	public Material mat ;
}

public class FakeMotionBlur : MonoBehaviour {
	public SkinnedMeshRenderer[] renders ;
	public Material mat ;
	public bool needTexture = false;
	public float TTL = 0.25f;
	public float gap = 0.05f ;
	private float count = 0 ;
	private float gapcount = 0 ;
	private bool isEnable = false ;
	
	void Start(){
		if( mat == null )
			mat = Resources.Load<Material>( "Materials/transparentMat" ) ;
	}
	
	void Update(){
		if( !isEnable ) return;
		
		if( count > 0 ){
			count-=Time.deltaTime;
			gapcount+=Time.deltaTime;
			// gapcount is reset to zero rather than reduced by gap, so leftover time is dropped;
			// with gap 0.05 and 0.03-second frames, copies appear every 0.06 seconds.
			if( gapcount >= gap ){
				gapcount = 0 ;
				Clone() ;
			}
		}else{
			DO();
		}
	}
	
	public void DO( float t = 0 ){
		// Passing 0 keeps the current TTL.
		if( t != 0 ){
			TTL = t ;
		}
		count = TTL;
		gapcount = 0 ;
	}
	
	private void Clone(){
		foreach( SkinnedMeshRenderer ren in renders ){
			Mesh mesh = new Mesh();
			ren.BakeMesh( mesh ) ;
		
			GameObject obj = new GameObject();
			MeshFilter fil = obj.AddComponent<MeshFilter>() ;
			fil.mesh = mesh ;
			MeshRenderer render = obj.AddComponent<MeshRenderer>() ;
			render.material = mat ;
			if( needTexture ) {
				render.material.mainTexture = ren.material.mainTexture ;
				Destroy( render.material , TTL );
			}
			obj.transform.position = ren.gameObject.transform.position ;
			// The copy has no parent, so the source's world scale becomes its local scale.
			obj.transform.localScale = ren.gameObject.transform.lossyScale ;
			obj.transform.rotation = ren.gameObject.transform.rotation ;
			Destroy( obj , TTL );
			Destroy( mesh , TTL );
		}
	}
	
	public void StartNow(){
		isEnable = true ;
	}
	
	public void StopNow(){
		isEnable = false ;
	}
	
}
