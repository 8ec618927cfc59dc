// Stands in for the cloning behind UnityEngine.Object.Instantiate: a deep copy of a GameObject, its children
// and its components' serialized fields, with references into the copied hierarchy pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Instantiation
	{
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private const int MaxDepth = 10;

		internal static Object Clone(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Component originalComponent = original as Component;
			GameObject source = original as GameObject ?? (originalComponent != null ? originalComponent.gameObject : null);
			if (source == null) return original.ShallowCopy();

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> created = new List<GameObject>();
			GameObject root = CloneTree(source, map, created);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				Component from = pair.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}

			Transform rootTransform = root.transform;
			rootTransform.localPosition = source.transform.position;
			rootTransform.localRotation = source.transform.rotation;
			foreach (GameObject go in created)
			{
				go.building = false;
				PlayerLoop.Register(go);
				go.announcedActive = false;
			}
			PlayerLoop.RefreshActive(root);
			return originalComponent != null ? (Object)map[originalComponent] : root;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<GameObject> created)
		{
			GameObject copy = new GameObject(source.name, true, false);
			created.Add(copy);
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component componentCopy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.AttachComponent(componentCopy);
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)componentCopy).EnabledFlag = b.EnabledFlag;
				map[c] = componentCopy;
			}
			foreach (Transform child in source.transform.children)
			{
				if (child.owner.destroyed) continue;
				GameObject childCopy = CloneTree(child.owner, map, created);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>Engine (stand-in) classes copy all their state; game scripts copy what Unity serializes.</summary>
		private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral) continue;
					if (!engine && !IsSerialized(f)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			}
		}

		private static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
			return IsSerializableType(f.FieldType);
		}

		private static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return true;
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		private static bool IsSerializableElement(Type t)
		{
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) return false;
			return IsSerializableType(t);
		}

		private static object CopyValue(object value, Dictionary<object, object> map, int depth)
		{
			// A null stays null here. Unity's serialized copy turns a null field of a
			// [Serializable] class into a default instance, and a null array, list or string into
			// an empty one.
			if (value == null) return null;
			Object unityObject = value as Object;
			if (!ReferenceEquals(unityObject, null))
			{
				object mapped;
				return map.TryGetValue(unityObject, out mapped) ? mapped : value;
			}
			Type t = value.GetType();
			if (t.IsValueType || value is string || depth > MaxDepth) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
				return list;
			}
			// The copy keeps the value's runtime type. Unity serializes such a field by its
			// declared type, so there a derived instance comes back as the base type.
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && !(value is IEnumerable))
			{
				object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				{
					bool engine = k.Assembly == typeof(Object).Assembly;
					foreach (FieldInfo f in k.GetFields(Fields))
					{
						if (f.IsLiteral || (!engine && !IsSerialized(f))) continue;
						f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
					}
				}
				return copy;
			}
			return value;
		}
	}
}
