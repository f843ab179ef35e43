// Stand-in for the Unity engine: what the scripts call, and Player to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// At the end of the frame.
		public static void Destroy(Object obj) => Player.timers.Add((0, () => Player.objects.Remove(obj as GameObject)));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The clone is always made active and the rotation is ignored, unlike Unity, where the
			// clone keeps the original's active state and takes the given rotation.
			var copy = (GameObject)original.MemberwiseClone();
			copy.name += "(Clone)";
			copy.components = copy.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.activeSelf = true;
			copy.transform.position = position;
			Player.objects.Add(copy);
			return copy;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Bounds
	{
		public Vector3 extents;
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		public List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => Player.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.Active().Where(g => g.tag == tag).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Player.timers.Add((Player.time + time, () => Send(methodName)));

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Player.timers.Add((Player.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), () => StartCoroutine(routine)));
			}
		}

		internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	// Orthographic, 10 units high.
	public class Camera : Component
	{
		public static Camera main => Player.All<Camera>().FirstOrDefault();

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x * 2 - Screen.width) * 5f / Screen.height, transform.position.y + (p.y * 2 - Screen.height) * 5f / Screen.height, p.z);
	}

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale;
		internal float speed;

		/// <summary>
		/// The body moves at once, unlike Unity, where it moves during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public class Collider2D : Component
	{
	}

	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine(gameObject.name + " plays");
		/// <summary>
		/// Does nothing here, unlike Unity, which pauses playback.
		/// </summary>
		public void Pause()
		{
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static KeyCode pressed;

		public static bool GetKeyDown(KeyCode key) => key == pressed;
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}

	public static class Random
	{
		public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them on disk
		/// between runs.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Player.next = Player.scenes[index];
		public static void LoadLevel(string name) => Player.next = name;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}
	}

	// Runs 50 frames a second.
	static class Player
	{
		public static string[] scenes;
		public static Action<string> build;
		public static string next;
		public static bool quit;
		public static double time;
		public static List<GameObject> objects = new();
		public static List<(double due, Action run)> timers = new();

		public static GameObject[] Active() => objects.Where(g => g.activeSelf).ToArray();
		public static T[] All<T>() => Active().SelectMany(g => g.components.OfType<T>()).ToArray();

		static void Send(string message, bool started)
		{
			foreach (var b in All<MonoBehaviour>().Where(b => b.gameObject.activeSelf && b.started == started))
			{
				b.started = true;
				b.Send(message);
			}
		}

		static bool Overlap(Component a, Component b)
		{
			Vector3 p = a.transform.position, q = b.transform.position, e = a.GetComponent<Renderer>().bounds.extents, f = b.GetComponent<Renderer>().bounds.extents;
			return Math.Abs(p.x - q.x) < e.x + f.x && Math.Abs(p.y - q.y) < e.y + f.y;
		}

		public static void Frame()
		{
			time += 0.02;
			Send("Start", false);
			Send("FixedUpdate", true);
			foreach (var body in All<Rigidbody2D>())
			{
				body.speed += 9.81f * body.gravityScale * 0.02f;
				body.transform.position.y -= body.speed * 0.02f;
			}
			var boxes = All<Collider2D>();
			foreach (var (m, b) in from a in boxes from b in boxes where a != b && Overlap(a, b) from m in a.gameObject.components.OfType<MonoBehaviour>() select (m, b))
			{
				// Sent on every frame the boxes overlap, unlike Unity, which sends it once when
				// contact begins.
				m.Send("OnTriggerEnter2D", b);
			}
			Send("Update", true);
			foreach (var timer in timers.Where(t => t.due <= time).ToArray())
			{
				timers.Remove(timer);
				timer.run();
			}
			Input.pressed = KeyCode.None;
			if (next != null)
			{
				objects.Clear();
				timers.Clear();
				Console.WriteLine("scene " + next);
				build(next);
				next = null;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
}
