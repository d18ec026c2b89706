// Stand-in for the Unity 4 engine (not Unity itself): the engine's components, with no renderer,
// sound output or physics engine behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking down z; its view is 2 x orthographicSize high.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		float halfHeight { get { return orthographicSize; } }
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint (Vector3 p)
		{
			// This stub uses only the camera's position and treats every camera as orthographic;
			// Unity also applies the camera's rotation and, for a perspective camera, its field of
			// view.
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.y - c.y) / (2 * halfHeight) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (v.x - 0.5f) * 2 * halfWidth, c.y + (v.y - 0.5f) * 2 * halfHeight, c.z + v.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 v = WorldToViewportPoint (p);
			return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint (Vector3 s)
		{
			return new Vector3 (s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			return ViewportToWorldPoint (ScreenToViewportPoint (s));
		}

		internal bool Sees (Bounds b)
		{
			Vector3 c = transform.position;
			return Math.Abs (b.center.x - c.x) <= halfWidth + b.size.x / 2 && Math.Abs (b.center.y - c.y) <= halfHeight + b.size.y / 2;
		}

		internal override void CopyFrom (Component source)
		{
			base.CopyFrom (source);
			Camera c = (Camera)source;
			orthographicSize = c.orthographicSize;
			nearClipPlane = c.nearClipPlane;
		}
	}

	/// <summary>A blank placeholder: a name and a size in world units.</summary>
	public class Sprite : Object
	{
		public Sprite (string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds (Vector3.zero, new Vector3 (width, height, 0));
		}

		public Bounds bounds { get; private set; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset = Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material ownMaterial;
		internal bool wasVisible;

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material ()); }
			set { ownMaterial = value; }
		}

		/// <summary>The drawn size, turned and scaled with the object.</summary>
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				Vector3 size = localSize;
				float w = Math.Abs (size.x * s.x), h = Math.Abs (size.y * s.y);
				float r = transform.worldAngle * Mathf.Deg2Rad;
				float c = Math.Abs ((float)Math.Cos (r)), n = Math.Abs ((float)Math.Sin (r));
				return new Bounds (transform.position, new Vector3 (w * c + h * n, w * n + h * c, 0));
			}
		}

		internal virtual Vector3 localSize { get { return Vector3.zero; } }

		internal override void CopyFrom (Component source)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			sortingLayerName = r.sortingLayerName;
			sortingOrder = r.sortingOrder;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		internal override Vector3 localSize { get { return sprite == null ? Vector3.zero : sprite.bounds.size; } }

		internal override void CopyFrom (Component source)
		{
			base.CopyFrom (source);
			SpriteRenderer r = (SpriteRenderer)source;
			sprite = r.sprite;
			color = r.color;
		}
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Font : Object
	{
	}

	/// <summary>Screen-space text: placed by its transform in viewport units plus pixelOffset.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public int fontSize;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public Vector2 pixelOffset;

		internal override void CopyFrom (Component source)
		{
			base.CopyFrom (source);
			GUIText t = (GUIText)source;
			text = t.text;
			color = t.color;
			font = t.font;
			fontSize = t.fontSize;
			alignment = t.alignment;
			anchor = t.anchor;
			pixelOffset = t.pixelOffset;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			// Any name is accepted and stored here, and no state machine runs; in Unity, a
			// parameter missing from the controller only logs a warning.
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent> ();

		public AnimationClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }

		public void AddEvent (AnimationEvent evt)
		{
			events.Add (evt);
			events.Sort ((a, b) => a.time.CompareTo (b.time));
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal int nextEvent;
		float currentTime;

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }

		/// <summary>Setting it skips the events before that time.</summary>
		public float time {
			get { return currentTime; }
			set {
				currentTime = value;
				nextEvent = clip.events.FindAll (e => e.time < value).Count;
			}
		}
	}

	/// <summary>Plays one clip at a time; each event fires once as the clip's time passes it.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		AnimationClip defaultClip;
		AnimationState playing;
		public bool playAutomatically = true;

		public AnimationClip clip {
			get { return defaultClip; }
			set {
				defaultClip = value;
				if (value != null && !states.ContainsKey (value.name))
					AddClip (value, value.name);
			}
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			states [newName] = new AnimationState { clip = clip };
			if (defaultClip == null)
				defaultClip = clip;
		}

		public AnimationState this [string name] { get { return states [name]; } }

		public bool isPlaying { get { return playing != null; } }

		/// <summary>Plays the default clip from its start.</summary>
		public bool Play ()
		{
			if (defaultClip == null)
				return false;
			playing = states [defaultClip.name];
			playing.time = 0;
			return true;
		}

		/// <summary>Stops and rewinds.</summary>
		public void Stop ()
		{
			if (playing != null)
				playing.time = 0;
			playing = null;
		}

		internal void Advance (float deltaTime)
		{
			AnimationState state = playing;
			if (state == null)
				return;
			float time = state.time + deltaTime;
			List<AnimationEvent> events = state.clip.events;
			while (playing == state && state.nextEvent < events.Count && events [state.nextEvent].time <= time) {
				AnimationEvent e = events [state.nextEvent++];
				Host.SendMessage (gameObject, e.functionName, null);
			}
			if (playing != state)
				return;
			if (time >= state.length) {
				state.time = state.length;
				playing = null;
			} else
				state.time = time;
		}

		internal override void CopyFrom (Component source)
		{
			base.CopyFrom (source);
			Animation a = (Animation)source;
			foreach (KeyValuePair<string, AnimationState> s in a.states)
				AddClip (s.Value.clip, s.Key);
			defaultClip = a.defaultClip;
			playAutomatically = a.playAutomatically;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	/// <summary>Keeps what it would play; no sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// No sound is made, and isPlaying stays true until Stop, even after the clip's length
			// has passed; in Unity it turns false when a clip that does not loop ends.
			isPlaying = clip != null;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>A box: size and offset in the object's own units, turned and scaled with it.</summary>
	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Collider2D is itself the box here; in Unity it is a base class, and size belongs to
		/// BoxCollider2D.
		/// </summary>
		public Vector2 size = Vector2.one;
		public Vector2 offset = Vector2.zero;

		/// <summary>The box's four corners in the world.</summary>
		internal Vector2[] Corners ()
		{
			Vector2[] corners = new Vector2[4];
			for (int i = 0; i < 4; i++) {
				float sx = (i == 1 || i == 2) ? 0.5f : -0.5f, sy = i >= 2 ? 0.5f : -0.5f;
				corners [i] = transform.TransformPoint (new Vector3 (offset.x + size.x * sx, offset.y + size.y * sy, 0));
			}
			return corners;
		}

		/// <summary>Separating-axis test of two turned boxes.</summary>
		internal bool Overlaps (Collider2D other)
		{
			Vector2[] a = Corners (), b = other.Corners ();
			return !Separated (a, b) && !Separated (b, a);
		}

		static bool Separated (Vector2[] a, Vector2[] b)
		{
			for (int i = 0; i < 2; i++) {
				Vector2 edge = a [i + 1] - a [i];
				Vector2 axis = new Vector2 (-edge.y, edge.x);
				float minA, maxA, minB, maxB;
				Project (a, axis, out minA, out maxA);
				Project (b, axis, out minB, out maxB);
				if (maxA < minB || maxB < minA)
					return true;
			}
			return false;
		}

		static void Project (Vector2[] corners, Vector2 axis, out float min, out float max)
		{
			min = float.MaxValue;
			max = float.MinValue;
			foreach (Vector2 c in corners) {
				float d = c.x * axis.x + c.y * axis.y;
				min = Math.Min (min, d);
				max = Math.Max (max, d);
			}
		}

		internal override void CopyFrom (Component source)
		{
			base.CopyFrom (source);
			Collider2D c = (Collider2D)source;
			size = c.size;
			offset = c.offset;
		}
	}

	/// <summary>A marker: trigger pairs need one on at least one of the two objects.</summary>
	public class Rigidbody2D : Component
	{
	}
}
