// Stand-in for the Unity engine's math types: Vector3, Quaternion, Matrix4x4, Color and Mathf, with
// just the members that the scripts and the other stand-ins call. It is not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				return length > 1e-5f ? this * (1 / length) : new Vector3 ();
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		/// <summary>
		/// Prints each coordinate with no fixed decimals, so (1, 0, 20) shows as "(1, 0, 20)".
		/// Unity's Vector3.ToString instead rounds every coordinate to a fixed number of decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>
		/// Degrees about z, then x, then y, in Unity's order.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (y, new Vector3 (0, 1, 0)) * Axis (x, new Vector3 (1, 0, 0)) * Axis (z, new Vector3 (0, 0, 1));
		}

		static Quaternion Axis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		/// <summary>
		/// Prints the components with no fixed decimals, unlike Unity, which formats each one to a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, z, w);
		}
	}

	/// <summary>
	/// An affine matrix kept as its three scaled, rotated axes and its translation.
	/// </summary>
	public struct Matrix4x4 {

		Vector3 right, up, forward, translation;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 {
				right = rotation * new Vector3 (scale.x, 0, 0),
				up = rotation * new Vector3 (0, scale.y, 0),
				forward = rotation * new Vector3 (0, 0, scale.z),
				translation = position
			};
		}

		public Vector3 MultiplyPoint3x4 (Vector3 point) {
			return right * point.x + up * point.y + forward * point.z + translation;
		}

		/// <summary>
		/// The rows of the inverse's turning part are the cross products of its columns over the determinant.
		/// </summary>
		public Matrix4x4 inverse {
			get {
				Vector3 a = Vector3.Cross (up, forward), b = Vector3.Cross (forward, right), c = Vector3.Cross (right, up);
				float det = Vector3.Dot (right, a);
				Matrix4x4 m = new Matrix4x4 {
					right = new Vector3 (a.x, b.x, c.x) * (1 / det),
					up = new Vector3 (a.y, b.y, c.y) * (1 / det),
					forward = new Vector3 (a.z, b.z, c.z) * (1 / det)
				};
				m.translation = m.MultiplyPoint3x4 (translation) * -1;
				return m;
			}
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			return new Matrix4x4 {
				right = a.MultiplyPoint3x4 (b.right) - a.translation,
				up = a.MultiplyPoint3x4 (b.up) - a.translation,
				forward = a.MultiplyPoint3x4 (b.forward) - a.translation,
				translation = a.MultiplyPoint3x4 (b.translation)
			};
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }

		/// <summary>
		/// Prints red as "RGBA(1, 0, 0, 1)". Unity's Color.ToString gives three fixed decimals,
		/// "RGBA(1.000, 0.000, 0.000, 1.000)".
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Mathf {

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		/// <summary>
		/// Halves round to the even number, as System.Math does.
		/// </summary>
		public static float Round (float f) {
			return (float)Math.Round (f);
		}
	}
}
