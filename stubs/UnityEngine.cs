// A plain stand-in for the game engine: only what the scripts, example/ and tests/ call. It renders nothing; the host sets Screen, Time, Application and Input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Has no effect here: AddComponent adds only the one component, where Unity also adds the
	/// required type if it is missing.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent (Type type) {} }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) {} }
	public class HideInInspector : Attribute {}

	public class Object
	{
		/// <summary>
		/// True for any non-null reference, as nothing can be destroyed here; in Unity a destroyed
		/// object also tests false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public GameObject () { transform = AddComponent<Transform>(); }
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		// Turns forward onto the target: pitch about x (positive looks down), yaw about y, no roll.
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
		}
		static float Degrees (double radians) { return (float) ((radians * 180 / Math.PI + 360) % 360); }
	}

	public class Camera : Component
	{
		const float fieldOfView = 60, near = 0.3f, far = 1000;
		public Matrix4x4 projectionMatrix;
		public void ResetProjectionMatrix ()
		{
			float f = 1 / (float) Math.Tan(fieldOfView * Math.PI / 360);
			projectionMatrix = new Matrix4x4 { m = new float[,] { { f * Screen.height / Screen.width, 0, 0, 0 }, { 0, f, 0, 0 }, { 0, 0, (near + far) / (near - far), 2 * near * far / (near - far) }, { 0, 0, -1, 0 } } };
		}
		/// <summary>
		/// Does nothing here, as there is no view matrix; Unity makes the camera's view follow its
		/// transform again.
		/// </summary>
		public void ResetWorldToCameraMatrix () {}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// A default Matrix4x4 has a null array here, so indexing or multiplying it throws, where
		/// Unity's default is all zeros.
		/// </summary>
		internal float[,] m;
		public float this[int row, int column] { get { return m[row, column]; } }
		public static Matrix4x4 Scale (Vector3 v) { return new Matrix4x4 { m = new float[,] { { v.x, 0, 0, 0 }, { 0, v.y, 0, 0 }, { 0, 0, v.z, 0 }, { 0, 0, 0, 1 } } }; }
		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b)
		{
			float[,] r = new float[4, 4];
			for (int i = 0; i < 16; i++)
				for (int k = 0; k < 4; k++)
					r[i / 4, i % 4] += a.m[i / 4, k] * b.m[k, i % 4];
			return new Matrix4x4 { m = r };
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	// Kept as its Euler angles in degrees; a vector turns about z, then x, then y.
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Turn(ref v.x, ref v.y, q.angles.z);
			Turn(ref v.y, ref v.z, q.angles.x);
			Turn(ref v.z, ref v.x, q.angles.y);
			return v;
		}
		static void Turn (ref float p, ref float q, float degrees)
		{
			double a = degrees * Math.PI / 180;
			float c = (float) Math.Cos(a), s = (float) Math.Sin(a), p0 = p;
			p = p0 * c - q * s;
			q = p0 * s + q * c;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static float LerpAngle (float a, float b, float t) { return Lerp(a, a + (((b - a) % 360 + 540) % 360 - 180), t); }
	}

	public static class GL { public static bool invertCulling; }
	public static class Time { public static float deltaTime; }
	public static class Screen { public static int width, height; }
	public static class Application { public static RuntimePlatform platform; }
	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] buttonsDown = new bool[3], buttonsHeld = new bool[3], buttonsUp = new bool[3];
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown (int button) { return buttonsDown[button]; }
		public static bool GetMouseButton (int button) { return buttonsHeld[button]; }
		public static bool GetMouseButtonUp (int button) { return buttonsUp[button]; }
		public static Touch GetTouch (int index) { return touches[index]; }
	}
}
