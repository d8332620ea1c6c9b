// Stand-in for the Unity engine: objects, components, the scene's hierarchy, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0) => Engine.removals.Add((obj, Time.time + t));
		public static void DestroyObject(Object obj) => Destroy(obj);

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			Clone(source, null, map);
			// Copies every instance field declared below Component or MonoBehaviour, private and
			// [NonSerialized] fields included, and remaps references into the cloned hierarchy.
			// Unity's Instantiate copies only serialized fields and leaves the rest as the new
			// instance initialises them.
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(pair.Key);
							f.SetValue(c, v is Object o && map.TryGetValue(o, out Object inClone) ? inClone : v);
						}
			map[source].name = source.name + "(Clone)";
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
				map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.scene.Add(this);
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.scene.Where(g => g.name == path[0]))
			{
				Transform t = g.transform;
				for (int i = 1; i < path.Length && t != null; i++)
					t = t.children.FirstOrDefault(c => c.gameObject.name == path[i]);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws a UnityException
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		readonly List<(string method, float at, float rate)> invokes = new List<(string, float, float)>();

		public void Invoke(string method, float delay) => invokes.Add((method, Time.time + delay, -1));
		public void InvokeRepeating(string method, float delay, float rate) => invokes.Add((method, Time.time + delay, rate));

		// Calls each due Invoke; a repeating one is called again for every period that has passed.
		internal void RunInvokes()
		{
			for (int i = 0; i < invokes.Count && !destroyed; i++)
			{
				var (method, at, rate) = invokes[i];
				if (at > Time.time)
					continue;
				if (rate < 0)
					invokes.RemoveAt(i);
				else
					invokes[i] = (method, at + rate, rate);
				i--;
				Send(method);
			}
		}

		// Messages are found by name, public or not, as Unity does.
		internal void Send(string message, params object[] args) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation.Rotate(localPosition);
			set => localPosition = parentTransform is null ? value : parentTransform.rotation.Inverse().Rotate(value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation.Times(localRotation);
			set => localRotation = parentTransform is null ? value.Normalized() : parentTransform.rotation.Inverse().Times(value.Normalized());
		}

		public void Translate(Vector3 translation, Space relativeTo) => position = position + rotation.Rotate(translation);
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation.Times(Quaternion.Euler(eulerAngles));
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		// Turns the forward axis towards the target, with the world up.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			var q = new Quaternion();
			q.eulerAngles = new Vector3(-(float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
			rotation = q;
		}
	}
}
