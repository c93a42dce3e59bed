// Stand-in for the Unity engine's value types and clocks (not Unity itself), with only the
// members that src/ and the player call.
using System;

namespace UnityEngine {

public struct Vector3 {

	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator + (Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator - (Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator * (Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}

	/// <summary>
	/// Turns the direction along the arc and moves the length in a line; t is clamped to 0..1.
	/// </summary>
	public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
		t = Math.Clamp(t, 0, 1);
		float la = Magnitude(a), lb = Magnitude(b);
		double angle = Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1, 1));
		if(la < 1e-5f || lb < 1e-5f || Math.Sin(angle) < 1e-5)
			return a + (b - a) * t;
		Vector3 direction = (a * (float)(Math.Sin((1 - t) * angle) / la) + b * (float)(Math.Sin(t * angle) / lb)) * (float)(1 / Math.Sin(angle));
		return direction * (la + (lb - la) * t);
	}

	static float Magnitude (Vector3 v) {
		return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
	}

	public override string ToString () {
		return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
	}
}

public struct Quaternion {

	public static Quaternion identity;
}

public struct Color {

	public float r, g, b, a;

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public static class Mathf {

	public static float Lerp (float a, float b, float t) {
		return a + (b - a) * Math.Clamp(t, 0, 1);
	}

	/// <summary>
	/// A negative t leaves a negative remainder here, so PingPong(-1, 2) gives -1, while Unity
	/// gives 1.
	/// </summary>
	public static float PingPong (float t, float length) {
		return length - Math.Abs(t % (2 * length) - length);
	}

	/// <summary>
	/// Midpoints round away from zero here, so 2.5 gives 3, while Unity rounds them to even and
	/// gives 2.
	/// </summary>
	public static int RoundToInt (float f) {
		return (int)Math.Round(f, MidpointRounding.AwayFromZero);
	}
}

public static class Random {

	static System.Random random = new System.Random();

	public static void InitState (int seed) {
		random = new System.Random(seed);
	}

	/// <summary>
	/// The max is excluded.
	/// </summary>
	public static int Range (int min, int max) {
		return random.Next(min, max);
	}

	/// <summary>
	/// NextDouble stays below 1, so this never returns max, while Unity's float Range can return
	/// it.
	/// </summary>
	public static float Range (float min, float max) {
		return min + (float)random.NextDouble() * (max - min);
	}
}

public static class Time {

	public static float time;
	public static float deltaTime;
	public static float timeScale = 1;
}

}
