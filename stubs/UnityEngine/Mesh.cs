// Stand-in for the Unity engine's meshes: Mesh, CombineInstance, MeshFilter, MeshRenderer and
// MeshCollider, with the real arithmetic of CombineMeshes and RecalculateNormals. It is not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Mesh : Object {

		Vector3[] points = new Vector3[0];

		/// <summary>
		/// A copy, as in Unity: changes show only once the array is assigned back.
		/// </summary>
		public Vector3[] vertices {
			get { return (Vector3[])points.Clone (); }
			set { points = (Vector3[])value.Clone (); }
		}

		public int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];

		/// <summary>
		/// Appends each mesh's vertices moved by its matrix and its triangles offset to them; a
		/// missing mesh is skipped.
		/// </summary>
		public void CombineMeshes (CombineInstance[] combine) {
			List<Vector3> merged = new List<Vector3> ();
			List<int> indices = new List<int> ();
			foreach (CombineInstance part in combine) {
				if (part.mesh == null) continue;
				int offset = merged.Count;
				merged.AddRange (part.mesh.points.Select (part.transform.MultiplyPoint3x4));
				indices.AddRange (part.mesh.triangles.Select (i => i + offset));
			}
			points = merged.ToArray ();
			triangles = indices.ToArray ();
			normals = new Vector3[0];
		}

		/// <summary>
		/// Each vertex gets the normalised sum of its triangles' area-weighted normals, a triangle
		/// facing the side from which its corners run clockwise.
		/// </summary>
		public void RecalculateNormals () {
			Vector3[] sums = new Vector3[points.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3) {
				Vector3 a = points [triangles [i]];
				Vector3 face = Vector3.Cross (points [triangles [i + 1]] - a, points [triangles [i + 2]] - a);
				for (int corner = 0; corner < 3; corner++) {
					sums [triangles [i + corner]] += face;
				}
			}
			normals = sums.Select (sum => sum.normalized).ToArray ();
		}

		public override string ToString () {
			return "Mesh" + string.Join (" ", points);
		}
	}

	public struct CombineInstance {

		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component {

		public Mesh mesh;

		public Mesh sharedMesh {
			get { return mesh; }
			set { mesh = value; }
		}
	}

	public class MeshRenderer : Component {
	}

	public class MeshCollider : Component {

		public Mesh sharedMesh;
	}
}
