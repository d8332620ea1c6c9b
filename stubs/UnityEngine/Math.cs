// Stand-in for the Unity engine: vectors, quaternions, Mathf and Random; the maths hands on to System.Numerics.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Equal when closer than 1e-5, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();

		internal SN.Vector3 N => new SN.Vector3(x, y, z);
		internal static Vector3 From(SN.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Vector2
	{
		public float x, y;
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal static Quaternion identity => From(SN.Quaternion.Identity);

		// Degrees, applied z first, then x, then y, as in Unity.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = Rotate(Vector3.forward), u = Rotate(Vector3.up), r = Rotate(new Vector3(1, 0, 0));
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
			}
			set => this = Euler(value);
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			SN.Vector3 a = SN.Vector3.Normalize(fromDirection.N), b = SN.Vector3.Normalize(toDirection.N);
			float dot = SN.Vector3.Dot(a, b);
			if (dot < -0.999999f)
				return From(SN.Quaternion.CreateFromAxisAngle(SN.Vector3.Normalize(Math.Abs(a.X) < 0.9f ? SN.Vector3.Cross(a, SN.Vector3.UnitX) : SN.Vector3.Cross(a, SN.Vector3.UnitY)), MathF.PI));
			SN.Vector3 axis = SN.Vector3.Cross(a, b);
			return From(SN.Quaternion.Normalize(new SN.Quaternion(axis, 1 + dot)));
		}

		static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
		internal static Quaternion Euler(Vector3 e) => From(SN.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180));
		internal SN.Quaternion N => new SN.Quaternion(x, y, z, w);
		internal static Quaternion From(SN.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		internal Vector3 Rotate(Vector3 v) => Vector3.From(SN.Vector3.Transform(v.N, N));
		internal Quaternion Times(Quaternion q) => From(N * q.N);
		internal Quaternion Inverse() => From(SN.Quaternion.Inverse(N));
		internal Quaternion Normalized() => From(SN.Quaternion.Normalize(N));
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		// A critically damped spring that reaches the target in about smoothTime seconds.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this one has no maxSpeed limit and no check that stops it
			// from overshooting the target.
			float omega = 2 / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			return target + (change + temp) * exp;
		}

		// The same over the shortest turn.
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float delta = ((target - current) % 360 + 540) % 360 - 180;
			return SmoothDamp(current, current + delta, ref currentVelocity, smoothTime);
		}

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		// Both ends included.
		public static float Range(float min, float max) => min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
		// The upper end excluded.
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
	}
}
