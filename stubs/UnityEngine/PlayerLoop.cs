// Stands in for the Unity player loop: the scene registry, the script lifecycle (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke, deferred Destroy, trigger
// overlaps, scene loads and the application messages. The host and the tests drive it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for the Unity player loop. The host (and tests) call:
	/// <list type="bullet">
	/// <item><c>ResetWorld()</c>: destroy every object (no messages), clear coroutines, invokes, input; reset Time.</item>
	/// <item><c>LoadScene(int)</c>: destroy the scene and rebuild it now through <c>SceneManager.sceneBuilder</c>.</item>
	/// <item><c>CreatePrefab(string)</c>: a prefab asset GameObject (never active, updated or found). GameObjects put
	/// under it with SetParent become part of the asset (parent them before adding components, or they get Awake).
	/// <c>Instantiate</c> of it makes a live copy.</item>
	/// <item><c>Step(float dt)</c>: one frame; <c>Run(float seconds, float dt)</c>: frames for that much game time.</item>
	/// <item><c>Objects</c>, <c>Find(string)</c>, <c>PathOf(GameObject)</c>: the live scene objects.</item>
	/// <item><c>SendMouseDown(GameObject)</c>, <c>SendApplicationPause(bool)</c>, <c>Quit()</c>, <c>QuitRequested</c>.</item>
	/// </list>
	/// Other host settings: <c>SceneManager.sceneBuilder</c> (builds scene N), <c>Application.SetPersistentDataPath</c>
	/// (the save folder), <c>Input.SetKeyDown/SetKeyUp/SetTouches</c> (for the next frame), <c>Random.InitState</c>,
	/// <c>Debug.verbose</c> / <c>Debug.errorCount</c>.
	/// Exceptions thrown by scripts are logged through <c>Debug.LogException</c> and the loop goes on.
	/// </summary>
	public static class PlayerLoop
	{
		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static readonly List<Action> nextFrameCalls = new List<Action>();
		private static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
		private static readonly HashSet<(Object, Object)> overlaps = new HashSet<(Object, Object)>();
		private static readonly Dictionary<(Type, string, Type), MethodInfo> methodCache = new Dictionary<(Type, string, Type), MethodInfo>();
		private static int pendingScene = -1;
		private static AsyncOperation pendingSceneOperation;
		private static bool quitting;

		private const int WaitFrame = 0, WaitTime = 1, WaitEndOfFrame = 2, WaitDone = 3, WaitCoroutine = 4;

		private class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public double at;
			public float repeat;
			public bool cancelled;
		}

		/// <summary>True once Application.Quit (or Quit) ran; the host loop stops.</summary>
		public static bool QuitRequested { get { return quitting; } }

		/// <summary>Live scene GameObjects in creation order (active or not; prefab assets excluded).</summary>
		public static IReadOnlyList<GameObject> Objects { get { return Snapshot(); } }

		/// <summary>The registry itself (not to be changed while enumerated).</summary>
		internal static List<GameObject> Registered { get { return objects; } }

		internal static GameObject[] Snapshot()
		{
			List<GameObject> live = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && !go.isAsset) live.Add(go);
			}
			return live.ToArray();
		}

		/// <summary>First active GameObject with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>"Root/Child/Object" path of a GameObject.</summary>
		public static string PathOf(GameObject go)
		{
			StringBuilder path = new StringBuilder(go.name);
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				path.Insert(0, t.gameObject.name + "/");
			}
			return path.ToString();
		}

		/// <summary>A prefab asset: a GameObject that is never part of the running scene (nor are objects put under it).</summary>
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, false, true);
		}

		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			if (go.registered)
			{
				go.registered = false;
				objects.Remove(go);
			}
			foreach (Transform child in go.transform.children)
			{
				MakeAsset(child.owner);
			}
		}

		/// <summary>Destroys every object without messages and resets Time, Input, coroutines and invokes.</summary>
		public static void ResetWorld()
		{
			foreach (GameObject go in objects.ToArray())
			{
				MarkDestroyed(go);
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			nextFrameCalls.Clear();
			pendingDestroys.Clear();
			overlaps.Clear();
			pendingScene = -1;
			pendingSceneOperation = null;
			quitting = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
		}

		/// <summary>Destroys the current scene (its scripts get OnDisable/OnDestroy) and builds scene <paramref name="index"/> now.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			}
			pendingDestroys.Clear();
			overlaps.Clear();
			Time.LevelLoaded();
			if (SceneManager.sceneBuilder != null)
			{
				try
				{
					SceneManager.sceneBuilder(index);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			else
			{
				Debug.LogError("No scene builder registered for scene " + index);
			}
		}

		internal static void RequestSceneLoad(int index, AsyncOperation operation)
		{
			pendingScene = index;
			pendingSceneOperation = operation;
		}

		/// <summary>Runs frames of <paramref name="dt"/> seconds until <paramref name="seconds"/> of game time have passed or quit.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < frames && !quitting; i++)
			{
				Step(dt);
			}
		}

		/// <summary>One frame: Start, FixedUpdate, Update, the platform's answers (NextFrame), invokes and coroutines, LateUpdate, triggers,
		/// end-of-frame coroutines, destroys, scene load.</summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			StartPending();
			SendToAll("FixedUpdate", true);
			SendToAll("Update", true);
			RunNextFrameCalls();
			RunInvokes();
			RunCoroutines(false);
			SendToAll("LateUpdate", true);
			CheckTriggers();
			RunCoroutines(true);
			RunDestroys();
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				AsyncOperation operation = pendingSceneOperation;
				pendingScene = -1;
				pendingSceneOperation = null;
				LoadScene(index);
				if (operation != null)
				{
					operation.progressValue = 1f;
					operation.done = true;
				}
			}
			Input.EndFrame();
		}

		/// <summary>Sends OnMouseDown to the scripts of an active object (what a click on its collider does).</summary>
		public static void SendMouseDown(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.enabled) Send(mb, "OnMouseDown", null, null);
			}
		}

		/// <summary>Sends OnApplicationPause(paused) to every script on an active object.</summary>
		public static void SendApplicationPause(bool paused)
		{
			SendToAll("OnApplicationPause", false, typeof(bool), paused);
		}

		/// <summary>Sends OnApplicationQuit to every script on an active object (once) and sets QuitRequested.</summary>
		public static void Quit()
		{
			if (quitting) return;
			quitting = true;
			SendToAll("OnApplicationQuit", false);
		}

		// ---- registry and lifecycle -------------------------------------------------------------

		internal static void Register(GameObject go)
		{
			if (go.registered) return;
			go.registered = true;
			objects.Add(go);
			go.announcedActive = go.activeInHierarchy;
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			GameObject go = c.owner;
			if (mb == null || go.building || !go.announcedActive) return;
			Awaken(mb);
			if (mb.EnabledFlag && go.announcedActive && !mb.destroyed && !mb.onEnableSent) SendEnable(mb);
		}

		/// <summary>Sends Awake/OnEnable or OnDisable wherever activeInHierarchy changed under <paramref name="go"/>.</summary>
		internal static void RefreshActive(GameObject go)
		{
			if (go.building || go.destroyed || go.isAsset && !go.registered) return;
			bool now = go.activeInHierarchy;
			if (now == go.announcedActive) return;
			go.announcedActive = now;
			foreach (Component c in go.components.ToArray())
			{
				if (go.announcedActive != now) break;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (now)
				{
					Awaken(mb);
					if (mb.EnabledFlag && go.announcedActive && !mb.destroyed && !mb.onEnableSent) SendEnable(mb);
				}
				else
				{
					if (mb.onEnableSent) SendDisable(mb);
					StopCoroutines(mb);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				RefreshActive(child.owner);
			}
		}

		internal static void OnBehaviourEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.destroyed || mb.owner == null || !mb.owner.announcedActive || !mb.awoken) return;
			if (mb.EnabledFlag && !mb.onEnableSent) SendEnable(mb);
			else if (!mb.EnabledFlag && mb.onEnableSent) SendDisable(mb);
		}

		private static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Send(mb, "Awake", null, null);
		}

		private static void SendEnable(MonoBehaviour mb)
		{
			mb.onEnableSent = true;
			Send(mb, "OnEnable", null, null);
		}

		private static void SendDisable(MonoBehaviour mb)
		{
			mb.onEnableSent = false;
			Send(mb, "OnDisable", null, null);
		}

		private static void StartPending()
		{
			foreach (GameObject go in Snapshot())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.started || !mb.awoken || !mb.isActiveAndEnabled) continue;
					mb.started = true;
					Send(mb, "Start", null, null);
				}
			}
		}

		/// <summary>Sends a message to scripts on active objects (only enabled, started ones for the update messages).</summary>
		private static void SendToAll(string message, bool updateMessage, Type argType = null, object arg = null)
		{
			foreach (GameObject go in Snapshot())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (updateMessage && (!mb.started || !mb.isActiveAndEnabled)) continue;
					Send(mb, message, argType, arg);
				}
			}
		}

		/// <summary>Finds a message method (any visibility) on the script's class or its bases below MonoBehaviour.</summary>
		internal static MethodInfo FindMethod(Type type, string name, Type argType)
		{
			(Type, string, Type) key = (type, name, argType);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			Type[] args = argType == null ? Type.EmptyTypes : new Type[] { argType };
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethod(name, AnyInstance, null, args, null);
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		private static void Send(MonoBehaviour mb, string message, Type argType, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, argType);
			if (m == null) return;
			Invoke(mb, m, argType == null ? null : new object[] { arg });
		}

		private static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		/// <summary>Calls a parameterless method of the script by name (Invoke, InvokeRepeating).</summary>
		internal static void CallMethod(MonoBehaviour mb, string methodName)
		{
			MethodInfo m = FindMethod(mb.GetType(), methodName, null);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Invoke(mb, m, null);
		}

		// ---- coroutines ---------------------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.destroyed || mb.owner == null || !mb.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = mb;
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Runs the routine to its next yield and records what it waits for.</summary>
		private static void Advance(Coroutine co)
		{
			while (true)
			{
				if (co.finished) return;
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co.finished) return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
					{
						Finish(co);
						return;
					}
					continue;
				}
				object yielded = top.Current;
				co.waitObject = null;
				if (yielded is IEnumerator)
				{
					co.stack.Push((IEnumerator)yielded);
					continue;
				}
				if (yielded is WaitForSeconds)
				{
					co.waitKind = WaitTime;
					co.resumeAt = (float)(Time.timeExact + ((WaitForSeconds)yielded).seconds);
				}
				else if (yielded is WaitForEndOfFrame)
				{
					co.waitKind = WaitEndOfFrame;
				}
				else if (yielded is Coroutine)
				{
					co.waitKind = WaitCoroutine;
					co.waitObject = yielded;
				}
				else if (yielded is AsyncOperation || yielded is WWW)
				{
					co.waitKind = WaitDone;
					co.waitObject = yielded;
				}
				else
				{
					co.waitKind = WaitFrame;
				}
				co.resumeFrame = Time.frameCount + 1;
				return;
			}
		}

		internal static void Finish(Coroutine co)
		{
			co.finished = true;
			coroutines.Remove(co);
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished) continue;
				if (co.owner.destroyed || !co.owner.owner.activeInHierarchy)
				{
					Finish(co);
					continue;
				}
				// Anything but WaitForEndOfFrame resumes no earlier than the next frame.
				bool ready = co.waitKind == WaitEndOfFrame ? endOfFrame : !endOfFrame && Time.frameCount >= co.resumeFrame;
				switch (co.waitKind)
				{
					case WaitTime: ready = ready && Time.timeExact + 1e-5 >= co.resumeAt; break;
					case WaitDone:
						ready = ready && (co.waitObject is WWW ? ((WWW)co.waitObject).isDone : ((AsyncOperation)co.waitObject).isDone);
						break;
					case WaitCoroutine: ready = ready && ((Coroutine)co.waitObject).finished; break;
				}
				if (ready) Advance(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)mb) Finish(c);
			}
		}

		// ---- answers of the platform stand-ins -----------------------------------------------------

		/// <summary>Calls <paramref name="call"/> in the next frame, after Update: how a platform screen (an ad,
		/// a picker) answers once it has ended.</summary>
		internal static void NextFrame(Action call)
		{
			nextFrameCalls.Add(call);
		}

		private static void RunNextFrameCalls()
		{
			Action[] calls = nextFrameCalls.ToArray();
			nextFrameCalls.Clear();
			foreach (Action call in calls)
			{
				try
				{
					call();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		// ---- Invoke ---------------------------------------------------------------------------------

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			InvokeEntry e = new InvokeEntry();
			e.target = mb;
			e.method = method;
			e.at = Time.timeExact + Math.Max(0f, time);
			e.repeat = repeat;
			invokes.Add(e);
		}

		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.target == (object)mb && (method == null || e.method == method))
				{
					e.cancelled = true;
					invokes.Remove(e);
				}
			}
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				int guard = 0;
				while (!e.cancelled && e.at <= Time.timeExact + 1e-5 && guard++ < 1000)
				{
					if (e.target.destroyed)
					{
						e.cancelled = true;
						invokes.Remove(e);
						break;
					}
					if (e.repeat > 0f) e.at += e.repeat;
					else
					{
						e.cancelled = true;
						invokes.Remove(e);
					}
					CallMethod(e.target, e.method);
				}
			}
		}

		// ---- Destroy --------------------------------------------------------------------------------

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.timeExact + Math.Max(0f, delay)));
		}

		private static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> p in pendingDestroys.ToArray())
			{
				if (p.Value > Time.timeExact + 1e-5) continue;
				pendingDestroys.Remove(p);
				DestroyNow(p.Key);
			}
		}

		/// <summary>Destroys now: scripts get OnDisable (if enabled) and OnDestroy (if awoken); then the object is null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				SendDestroyMessages(go);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				go.transform.parentTransform = null;
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform)
				{
					DestroyNow(c.owner);
					return;
				}
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) SendComponentDestroy(mb);
				c.destroyed = true;
				if (c.owner != null) c.owner.components.Remove(c);
				return;
			}
			obj.destroyed = true;
		}

		private static void SendDestroyMessages(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) SendComponentDestroy(mb);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				SendDestroyMessages(child.owner);
			}
		}

		private static void SendComponentDestroy(MonoBehaviour mb)
		{
			if (mb.onEnableSent) SendDisable(mb);
			StopCoroutines(mb);
			CancelInvokes(mb, null);
			if (mb.awoken) Send(mb, "OnDestroy", null, null);
		}

		private static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				MarkDestroyed(child.owner);
			}
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			go.destroyed = true;
			go.announcedActive = false;
			objects.Remove(go);
		}

		// ---- triggers -------------------------------------------------------------------------------

		/// <summary>Delivers OnTriggerEnter(2D) to both objects of every collider pair that newly overlaps
		/// (axis-aligned boxes around the transforms; 3D and 2D colliders are separate worlds).</summary>
		private static void CheckTriggers()
		{
			List<Collider> boxes3D = new List<Collider>();
			List<Collider2D> boxes2D = new List<Collider2D>();
			foreach (GameObject go in Snapshot())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c.destroyed) continue;
					Collider c3 = c as Collider;
					if (c3 != null && c3.enabled) boxes3D.Add(c3);
					Collider2D c2 = c as Collider2D;
					if (c2 != null && c2.enabled) boxes2D.Add(c2);
				}
			}
			HashSet<(Object, Object)> now = new HashSet<(Object, Object)>();
			List<(Object, Object)> entered = new List<(Object, Object)>();
			FindOverlaps(boxes3D, now, entered);
			FindOverlaps(boxes2D, now, entered);
			overlaps.Clear();
			overlaps.UnionWith(now);
			foreach ((Object a, Object b) in entered)
			{
				SendTrigger((Component)a, (Component)b);
				SendTrigger((Component)b, (Component)a);
			}
		}

		private static void FindOverlaps<T>(List<T> colliders, HashSet<(Object, Object)> now, List<(Object, Object)> entered) where T : Component
		{
			int n = colliders.Count;
			Vector3[] min = new Vector3[n];
			Vector3[] max = new Vector3[n];
			for (int i = 0; i < n; i++)
			{
				Vector3 center, size;
				((IBoxShape)colliders[i]).GetBox(out center, out size);
				min[i] = center - size / 2f;
				max[i] = center + size / 2f;
			}
			bool flat = typeof(T) == typeof(Collider2D);
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					if (colliders[i].owner == colliders[j].owner) continue;
					bool overlap = min[i].x <= max[j].x && max[i].x >= min[j].x && min[i].y <= max[j].y && max[i].y >= min[j].y
						&& (flat || (min[i].z <= max[j].z && max[i].z >= min[j].z));
					if (!overlap) continue;
					(Object, Object) pair = (colliders[i], colliders[j]);
					now.Add(pair);
					if (!overlaps.Contains(pair)) entered.Add(pair);
				}
			}
		}

		private static void SendTrigger(Component self, Component other)
		{
			if (self.destroyed || other.destroyed || !self.owner.activeInHierarchy) return;
			bool flat = self is Collider2D;
			string message = flat ? "OnTriggerEnter2D" : "OnTriggerEnter";
			Type argType = flat ? typeof(Collider2D) : typeof(Collider);
			foreach (Component c in self.owner.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) Send(mb, message, argType, other);
			}
		}
	}

	/// <summary>A collider's box in world space (centre and full size).</summary>
	internal interface IBoxShape
	{
		void GetBox(out Vector3 center, out Vector3 size);
	}
}
