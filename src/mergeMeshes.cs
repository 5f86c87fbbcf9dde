using UnityEngine;

/// <summary>
/// Merges every child MeshFilter's mesh into one mesh on this object, snaps its vertices to a 0.1
/// grid and gives it a MeshCollider built from the result.
/// </summary>
public class mergeMeshes : MonoBehaviour {

	[TextArea(3, 10)]
	public string Note = "Read/Write Enabled must be set to true on the import settings of each mesh";
	void Start ()
	{
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		for (int i=0; i< meshFilters.Length; i++)
		{
			combine[i].mesh = meshFilters[i].sharedMesh;
			// Each child's placement relative to this object is baked into the merged vertices.
			combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
		}
		// A MeshFilter that this object already has is used, as a second one can't be added.
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if (meshFilter == null) meshFilter = gameObject.AddComponent<MeshFilter>();
		meshFilter.mesh = new Mesh();
		meshFilter.mesh.CombineMeshes(combine);

		Mesh mesh = meshFilter.mesh;

		// get vertices
		
		var vertices = mesh.vertices;
		
		// loop through array of vertices, round each value
		
		for (var i = 0; i < vertices.Length; i++) {

			float x  = vertices[i].x;
			// Snapping to a tenth of a unit: 1.234 becomes 12.34, rounds to 12 and ends as 1.2
			// (within float precision), so nearby vertices of different parts land on one point.
			x*=10;
			x= Mathf.Round(x);
			x*=0.1f;
			
			float y  = vertices[i].y;
			y*=10;
			y= Mathf.Round(y);
			y*=0.1f;
			
			float z  = vertices[i].z;
			z*=10;
			z= Mathf.Round(z);
			z*=0.1f;
			
			vertices[i] = new Vector3(x, y, z);	}
		
		// assign array of vertices to the mesh
		
		mesh.vertices = vertices;


		// Normals are rebuilt after the snap because the vertices they came from have moved.
		meshFilter.mesh.RecalculateNormals();
		//clears exist meshcollider
		MeshCollider coll = gameObject.AddComponent<MeshCollider>();
		// Clearing sharedMesh before setting it makes the collider rebuild from the new mesh.
		coll.sharedMesh = null;
		coll.sharedMesh = transform.GetComponent<MeshFilter>().mesh;
	}

}
