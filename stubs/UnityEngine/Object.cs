// Stands in for the Unity engine's object model: UnityEngine.Object (null semantics of destroyed objects,
// Instantiate, Destroy, FindObjectOfType), Component, Behaviour and MonoBehaviour (messages, coroutines,
// Invoke). Lifecycle and scheduling are driven by PlayerLoop (PlayerLoop.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public override bool Equals(object other)
		{
			if (ReferenceEquals(other, null)) return IsNull(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		/// <summary>Copies the object (a GameObject with its children and components, or a component's GameObject).</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiation.Clone(original);
		}

		/// <summary>Destroys the object at the end of the current frame.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Destroys the object after <paramref name="t"/> seconds of game time (at the end of that frame).</summary>
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		/// <summary>First live component of the type on an active GameObject (or an active GameObject when asked for GameObject).</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in PlayerLoop.Registered)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}

	/// <summary>A part attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner != null ? owner.transform : null; } }

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set { if (owner != null) owner.name = value; else base.name = value; }
		}

		public bool CompareTag(string tag) { return owner.CompareTag(tag); }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }

		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
	}

	/// <summary>A component that can be enabled or disabled.</summary>
	public class Behaviour : Component
	{
		private bool isEnabled = true;

		/// <summary>Enabling or disabling a script on an active object sends it OnEnable/OnDisable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				PlayerLoop.OnBehaviourEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && owner != null && !destroyed && owner.activeInHierarchy; }
		}

		internal bool EnabledFlag { get { return isEnabled; } set { isEnabled = value; } }
	}

	/// <summary>Base of all game scripts; its messages (Awake, Start, Update, ...) are found by reflection.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnableSent;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) PlayerLoop.Finish(routine);
		}

		/// <summary>Calls the named method of this script after <paramref name="time"/> seconds.</summary>
		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }

		/// <summary>Calls the named method after <paramref name="time"/> seconds, then every <paramref name="repeatRate"/> seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }

		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvokes(this, methodName); }
	}

	/// <summary>Base of what coroutines may yield.</summary>
	public class YieldInstruction
	{
	}

	/// <summary>What StartCoroutine returns; can itself be yielded to wait for the routine to end.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool finished;
		// What the routine currently waits for.
		internal int waitKind;
		internal float resumeAt;
		internal object waitObject;
		internal int resumeFrame;
	}

	/// <summary>Suspends a coroutine for the given seconds of game time, counted from each yield.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Suspends a coroutine until the end of the current frame.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>An operation running across frames (scene loads).</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float progressValue;

		public bool isDone { get { return done; } }

		public float progress { get { return progressValue; } }
	}
}
