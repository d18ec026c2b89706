// Stand-in for the Unity 4 engine (not Unity itself): the part of the player that loads scenes and
// runs frames. The example (and the tests) build each scene in code and drive it through here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds of one frame before Time.timeScale.</summary>
		public const float Step = 1f / 60f;

		/// <summary>Each scene's builder, by the name Application.LoadLevel uses.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();

		/// <summary>Exceptions the scripts threw; like Unity, the frame goes on after printing one.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		/// <summary>Where Debug.Log and errors print.</summary>
		public static Action<string> Output = Console.WriteLine;

		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }

		/// <summary>The frame at whose end the current scene was loaded.</summary>
		public static int LoadFrame { get; private set; }

		internal static string pendingScene;
		static GameObject pressed;
		internal static bool makingPrefab;
		static int building;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
			public int frame;
		}

		class PendingDestroy
		{
			public Object target;
			public float due;
		}

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<Invocation> invocations = new List<Invocation> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>The scene's live objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects {
			get {
				foreach (GameObject o in objects.ToArray ())
					if (o)
						yield return o;
			}
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject o in Objects)
				if (o.name == name && o.activeInHierarchy)
					return o;
			return null;
		}

		/// <summary>A template for Instantiate: not in the scene, so it gets no messages and no physics.</summary>
		public static GameObject Prefab (string name)
		{
			makingPrefab = true;
			try {
				return new GameObject (name);
			} finally {
				makingPrefab = false;
			}
		}

		/// <summary>Clears the scene, time, saved values, input and the random sequence.</summary>
		public static void Reset ()
		{
			Clear ();
			SceneName = null;
			pendingScene = null;
			QuitRequested = false;
			FrameCount = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll ();
			AudioListener.pause = false;
			Random.seed = 0;
			Errors.Clear ();
			Input.touches.Clear ();
			Input.keyDown = KeyCode.None;
		}

		/// <summary>Destroys every object, builds the named scene, then runs every Awake.</summary>
		public static void LoadScene (string name)
		{
			Clear ();
			pendingScene = null;
			SceneName = name;
			LoadFrame = FrameCount;
			Action build;
			if (!Scenes.TryGetValue (name, out build)) {
				Print ("Scene '" + name + "' couldn't be loaded: it is not built");
				return;
			}
			building++;
			try {
				build ();
			} finally {
				building--;
			}
			Activate (objects.ToArray ());
		}

		static void Clear ()
		{
			foreach (GameObject o in objects)
				MarkDestroyed (o);
			objects.Clear ();
			behaviours.Clear ();
			invocations.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			contacts.Clear ();
		}

		/// <summary>Runs one frame with the given touches and key.</summary>
		static void Frame (Touch[] touches, KeyCode key, GameObject mouseDown, GameObject mouseUp, Vector3 mouse)
		{
			FrameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.touches.Clear ();
			Input.touches.AddRange (touches);
			Input.keyDown = key;
			Input.mousePosition = mouse;

			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (!b.started && b.awoken && Runs (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			// As in Unity, Start runs first: a collider it turns off takes no tap.
			if (mouseDown && Tappable (mouseDown)) {
				pressed = mouseDown;
				SendMessage (mouseDown, "OnMouseDown", null);
			}
			if (mouseUp && mouseUp == pressed) {
				pressed = null;
				SendMessage (mouseUp, "OnMouseUp", null);
			}
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b.started && Runs (b))
					Call (b, "Update", null);
			RunInvocations ();
			RunCoroutines ();
			foreach (GameObject o in Objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray ())
						if (c is Animation && ((Animation)c).enabled)
							((Animation)c).Advance (Time.deltaTime);
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b.started && Runs (b))
					Call (b, "OnGUI", null);
			if (Time.timeScale > 0)
				Triggers ();
			Visibility ();
			RunDestroys ();
			Input.touches.Clear ();
			Input.keyDown = KeyCode.None;
			if (pendingScene != null)
				LoadScene (pendingScene);
		}

		public static void Frame ()
		{
			Frame (new Touch[0], KeyCode.None, null, null, Input.mousePosition);
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++)
				Frame ();
		}

		/// <summary>Runs the frames of that many seconds.</summary>
		public static void Wait (float seconds)
		{
			Frames ((int)Math.Round (seconds / Step));
		}

		/// <summary>
		/// Taps the first active object of that name with an enabled Collider2D: a touch begins at its
		/// screen point with OnMouseDown in one frame and ends with OnMouseUp in the next. Without a
		/// touch it is a mouse click.
		/// </summary>
		public static bool Tap (string name, bool touch = true)
		{
			GameObject target = null;
			foreach (GameObject o in Objects)
				if (o.name == name && Tappable (o)) {
					target = o;
					break;
				}
			if (target == null)
				return false;
			Vector3 p = ScreenPoint (target);
			Frame (touch ? new[] { NewTouch (TouchPhase.Began, p) } : new Touch[0], KeyCode.None, target, null, p);
			Frame (touch ? new[] { NewTouch (TouchPhase.Ended, p) } : new Touch[0], KeyCode.None, null, target, p);
			return true;
		}

		/// <summary>A touch at a screen point: it begins in one frame and ends in the next.</summary>
		public static void Touch (float x, float y)
		{
			Drag (x, y, x, y, 0);
		}

		/// <summary>A touch that begins at the first point, moves in steps and ends at the second.</summary>
		public static void Drag (float x1, float y1, float x2, float y2, int steps = 10)
		{
			Vector2 a = new Vector2 (x1, y1), b = new Vector2 (x2, y2);
			Frame (new[] { NewTouch (TouchPhase.Began, a) }, KeyCode.None, null, null, a);
			for (int i = 1; i <= steps && !QuitRequested; i++) {
				Vector2 p = Vector2.Lerp (a, b, (float)i / steps);
				Frame (new[] { NewTouch (TouchPhase.Moved, p) }, KeyCode.None, null, null, p);
			}
			if (!QuitRequested)
				Frame (new[] { NewTouch (TouchPhase.Ended, b) }, KeyCode.None, null, null, b);
		}

		/// <summary>A key press: GetKeyDown answers true for one frame.</summary>
		public static void Key (KeyCode key)
		{
			Frame (new Touch[0], key, null, null, Input.mousePosition);
		}

		static Touch NewTouch (TouchPhase phase, Vector2 position)
		{
			return new Touch { phase = phase, position = position };
		}

		/// <summary>Active, with an enabled Collider2D and a script that takes OnMouseDown or OnMouseUp.</summary>
		public static bool Tappable (GameObject o)
		{
			if (!o.activeInHierarchy)
				return false;
			Collider2D c = o.GetComponent<Collider2D> ();
			if (!c || !c.enabled)
				return false;
			foreach (Component b in o.components)
				if (b is MonoBehaviour && (Method (b.GetType (), "OnMouseDown") != null || Method (b.GetType (), "OnMouseUp") != null))
					return true;
			return false;
		}

		/// <summary>Where an object shows on the screen, through the camera that sees it.</summary>
		public static Vector3 ScreenPoint (GameObject o)
		{
			Camera first = null;
			foreach (Camera cam in Cameras ()) {
				first = first ?? cam;
				Vector3 v = cam.WorldToViewportPoint (o.transform.position);
				if (v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
					return cam.WorldToScreenPoint (o.transform.position);
			}
			return first == null ? o.transform.position : first.WorldToScreenPoint (o.transform.position);
		}

		static List<Camera> Cameras ()
		{
			List<Camera> cameras = new List<Camera> ();
			foreach (GameObject o in Objects)
				if (o.activeInHierarchy && o.camera && o.camera.enabled)
					cameras.Add (o.camera);
			return cameras;
		}

		static bool Runs (MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Print (string line)
		{
			Output (line);
		}

		// ---- objects and components ----

		internal static void Register (GameObject o)
		{
			if (o.isPrefab)
				return;
			objects.Add (o);
			o.wasActive = building == 0;
		}

		internal static void ComponentAdded (Component c)
		{
			if (c.gameObject.isPrefab)
				return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			behaviours.Add (b);
			if (building == 0 && c.gameObject.activeInHierarchy)
				Awake (b);
		}

		static void Awake (MonoBehaviour b)
		{
			if (b.awoken || !b)
				return;
			b.awoken = true;
			Call (b, "Awake", null);
		}

		/// <summary>Objects that become active get their Awake and start their clips.</summary>
		internal static void ActivityChanged (GameObject root)
		{
			if (building > 0 || root.isPrefab)
				return;
			List<GameObject> subtree = new List<GameObject> ();
			Collect (root, subtree);
			List<GameObject> woken = new List<GameObject> ();
			foreach (GameObject o in subtree) {
				bool active = o.activeInHierarchy;
				if (active && !o.wasActive)
					woken.Add (o);
				else if (!active && o.wasActive) {
					coroutines.RemoveAll (c => c.owner.gameObject == o);
					if (o.animation)
						o.animation.Stop ();
				}
				o.wasActive = active;
			}
			Activate (woken.ToArray ());
		}

		static void Activate (GameObject[] woken)
		{
			foreach (GameObject o in woken)
				o.wasActive = o.activeInHierarchy;
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (Array.IndexOf (woken, b.gameObject) >= 0 && b.gameObject.activeInHierarchy)
					Awake (b);
			foreach (GameObject o in woken)
				if (o && o.activeInHierarchy && o.animation && o.animation.playAutomatically)
					o.animation.Play ();
		}

		static void Collect (GameObject o, List<GameObject> into)
		{
			into.Add (o);
			foreach (Transform child in o.transform.children.ToArray ())
				Collect (child.gameObject, into);
		}

		internal static Object FindObjectOfType (Type type)
		{
			foreach (GameObject o in Objects)
				if (o.activeInHierarchy) {
					Component c = o.GetComponent (type);
					if (c)
						return c;
				}
			return null;
		}

		/// <summary>
		/// Copies an object with its children. Engine components copy their state; scripts get their
		/// public fields, with references into the copied tree pointed at the copies. Awake runs after.
		/// </summary>
		internal static GameObject Copy (GameObject source, Vector3 position, float angle)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<GameObject> made = new List<GameObject> ();
			GameObject copy;
			building++;
			try {
				copy = CopyTree (source, null, map, made);
				foreach (GameObject o in made)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
								Object value = f.GetValue (c) as Object;
								Object mapped;
								if (!ReferenceEquals (value, null) && map.TryGetValue (value, out mapped))
									f.SetValue (c, mapped);
							}
			} finally {
				building--;
			}
			copy.transform.position = position;
			copy.transform.eulerAngles = new Vector3 (0, 0, angle);
			Activate (made.ToArray ());
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject copy = new GameObject (source.name);
			made.Add (copy);
			map [source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.transform.CopyFrom (source.transform);
			map [source.transform] = copy.transform;
			if (parent != null) {
				copy.transform.parentTransform = parent;
				parent.children.Add (copy.transform);
			}
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed)
					continue;
				Component n = copy.AddComponent (c.GetType ());
				map [c] = n;
				if (c is MonoBehaviour) {
					((Behaviour)n).enabled = ((Behaviour)c).enabled;
					foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
						if (f.IsInitOnly)
							continue;
						object value = f.GetValue (c);
						if (value is IList && value.GetType ().IsGenericType)
							value = Activator.CreateInstance (value.GetType (), value);
						else if (value is Array)
							value = ((Array)value).Clone ();
						f.SetValue (n, value);
					}
				} else
					n.CopyFrom (c);
			}
			foreach (Transform child in source.transform.children)
				CopyTree (child.gameObject, copy.transform, map, made);
			return copy;
		}

		internal static void Destroy (Object target, float delay)
		{
			if (target)
				destroys.Add (new PendingDestroy { target = target, due = Time.time + delay });
		}

		static void RunDestroys ()
		{
			foreach (PendingDestroy d in destroys.ToArray ())
				if (d.due <= Time.time) {
					destroys.Remove (d);
					if (!d.target)
						continue;
					GameObject o = d.target as GameObject;
					if (o != null) {
						if (o.transform.parentTransform != null)
							o.transform.parentTransform.children.Remove (o.transform);
						MarkDestroyed (o);
					} else {
						Component c = (Component)d.target;
						c.destroyed = true;
						c.gameObject.components.Remove (c);
					}
				}
			objects.RemoveAll (o => !o);
			behaviours.RemoveAll (b => !b);
		}

		static void MarkDestroyed (GameObject o)
		{
			foreach (Transform child in o.transform.children)
				MarkDestroyed (child.gameObject);
			foreach (Component c in o.components)
				c.destroyed = true;
			o.destroyed = true;
		}

		// ---- messages ----

		static MethodInfo Method (Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue ((type, name), out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters ().Length <= 1) {
						m = candidate;
						break;
					}
			methods [(type, name)] = m;
			return m;
		}

		/// <summary>Calls the named method of a behaviour, if it has one; an exception is printed and kept.</summary>
		static void Call (MonoBehaviour b, string name, object argument)
		{
			MethodInfo m = Method (b.GetType (), name);
			if (m == null)
				return;
			try {
				object result = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { argument });
				if (name == "Start" && result is IEnumerator)
					StartCoroutine (b, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Fail (e.InnerException);
			}
		}

		static void Fail (Exception e)
		{
			Errors.Add (e);
			Print (e.GetType ().Name + ": " + e.Message);
		}

		/// <summary>Sends a message to every script of the object, enabled or not.</summary>
		internal static void SendMessage (GameObject o, string name, object argument)
		{
			foreach (Component c in o.components.ToArray ())
				if (c is MonoBehaviour && c)
					Call ((MonoBehaviour)c, name, argument);
		}

		// ---- time ----

		internal static void Invoke (MonoBehaviour owner, string method, float delay, float repeat)
		{
			invocations.Add (new Invocation { owner = owner, method = method, due = Time.time + delay, repeat = repeat, frame = FrameCount });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invocations.RemoveAll (i => i.owner == owner && i.method == method);
		}

		/// <summary>Due calls, earliest first; one made in this frame waits for the next.</summary>
		static void RunInvocations ()
		{
			while (true) {
				Invocation next = null;
				foreach (Invocation i in invocations)
					if (i.frame < FrameCount && i.due <= Time.time && (next == null || i.due < next.due))
						next = i;
				if (next == null)
					return;
				if (next.repeat > 0 && next.owner)
					next.due += next.repeat;
				else
					invocations.Remove (next);
				if (next.owner)
					Call (next.owner, next.method, null);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Resume (c);
			return c;
		}

		internal static void StopCoroutine (MonoBehaviour owner, string method)
		{
			coroutines.RemoveAll (c => c.owner == owner && c.routine.GetType ().Name.StartsWith ("<" + method + ">"));
		}

		static void Resume (Coroutine c)
		{
			c.startFrame = FrameCount;
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Fail (e);
				more = false;
			}
			if (!more) {
				coroutines.Remove (c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine c in coroutines.ToArray ())
				if (coroutines.Contains (c) && c.startFrame < FrameCount && c.resumeAt <= Time.time && c.owner)
					Resume (c);
			coroutines.RemoveAll (c => !c.owner);
		}

		// ---- physics and visibility ----

		/// <summary>Trigger messages for pairs that began or stopped overlapping.</summary>
		static void Triggers ()
		{
			List<Collider2D> colliders = new List<Collider2D> ();
			foreach (GameObject o in Objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is Collider2D && ((Collider2D)c).enabled)
							colliders.Add ((Collider2D)c);
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody2D> () && !b.GetComponent<Rigidbody2D> ()))
						continue;
					if (a.Overlaps (b)) {
						now.Add ((a, b));
						if (!contacts.Contains ((a, b)))
							entered.Add ((a, b));
					}
				}
			List<(Collider2D, Collider2D)> exited = new List<(Collider2D, Collider2D)> ();
			foreach ((Collider2D, Collider2D) pair in contacts)
				if (!now.Contains (pair) && colliders.Contains (pair.Item1) && colliders.Contains (pair.Item2))
					exited.Add (pair);
			contacts = now;
			foreach ((Collider2D a, Collider2D b) in exited) {
				SendMessage (a.gameObject, "OnTriggerExit2D", b);
				SendMessage (b.gameObject, "OnTriggerExit2D", a);
			}
			foreach ((Collider2D a, Collider2D b) in entered) {
				SendMessage (a.gameObject, "OnTriggerEnter2D", b);
				SendMessage (b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		/// <summary>OnBecameInvisible when an enabled renderer leaves every camera's view.</summary>
		static void Visibility ()
		{
			List<Camera> cameras = Cameras ();
			foreach (GameObject o in Objects)
				foreach (Component c in o.components.ToArray ()) {
					Renderer r = c as Renderer;
					if (r == null)
						continue;
					if (!r.enabled || !o.activeInHierarchy) {
						r.wasVisible = false;
						continue;
					}
					bool visible = cameras.Exists (cam => cam.Sees (r.bounds));
					if (r.wasVisible && !visible)
						SendMessage (o, "OnBecameInvisible", null);
					r.wasVisible = visible;
				}
		}
	}
}
