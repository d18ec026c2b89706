// Stand-in for the Unity 4 engine (not Unity itself): objects, game objects, components and Unity's null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects, game objects, components and Unity's null for the Host to drive.
	/// Making a game object, adding a component, SetActive and setting a parent each report to
	/// Host, which keeps the scene's lists and runs Destroy, Invoke and coroutines.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool Alive (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		/// <summary>Unity's null: a destroyed object is false, any live one true.</summary>
		public static implicit operator bool (Object o)
		{
			return Alive (o);
		}

		public static bool operator == (Object a, Object b)
		{
			bool aliveA = Alive (a), aliveB = Alive (b);
			if (!aliveA || !aliveB)
				return aliveA == aliveB;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		/// <summary>Destroyed at the end of this frame.</summary>
		public static void Destroy (Object obj)
		{
			Host.Destroy (obj, 0);
		}

		/// <summary>Destroyed at the end of the frame in which t seconds of game time have passed.</summary>
		public static void Destroy (Object obj, float t)
		{
			Host.Destroy (obj, t);
		}

		/// <summary>A copy of the game object with its children and components, at that pose.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// Only the turn about z is kept, unlike Unity, which keeps the whole rotation.
			GameObject copy = Host.Copy (source, position, rotation.zAngle);
			if (original is Component)
				return copy.GetComponent (original.GetType ());
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			return Host.FindObjectOfType (type);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)Host.FindObjectOfType (typeof(T));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab;
		internal bool activeSelfFlag = true;
		internal bool wasActive;
		/// <summary>
		/// Any string is taken here, unlike Unity, which throws when an undefined tag is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			isPrefab = Host.makingPrefab;
			AddComponent<Transform> ();
			Host.Register (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		/// <summary>Inactive when this object or any parent is.</summary>
		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (!t.gameObject.activeSelfFlag)
						return false;
				return true;
			}
		}

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value)
				return;
			activeSelfFlag = value;
			Host.ActivityChanged (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			Host.ComponentAdded (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform { get { return owner.transform; } }

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public Renderer renderer { get { return owner.renderer; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Animation animation { get { return owner.animation; } }
		public Camera camera { get { return owner.camera; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		/// <summary>Engine components copy their own state here when their object is instantiated.</summary>
		internal virtual void CopyFrom (Component source)
		{
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			// Setting it only changes the flag here; Unity also calls OnEnable or OnDisable.
			set { isEnabled = value; }
		}

		internal override void CopyFrom (Component source)
		{
			isEnabled = ((Behaviour)source).isEnabled;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float resumeAt;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Host.Invoke (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.Invoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName)
		{
			Host.CancelInvoke (this, methodName);
		}

		/// <summary>Runs the routine to its first yield now, the rest in later frames.</summary>
		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			// Any yielded value other than WaitForSeconds, another Coroutine included, waits one
			// frame here, while Unity waits for that coroutine to end.
			return Host.StartCoroutine (this, routine);
		}

		/// <summary>Stops this behaviour's running coroutines made by the iterator method of that name.</summary>
		public void StopCoroutine (string methodName)
		{
			// This also stops routines started from an IEnumerator, unlike Unity, whose string
			// form stops only those started by name.
			Host.StopCoroutine (this, methodName);
		}
	}

	/// <summary>Position, turn about z and scale, each relative to the parent.</summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 localPos;
		float localAngle;
		public Vector3 localScale = Vector3.one;

		internal float worldAngle { get { return parentTransform == null ? localAngle : parentTransform.worldAngle + localAngle; } }

		internal Vector3 lossyScale {
			get {
				if (parentTransform == null)
					return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		static Vector3 Turn (Vector3 v, float degrees)
		{
			float r = degrees * Mathf.Deg2Rad;
			float c = (float)Math.Cos (r), s = (float)Math.Sin (r);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		/// <summary>A point in this transform's own space, in the world.</summary>
		internal Vector3 TransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + Turn (new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z), worldAngle);
		}

		internal Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Turn (p - position, -worldAngle);
			return new Vector3 (Divide (v.x, s.x), Divide (v.y, s.y), Divide (v.z, s.z));
		}

		static float Divide (float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint (localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		/// <summary>z is the heading in degrees, 0 to 360.</summary>
		public Vector3 eulerAngles {
			get {
				float z = worldAngle % 360f;
				if (z < 0)
					z += 360f;
				return new Vector3 (0, 0, z);
			}
			// x and y are ignored here, unlike Unity, which keeps all three axes.
			set { localAngle = parentTransform == null ? value.z : value.z - parentTransform.worldAngle; }
		}

		public Vector3 right { get { return Turn (Vector3.right, worldAngle); } }
		public Vector3 up { get { return Turn (Vector3.up, worldAngle); } }

		/// <summary>Setting it keeps the world pose.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				float angle = worldAngle;
				Vector3 scale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				eulerAngles = new Vector3 (0, 0, angle);
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3 (Divide (scale.x, p.x), Divide (scale.y, p.y), Divide (scale.z, p.z));
				Host.ActivityChanged (gameObject);
			}
		}

		public void Translate (Vector3 translation)
		{
			Translate (translation, Space.Self);
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : Turn (translation, worldAngle);
		}

		internal override void CopyFrom (Component source)
		{
			Transform t = (Transform)source;
			localPos = t.localPos;
			localAngle = t.localAngle;
			localScale = t.localScale;
		}
	}
}
