// Stand-in for the Unity engine: time, input, screen, application, and the host's part (the scene, the build list, one frame step).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Fixed at timeScale over 60 in this stub, unlike Unity, where deltaTime is the measured
		/// length of the last frame scaled by timeScale.
		/// </summary>
		public static float deltaTime => timeScale / 60;
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, A, D, W, S, Space, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	// Fed by the host each frame.
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static Vector2? click;

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Application
	{
		internal static List<string> urls = new List<string>();
		internal static bool quit;

		public static string loadedLevelName { get; private set; }
		public static void LoadLevel(string name) => Engine.pending = Engine.levels.FindIndex(l => l.name == name);
		public static void LoadLevel(int index) => Engine.pending = index;
		/// <summary>
		/// Only records the address for the host to print, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => urls.Add(url);
		public static void Quit() => quit = true;

		internal static void Load(int index)
		{
			foreach (GameObject g in Engine.scene.ToList())
				Engine.Gone(g);
			Engine.removals.Clear();
			Engine.touching.Clear();
			loadedLevelName = Engine.levels[index].name;
			Time.timeSinceLevelLoad = 0;
			Engine.levels[index].build();
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	internal static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float at)> removals = new List<(Object, float)>();
		internal static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		internal static List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static int pending = -1;

		// Takes an object and its children out of the scene: it is never updated nor found, only instantiated.
		internal static GameObject Prefab(GameObject g)
		{
			scene.Remove(g);
			foreach (Transform child in g.transform.children)
				Prefab(child.gameObject);
			return g;
		}

		// One frame, in Unity's order.
		internal static void Step()
		{
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> all = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in all)
				b.Send("Update");
			foreach (MonoBehaviour b in all)
				b.RunInvokes();
			// Collision messages come after Update here, while Unity runs its physics step and
			// OnCollisionEnter before Update.
			Collide();
			GUI.buttons.Clear();
			foreach (MonoBehaviour b in all)
				b.Send("OnGUI");
			foreach (var due in removals.Where(r => r.at <= Time.time).ToList())
			{
				removals.Remove(due);
				if (due.obj is GameObject g)
					Remove(g);
				else if (due.obj is Component c && !c.destroyed)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			if (pending >= 0)
				Application.Load(pending);
			pending = -1;
			Input.before = new HashSet<KeyCode>(Input.held);
			Input.click = null;
		}

		static void Remove(GameObject g)
		{
			g.transform.parent?.children.Remove(g.transform);
			Gone(g);
		}

		internal static void Gone(GameObject g)
		{
			scene.Remove(g);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Gone(child.gameObject);
		}

		// Each pair of spheres that newly overlap gets OnCollisionEnter on both sides.
		static void Collide()
		{
			// Any two sphere colliders collide here with no Rigidbody, unlike Unity, which sends
			// OnCollisionEnter only when at least one side has a non-kinematic Rigidbody.
			List<SphereCollider> all = scene.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					SphereCollider a = all[i], b = all[j];
					float reach = a.radius + b.radius;
					if ((a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Hit(a, b);
					Hit(b, a);
				}
			touching = now;
		}

		static void Hit(SphereCollider self, SphereCollider other)
		{
			Vector3 p = self.transform.position, q = other.transform.position;
			var contact = new ContactPoint { point = (p + q) * 0.5f, normal = Vector3.From(System.Numerics.Vector3.Normalize((p - q).N)) };
			var collision = new Collision { gameObject = other.gameObject, contacts = new[] { contact } };
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				b.Send("OnCollisionEnter", collision);
		}
	}
}
