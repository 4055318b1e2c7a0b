// A plain stand-in of the engine, for running these scripts here: values, time, input, the camera
// and the application; input is fed by the host.
using System;
using System.Collections.Generic;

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

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1E-05f ? this * (1f / magnitude) : new Vector3();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color black => new Color(0f, 0f, 0f, 1f);

		public static Color Lerp(Color a, Color b, float t) =>
			new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Each frame is one fixed step, so deltaTime is the fixed step everywhere.</summary>
	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => fixedDeltaTime;
		public static float time => Host.frame * fixedDeltaTime;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public enum KeyCode { R, Escape, LeftArrow, RightArrow, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Space, Mouse0, Mouse1 }

	/// <summary>The host sets the mouse position and the keys and mouse buttons held; a Down call is
	/// true only in the frame the press began. "Fire1" is mouse button 0, "Fire2" button 1.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> last = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		internal static void Frame()
		{
			down.Clear();
			down.UnionWith(held);
			down.ExceptWith(last);
			last.Clear();
			last.UnionWith(held);
		}

		public static bool anyKey => held.Count > 0;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static bool GetButton(string buttonName) => GetMouseButton(buttonName == "Fire1" ? 0 : 1);
		public static bool GetButtonDown(string buttonName) => GetMouseButtonDown(buttonName == "Fire1" ? 0 : 1);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		/// <summary>Orthographic: the screen's height spans twice orthographicSize; z is the depth from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}
	}

	public static class Application
	{
		public static int loadedLevel => Host.level;
		public static string loadedLevelName => Host.scenes[Host.level].name;

		/// <summary>Takes effect at the end of the frame; an index with no scene is logged and ignored.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Count)
				Debug.LogError("No scene " + index + " in the build");
			else
				Host.pending = index;
		}

		public static void Quit() => Host.quit = true;
	}
}
