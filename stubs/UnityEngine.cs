// A plain stand-in for the Unity engine: only what src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector2(float x, float y) { public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0); }
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	public struct Quaternion { public static Quaternion identity; }
	public record struct Color(float r, float g, float b, float a);
	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
	}
	public static class Random
	{
		public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
	}
	/// <summary>
	/// In Unity, deltaTime varies from frame to frame and time is read-only; here the frame time is
	/// always 0.02 and time is a field the host advances.
	/// </summary>
	public static class Time { public static float time, deltaTime = 0.02f; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Input
	{
		public static string key;
		public static bool GetKeyDown(string name) => name == key;
		public static bool GetMouseButtonDown(int button) => key == "mouse " + button;
	}

	public class GameObject
	{
		internal const BindingFlags AnyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public static List<GameObject> scene = new();
		public string name, tag;
		public List<Component> components = new();
		public Transform transform;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Add(transform = new());
			foreach (var type in types)
				Add((Component)Activator.CreateInstance(type));
			scene.Add(this);
		}
		internal void Add(Component component) { component.gameObject = this; components.Add(component); }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string method, object value = null)
		{
			foreach (var component in components)
				component.GetType().GetMethod(method, AnyMethod)?.Invoke(component, value == null ? null : new[] { value });
		}
		static string Path(Transform t) => (t.parent == null ? "" : Path(t.parent)) + "/" + t.gameObject.name;
		/// <summary>
		/// Only a full path from the root, such as "/Player/Body", matches here; Unity's Find also
		/// accepts a bare object name.
		/// </summary>
		public static GameObject Find(string path) => scene.Find(g => Path(g.transform) == path);
	}
	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public static Transform Instantiate(Component original, Vector3 position, Quaternion rotation)
		{
			var from = original.gameObject;
			var copy = new GameObject(from.name) { tag = from.tag, transform = { localPosition = position } };
			foreach (var component in from.components.Skip(1))
				copy.Add((Component)component.MemberwiseClone());
			return copy.transform;
		}
	}
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition, eulerAngles;
		/// <summary>
		/// Only parent offsets are added; Unity also applies parent rotation and scale.
		/// </summary>
		public Vector3 position => (parent?.position ?? default) + localPosition;
		public void Translate(Vector3 by) => localPosition += by;
		public void Rotate(Vector3 by) => eulerAngles += by;
	}
	public class MonoBehaviour : Component
	{
		public static List<IEnumerator> waiting = new();

		public void StartCoroutine(string method)
		{
			var routine = (IEnumerator)GetType().GetMethod(method, GameObject.AnyMethod).Invoke(this, null);
			if (routine.MoveNext())
				waiting.Add(routine);
		}
	}
	public class WaitForSeconds(float seconds) { public float until = Time.time + seconds; }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public record Collision2D(GameObject gameObject);
	public class AudioSource : Component
	{
		public int plays;
		/// <summary>
		/// The delay is ignored and nothing plays; the call is logged and counted.
		/// </summary>
		public void PlayDelayed(float delay) { Console.WriteLine("Sound " + gameObject.name); plays++; }
	}
	/// <summary>
	/// The property name is ignored, so every call overwrites the one color.
	/// </summary>
	public class Material { public Color color; public void SetColor(string name, Color color) => this.color = color; }
	public class Renderer : Component { public Material material = new(); }
	public class SpriteRenderer : Renderer { public Color color = new(1, 1, 1, 1); }
}

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { public static string requested; public static void LoadScene(string name) => requested = name; }
}
