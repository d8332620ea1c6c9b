// Stand-in for the Unity engine: GUI, camera, renderer, audio, colliders and collisions. Nothing is drawn or played; each keeps what it would be told.
using System.Collections.Generic;

namespace UnityEngine
{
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

	public enum ScaleMode { StretchToFill }

	public enum Space { Self }

	public class Texture : Object { }

	public class GUIStyle { }

	public class GUISkin : Object { }

	public static class GUI
	{
		internal static List<string> buttons = new List<string>();

		public static GUISkin skin { get; set; }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

		// True when the host's click of this frame lies inside; GUI space is measured down from the top.
		public static bool Button(Rect position, string text)
		{
			buttons.Add(text);
			if (!(Input.click is Vector2 c))
				return false;
			float y = Screen.height - c.y;
			return c.x >= position.x && c.x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		(Renderer owner, Material material) instance;

		// Each renderer gets a material of its own on first use, as in Unity; a clone does not share it.
		public Material material
		{
			get
			{
				if (!ReferenceEquals(instance.owner, this))
					instance = (this, new Material { mainTexture = instance.material?.mainTexture });
				return instance.material;
			}
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		// Inside the screen rect at the position times the screen size, plus pixelInset.
		public bool HitTest(Vector2 screenPoint)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPoint.x >= x && screenPoint.x < x + pixelInset.width && screenPoint.y >= y && screenPoint.y < y + pixelInset.height;
		}
	}

	public class SphereCollider : Component
	{
		public float radius;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}
