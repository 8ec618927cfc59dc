// Stands in for UnityEngine.GameObject and UnityEngine.Transform: the object hierarchy, components,
// active state (with the Awake/OnEnable/OnDisable messages it triggers), tags, and transforms with parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A scene object: a named, taggable, activatable holder of components, with a Transform.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		/// <summary>activeInHierarchy as last announced to the scripts (OnEnable/OnDisable sent).</summary>
		internal bool announcedActive;
		/// <summary>True while being built by Instantiate: no messages yet.</summary>
		internal bool building;
		/// <summary>A prefab asset: never active in the scene, not found, not updated.</summary>
		internal bool isAsset;
		internal bool registered;
		private string tagValue = "Untagged";
		private Transform transformComponent;

		public GameObject(string name) : this(name, false, false) { }

		internal GameObject(string name, bool building, bool asset)
		{
			this.name = name;
			this.building = building;
			this.isAsset = asset;
			transformComponent = new Transform();
			transformComponent.owner = this;
			components.Add(transformComponent);
			if (!building && !asset) PlayerLoop.Register(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return transformComponent; } }

		public string tag
		{
			get { return tagValue; }
			set { tagValue = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return tagValue == tag; }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transformComponent; t != null; t = t.parentTransform)
				{
					GameObject go = t.owner;
					if (!go.activeSelfFlag || go.isAsset || go.building) return false;
				}
				return true;
			}
		}

		/// <summary>Activates or deactivates the object; scripts below it get Awake/OnEnable or OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			activeSelfFlag = value;
			PlayerLoop.RefreshActive(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		internal void AttachComponent(Component c)
		{
			c.owner = this;
			if (c is Transform) return;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>Components of this object and all its descendants, depth first (inactive ones only if asked).</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			CollectInChildren(this, includeInactive, found);
			return found.ToArray();
		}

		private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
			{
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			}
			foreach (Transform child in go.transform.children)
			{
				CollectInChildren(child.owner, includeInactive, found);
			}
		}
	}

	public enum Space
	{
		World = 0,
		Self = 1
	}

	/// <summary>Position, rotation and scale of a GameObject, relative to its parent.</summary>
	public class Transform : Component, IEnumerable<Transform>
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPositionValue = Vector3.zero;
		private Quaternion localRotationValue = Quaternion.identity;
		private Vector3 localScaleValue = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
		}

		/// <summary>World position: follows the parent's position, rotation and scale.</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
			set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set { localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Carried as an opaque value only.</summary>
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(); } }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform != null) t = t.parentTransform;
				return t;
			}
		}

		/// <summary>Setting the parent keeps the world position, rotation and (approximately) scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, parentTransform)) return;
			for (Transform t = parent; t != null; t = t.parentTransform)
			{
				if (ReferenceEquals(t, this)) return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
				localScaleValue = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
			}
			if (owner != null && !owner.building)
			{
				PlayerLoop.RefreshActive(owner);
				// Parts put under a prefab asset become part of the asset.
				if (root.owner.isAsset) PlayerLoop.MakeAsset(owner);
			}
		}

		private static float Div(float a, float b) { return b == 0f ? a : a / b; }

		/// <summary>Finds a child by name, or a descendant by a "a/b/c" path.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.owner.name == part) { next = child; break; }
				}
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		/// <summary>
		/// Walks a copy of the children, so reparenting inside a foreach still visits every child;
		/// Unity walks the live children, and reparenting inside the loop can skip some.
		/// </summary>
		public IEnumerator<Transform> GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World) position = position + translation;
			else position = position + rotation * translation;
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotationValue = localRotationValue * q;
			else rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) localRotationValue = localRotationValue * q;
			else rotation = q * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
