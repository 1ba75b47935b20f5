// A plain stand-in for the Unity engine: its value types, with only what src/ and the host use.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

	// As in the engine, two vectors closer than 1e-5 count as equal.
	public static bool operator ==(Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
	}
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

	/// <summary>
	/// Prints up to two decimals and drops trailing zeros, where Unity prints a fixed number of
	/// decimals.
	/// </summary>
	public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	// Degrees, turned about z, then x, then y, as in the engine.
	public static Quaternion Euler(float x, float y, float z) {
		return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
	}

	static Quaternion Axis(float ax, float ay, float az, float degrees) {
		double half = degrees * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		// v + 2w(q x v) + 2 q x (q x v), with q its vector part
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Cross(u, v) * 2;
		return v + t * q.w + Cross(u, t);
	}

	static Vector3 Cross(Vector3 a, Vector3 b) {
		return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}
}

public struct Ray {
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction) {
		// A zero direction gives NaN components in this stub, while Unity, normalizing, gives a
		// zero vector.
		float m = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
		this.origin = origin;
		this.direction = direction * (1 / m);
	}
}

public struct RaycastHit {
	public float distance;
	public Collider collider;
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public enum Space { World, Self }

public enum KeyCode { Space, Tab }
}
