// Stands in for UnityEngine.JsonUtility: the fields Unity serializes (public, or [SerializeField] private; not
// [NonSerialized], static or readonly), nested [Serializable] classes, lists and arrays, enums as ints.
// Null strings, lists and nested objects are written as empty ones; fields missing from the JSON keep their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private const int MaxDepth = 10;

		public static string ToJson(object obj) { return ToJson(obj, false); }

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
				{
					WriteObject(writer, obj, obj.GetType(), 0);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			// Types derived from Object, such as a MonoBehaviour, are created here too. Unity's
			// FromJson throws ArgumentException for them and needs FromJsonOverwrite instead.
			object obj = NewInstance(type);
			FromJsonOverwrite(json, obj);
			return obj;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				ReadInto(objectToOverwrite, doc.RootElement, 0);
			}
		}

		private static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType)
			{
				chain.Insert(0, t);
			}
			foreach (Type t in chain)
			{
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSupported(f.FieldType)) continue;
					yield return f;
				}
			}
		}

		private static bool IsSupported(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSupported(t.GetElementType());
			if (IsList(t)) return IsSupported(t.GetGenericArguments()[0]);
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
		}

		private static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		private static object NewInstance(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(t, true);
			}
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// ---- writing --------------------------------------------------------------------------------

		private static void WriteObject(Utf8JsonWriter w, object obj, Type type, int depth)
		{
			w.WriteStartObject();
			if (depth <= MaxDepth)
			{
				foreach (FieldInfo f in SerializedFields(type))
				{
					w.WritePropertyName(f.Name);
					WriteValue(w, obj == null ? null : f.GetValue(obj), f.FieldType, depth);
				}
			}
			w.WriteEndObject();
		}

		private static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
		{
			if (type == typeof(string)) w.WriteStringValue((string)value ?? "");
			else if (type == typeof(bool)) w.WriteBooleanValue((bool)value);
			else if (type.IsEnum) w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			else if (type == typeof(float)) WriteFloat(w, (float)value);
			else if (type == typeof(double)) WriteDouble(w, (double)value);
			else if (type == typeof(ulong)) w.WriteNumberValue((ulong)value);
			else if (type == typeof(char)) w.WriteNumberValue((char)value);
			else if (type.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			else if (type.IsArray || IsList(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				w.WriteStartArray();
				if (value != null)
				{
					foreach (object item in (IEnumerable)value) WriteValue(w, item, element, depth + 1);
				}
				w.WriteEndArray();
			}
			else WriteObject(w, value ?? (depth < MaxDepth ? NewInstance(type) : null), type, depth + 1);
		}

		private static void WriteFloat(Utf8JsonWriter w, float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f)) w.WriteNumberValue(0);
			else w.WriteNumberValue(f);
		}

		private static void WriteDouble(Utf8JsonWriter w, double d)
		{
			if (double.IsNaN(d) || double.IsInfinity(d)) w.WriteNumberValue(0);
			else w.WriteNumberValue(d);
		}

		// ---- reading --------------------------------------------------------------------------------

		private static void ReadInto(object target, JsonElement json, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				JsonElement element;
				if (!json.TryGetProperty(f.Name, out element)) continue;
				f.SetValue(target, ReadValue(element, f.FieldType, f.GetValue(target), depth));
			}
		}

		private static object ReadValue(JsonElement e, Type type, object current, int depth)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Null:
				case JsonValueKind.Undefined:
					return type.IsValueType ? current : null;
			}
			if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
			if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
			if (type.IsEnum) return Enum.ToObject(type, ReadNumber(e, typeof(long)));
			if (type.IsPrimitive) return ReadNumber(e, type);
			if (type.IsArray || IsList(type))
			{
				if (e.ValueKind != JsonValueKind.Array) return current;
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				List<object> items = new List<object>();
				foreach (JsonElement item in e.EnumerateArray()) items.Add(ReadValue(item, element, null, depth + 1));
				if (type.IsArray)
				{
					Array array = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
					return array;
				}
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth) return current;
			object obj = current ?? NewInstance(type);
			ReadInto(obj, e, depth + 1);
			return obj;
		}

		private static object ReadNumber(JsonElement e, Type type)
		{
			double d;
			if (e.ValueKind == JsonValueKind.Number) d = e.GetDouble();
			else if (e.ValueKind == JsonValueKind.String) double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			else d = e.ValueKind == JsonValueKind.True ? 1 : 0;
			if (type == typeof(float)) return (float)d;
			if (type == typeof(double)) return d;
			if (type == typeof(long))
			{
				long l;
				return e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out l) ? l : (long)d;
			}
			if (type == typeof(ulong))
			{
				ulong u;
				return e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out u) ? u : (ulong)d;
			}
			if (type == typeof(char)) return (char)(int)d;
			return Convert.ChangeType(Math.Truncate(d), type, CultureInfo.InvariantCulture);
		}
	}
}
