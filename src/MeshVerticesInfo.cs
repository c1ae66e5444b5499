/*
 * At Start, finds the world-space lowest and highest vertices of the skinned renderer's shared
 * mesh. Update then writes them and their height difference to the renderer's material every
 * frame.
 */
using UnityEngine;

public class MeshVerticesInfo : MonoBehaviour
{
	// y起始点相关变量
	private float mMeshHeight;
	// 开始、结束点
	private Vector4 mBeginVertex = Vector4.zero;
	private Vector4 mEndVertex = Vector4.zero;

	// Use this for initialization
	void Start()
	{
		var skinnedMeshRenderer = this.GetComponent<SkinnedMeshRenderer>();
		if(skinnedMeshRenderer == null)
		{
			return;
		}

		// sharedMesh gives the unanimated vertices, so animation does not move these bounds.
		Mesh mesh = skinnedMeshRenderer.sharedMesh;
		if(mesh == null)
		{
			return;
		}

		Vector3[] Vertices = mesh.vertices;

		// These starting values are replaced by the first vertex inside the loop.
		mBeginVertex.y = float.MaxValue;
		mEndVertex.y = float.MinValue;

		int count = 0;
		foreach(Vector3 vertex in Vertices)
		{
			if(count <= 0)
			{
				mBeginVertex = vertex;
				mEndVertex = vertex;

				// 转换到世界空间
				mBeginVertex = transform.TransformPoint(vertex);
				mEndVertex = transform.TransformPoint(vertex);
			}

			Vector3 wldVertex = transform.TransformPoint(vertex);
			// Because of <= for the lowest and > for the highest, a tie keeps the last equal
			// vertex as the lowest and the first as the highest.
			if(wldVertex.y <= mBeginVertex.y)
			{
				mBeginVertex = wldVertex;
			}

			if(wldVertex.y > mEndVertex.y)
			{
				mEndVertex = wldVertex;
			}

			count++;
		}

		mMeshHeight = mEndVertex.y - mBeginVertex.y;
	}

	void Update()
	{
		// If Start returned early, these stay zero but are still written each frame.
		this.GetComponent<Renderer>().material.SetVector("_BeginVertex", mBeginVertex);
		this.GetComponent<Renderer>().material.SetVector("_EndVertex", mEndVertex);
		this.GetComponent<Renderer>().material.SetFloat("_MeshHeight", mMeshHeight);
	}
}
