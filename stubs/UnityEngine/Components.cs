// Stands in for the engine's built-in components; it is not the engine's own code.
// Nothing is drawn and nothing is simulated beyond what is written here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A named placeholder: there is no art.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A named placeholder: there is no sound.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Texture2D : Object
	{
		byte[] bytes;
		public Texture2D(byte[] bytes) { this.bytes = bytes; }
		/// <summary>The bytes that were loaded.</summary>
		public byte[] GetRawTextureData() { return bytes; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public static class Screen
	{
		/// <summary>The host's window size.</summary>
		public static int width = 800, height = 480;
		public static int sleepTimeout;
	}

	/// <summary>An orthographic view of orthographicSize half-height around its transform's position, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (go.tag == "MainCamera" && go.activeInHierarchy) return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2 * orthographicSize) + 0.5f, w.z - p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
		}
	}

	/// <summary>Keeps the velocity that torque adds; nothing moves by physics.</summary>
	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;
		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque; }
	}

	public class Rigidbody2D : Component
	{
		public float angularVelocity;
		public Vector2 velocity;
		public void AddTorque(float torque) { angularVelocity += torque; }
		public void AddForce(Vector2 force, ForceMode2D mode) { velocity = (Vector3)velocity + (Vector3)force; }
	}

	/// <summary>Sized by its object's scale; rotation is not taken into account.</summary>
	public abstract class Collider2D : Behaviour
	{
		internal Vector2 centre { get { return transform.position; } }
		internal abstract bool contains(Vector2 point);
		/// <summary>The point of this collider nearest the given one.</summary>
		internal abstract Vector2 nearest(Vector2 point);

		internal bool overlaps(Collider2D other)
		{
			CircleCollider2D circle = other as CircleCollider2D;
			if (circle != null) return Vector2.Distance(nearest(circle.centre), circle.centre) < circle.worldRadius;
			circle = this as CircleCollider2D;
			if (circle != null) return other.overlaps(this);
			BoxCollider2D a = (BoxCollider2D)this, b = (BoxCollider2D)other;
			return Math.Abs(a.centre.x - b.centre.x) < (a.extents.x + b.extents.x)
				&& Math.Abs(a.centre.y - b.centre.y) < (a.extents.y + b.extents.y);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 extents { get { return new Vector2(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2); } }
		internal override bool contains(Vector2 p) { return Math.Abs(p.x - centre.x) <= extents.x && Math.Abs(p.y - centre.y) <= extents.y; }
		internal override Vector2 nearest(Vector2 p)
		{
			return new Vector2(Math.Clamp(p.x, centre.x - extents.x, centre.x + extents.x), Math.Clamp(p.y, centre.y - extents.y, centre.y + extents.y));
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float worldRadius { get { return radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y)); } }
		internal override bool contains(Vector2 p) { return Vector2.Distance(p, centre) <= worldRadius; }
		internal override Vector2 nearest(Vector2 p)
		{
			float d = Vector2.Distance(p, centre);
			if (d <= worldRadius) return p;
			return (Vector3)centre + ((Vector3)p - (Vector3)centre) * (worldRadius / d);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The collider under the point that lies nearest the camera (lowest z), if any.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (Collider2D c in Engine.colliders())
			{
				if (c.contains(origin) && (hit.collider == null || c.transform.position.z < hit.collider.transform.position.z)) hit.collider = c;
			}
			return hit;
		}
	}

	/// <summary>Keeps what plays, so that it can be read.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		[NonSerialized] public List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volume) { oneShots.Add(clip); }
	}

	/// <summary>Keeps its bools. A clip's end event sends its message once the bool has been true for the clip's length of enabled time.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<(string boolName, float length, string message)> endEvents = new List<(string, float, string)>();
		Dictionary<string, float> running = new Dictionary<string, float>();

		public void SetBool(string name, bool value)
		{
			if (value && !GetBool(name)) running[name] = 0;
			if (!value) running.Remove(name);
			bools[name] = value;
		}

		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }

		/// <summary>For the scene: when the bool turns true, message is sent after length seconds.</summary>
		public void AddEndEvent(string boolName, float length, string message) { endEvents.Add((boolName, length, message)); }

		void Update()
		{
			foreach (var e in endEvents)
			{
				if (!running.ContainsKey(e.boolName)) continue;
				running[e.boolName] += Time.deltaTime;
				if (running[e.boolName] + 1e-4f >= e.length)
				{
					running.Remove(e.boolName);
					gameObject.SendMessage(e.message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public class RectTransform : Component
	{
		public Vector2 offsetMax, offsetMin;
	}

	public static class Canvas
	{
		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour { }

	/// <summary>Nothing scrolls; the value is kept.</summary>
	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
