// Stands in for the Unity engine's inspector attributes, UnityException and the Android JNI bridge
// (AndroidJavaClass/AndroidJavaObject), which cannot work off Android: their constructors throw AndroidJavaException.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min;
		public readonly float max;

		public RangeAttribute(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public readonly string tooltip;

		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}

	/// <summary>
	/// Only the one-type constructor exists here. Unity's RequireComponent also takes two or three
	/// types (m_Type1, m_Type2).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	/// <summary>No Java VM here: creating one throws AndroidJavaException.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className + " (no Android runtime)");
		}

		protected AndroidJavaObject() { }

		public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException("no Android runtime"); }

		public void Call(string methodName, params object[] args) { throw new AndroidJavaException("no Android runtime"); }

		public T CallStatic<T>(string methodName, params object[] args) { throw new AndroidJavaException("no Android runtime"); }

		public T GetStatic<T>(string fieldName) { throw new AndroidJavaException("no Android runtime"); }

		public void Dispose()
		{
		}
	}

	/// <summary>No Java VM here: creating one throws AndroidJavaException.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className + " (no Android runtime)");
		}
	}
}
