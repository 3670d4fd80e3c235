/*
 * Turns the attached mesh inside out once at start by negating every normal and reversing the
 * winding of every triangle in each submesh, so its faces render from the other side. A
 * MeshCollider, if present, then gets the flipped mesh.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour {
	void Start () {
	  MeshFilter filter = GetComponent (typeof (MeshFilter)) as MeshFilter;
		if (filter != null) 
		{
			Mesh mesh = filter.mesh;
			
			Vector3[] normals = mesh.normals;
			for (int i = 0; i < normals.Length; i++)
				normals[i] = -normals[i];
			mesh.normals = normals;
			
			for (int m = 0; m < mesh.subMeshCount; m++)
			{
				int[] triangles = mesh.GetTriangles(m);
				// Swapping the first two indices reverses winding: the triangle (a, b, c) becomes
				// (b, a, c).
				for (int i = 0; i < triangles.Length; i+=3)
				{
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
		}
		// An object without a MeshCollider keeps only the flipped mesh.
		MeshCollider meshCollider = GetComponent<MeshCollider>();
		if (meshCollider != null)
			meshCollider.sharedMesh = filter.mesh;
	}
}
