// Stand-in for the Unity engine, not rebuilt: the members that the scripts, iTween and the example call, and the player loop (Engine.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		public bool activeSelf = true;
		public readonly Transform transform = new();
		public GameObject(string name, params Type[] components)
		{
			scene.Add(this);
			foreach (Type type in components) Add((Component)Activator.CreateInstance(type));
		}
		Component Add(Component component) { component.gameObject = this; components.Add(component); return component; }
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<(IEnumerator routine, float time, int frame)> routines = new();
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
		}
		internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		internal void Resume()
		{
			var due = routines.FindAll(r => r.frame < Time.frameCount && r.time <= Time.time);
			routines.RemoveAll(due.Contains);
			due.ForEach(r => StartCoroutine(r.routine));
		}
	}

	public static class Engine
	{
		public static void Frame()
		{
			List<GameObject> scene = GameObject.scene;
			List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in behaviours) if (scene == GameObject.scene) b.Call("Update");
			foreach (MonoBehaviour b in behaviours) if (scene == GameObject.scene) b.Resume();
			// Time advances a fixed 1/64 s whatever timeScale is, unlike Unity, where a timeScale
			// of 0 stops Time.time.
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.touches = [];
		}
	}

	public record WaitForSeconds(float seconds);
	public static class Time { public static float time, deltaTime = 1f / 64, timeScale = 1; internal static int frameCount; }
	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>
		/// Loading only records the name and empties the object list, unlike Unity, which also
		/// builds the new scene's objects.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; GameObject.scene = new(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live as key=value lines in a working-directory file and are reread on every call,
		/// unlike Unity's platform store.
		/// </summary>
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static int GetInt(string key) => Load().GetValueOrDefault(key);
		public static void SetInt(string key, int value) { var prefs = Load(); prefs[key] = value; File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll() => File.Delete(file);
	}

	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public static class Input
	{
		public static Touch[] touches = [];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}
	/// <summary>
	/// Height is fixed at 1920, unlike Unity, which reports the real screen.
	/// </summary>
	public static class Screen { public static int height = 1920; }

	public static class Random
	{
		static System.Random random = new();
		public static float value => (float)random.NextDouble();
		public static int Range(int min, int max) => min + Math.Sign(max - min) * random.Next(Math.Abs(max - min));
	}
	public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f); }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
	}
	public record struct Color(float r, float g, float b, float a);
	public class Sprite { public string name; }
	public class Material : Dictionary<string, Color> { public void SetColor(string name, Color value) => this[name] = value; }
	public class Transform { public Vector3 eulerAngles; }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class TrailRenderer : Component { public Material material = new(); }
	public class Rigidbody2D : Component { public Vector2 velocity; }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
