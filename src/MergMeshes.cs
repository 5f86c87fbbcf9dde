using UnityEngine;
 
[RequireComponent (typeof(MeshRenderer))]
[RequireComponent (typeof(MeshFilter))]
 
public class MergMeshes : MonoBehaviour 
{
		//If you have a parent object and wish to combine all of its children into one object attach this to the parent - a combined object will be made containing all the children objects
 
		void Start () 
		{
				// GetComponentsInChildren also returns this object's own MeshFilter, so its
				// current mesh is merged too, and it is turned off in the loop.
				MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
				CombineInstance[] combine = new CombineInstance[meshFilters.Length];
 
				int i = 0;
				while (i < meshFilters.Length) 
				{
						combine[i].mesh = meshFilters[i].sharedMesh;
						// Each child's placement relative to this object is baked into the combined mesh.
						combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
						meshFilters[i].gameObject.active  = false;
 
						i++;
				}
				transform.GetComponent<MeshFilter>().mesh = new Mesh ();
				transform.GetComponent<MeshFilter>().mesh.CombineMeshes (combine);
				// The parent was turned off in the loop along with its children and is turned back
				// on here.
				transform.gameObject.active  = true;
		}
}
