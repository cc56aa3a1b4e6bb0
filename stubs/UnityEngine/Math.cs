// Stand-in for the Unity engine, which can't be had here: vectors, rotations and the maths helpers
// that the game's scripts call. Angles are in degrees; rotations apply z, then x, then y.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Any index other than 0 or 1 reads z in this stub, whereas Unity throws
		/// IndexOutOfRangeException for indexes outside 0 to 2.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Vector4
	{
		public static Vector4 zero { get { return new Vector4(); } }
	}

	public struct Quaternion
	{
		N.Quaternion value;

		public static Quaternion identity { get { return new Quaternion { value = N.Quaternion.Identity }; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { value = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		/// <summary>
		/// Read back from the turned axes, each angle in 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = this * Vector3.forward, right = this * new Vector3(1, 0, 0), up = this * Vector3.up;
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-forward.y, -1, 1))), Degrees(Math.Atan2(forward.x, forward.z)), Degrees(Math.Atan2(right.y, up.y)));
			}
		}

		static float Degrees(double radians)
		{
			return ((float)(radians / Mathf.Deg2Rad) % 360 + 360) % 360;
		}

		/// <summary>
		/// Faces forward with the world's up kept up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 look = forward.normalized;
			return Euler(-Degrees(Math.Asin(look.y)), Degrees(Math.Atan2(look.x, look.z)), 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { value = N.Quaternion.Slerp(a.value, b.value, Mathf.Clamp01(t)) };
		}

		internal static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion { value = N.Quaternion.Inverse(rotation.value) };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion { value = a.value * b.value };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.value);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
		public static Color black { get { return new Color { a = 1 }; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }

		static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360;
			return delta > 180 ? delta - 360 : delta < -180 ? delta + 360 : delta;
		}

		/// <summary>
		/// A critically damped spring toward target that reaches it in about smoothTime.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this stub has no maxSpeed limit and no check that stops
			// the result from overshooting target.
			float omega = 2 / Max(0.0001f, smoothTime);
			float x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}

		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			return SmoothDamp(current, current + DeltaAngle(current, target), ref currentVelocity, smoothTime);
		}
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with a fixed value, so every run draws the same sequence, unlike
		/// Unity, whose generator is seeded differently at each start.
		/// </summary>
		static System.Random source = new System.Random(1);

		/// <summary>
		/// From min up to but not including max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}
}
