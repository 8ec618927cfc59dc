// Stands in for the Unity engine's built-in components and assets that the game only drives for show:
// Animator, AudioSource, ParticleSystem, Camera, CanvasGroup, colliders, renderers, meshes, materials,
// textures, sprites and text meshes. They keep what is set on them and otherwise do nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps the parameters set on it; plays nothing.</summary>
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}

		public void SetTrigger(string name) { }

		public void SetTrigger(int id) { }

		public void SetBool(string name, bool value) { parameters[name] = value; }

		public void SetBool(int id, bool value) { parameters["#" + id] = value; }

		public void SetFloat(string name, float value) { parameters[name] = value; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(currentState); }

		public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { currentState = stateName; }

		private string currentState = "";
	}

	public struct AnimatorStateInfo
	{
		private readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		public bool IsName(string name) { return state == name; }
	}

	/// <summary>Playing only sets isPlaying (until Stop).</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	/// <summary>Playing only sets isPlaying (until Stop).</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	/// <summary>A camera that renders nothing; Camera.main is the first active camera (the one tagged MainCamera first).</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in PlayerLoop.Registered)
				{
					if (!go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (go.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		/// <summary>Returns the screen point unchanged.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
	}

	/// <summary>A 3D collider: a box around its transform (unit size unless a BoxCollider says otherwise).</summary>
	public class Collider : Component, IBoxShape
	{
		public bool enabled { get; set; } = true;

		void IBoxShape.GetBox(out Vector3 center, out Vector3 size)
		{
			Vector3 localSize;
			LocalBox(out localSize);
			Vector3 scale = transform.lossyScale;
			center = transform.position;
			size = new Vector3(Math.Abs(localSize.x * scale.x), Math.Abs(localSize.y * scale.y), Math.Abs(localSize.z * scale.z));
		}

		internal virtual void LocalBox(out Vector3 size)
		{
			size = Vector3.one;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		internal override void LocalBox(out Vector3 s)
		{
			s = size;
		}
	}

	/// <summary>A 2D collider: a box (x, y) around its transform (unit size unless a BoxCollider2D says otherwise).</summary>
	public class Collider2D : Behaviour, IBoxShape
	{
		void IBoxShape.GetBox(out Vector3 center, out Vector3 size)
		{
			Vector2 localSize;
			LocalBox(out localSize);
			Vector3 scale = transform.lossyScale;
			center = transform.position;
			size = new Vector3(Math.Abs(localSize.x * scale.x), Math.Abs(localSize.y * scale.y), 0f);
		}

		internal virtual void LocalBox(out Vector2 size)
		{
			size = Vector2.one;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;

		internal override void LocalBox(out Vector2 s)
		{
			s = size;
		}
	}

	/// <summary>What Physics2D.Raycast returns: the collider hit, its transform and the point (all empty on a miss).</summary>
	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector2 point { get; internal set; }
	}

	public struct RaycastHit
	{
	}

	public static class Physics2D
	{
		/// <summary>A ray with no direction tests the point itself: the first active 2D collider whose box holds
		/// it. Any other ray finds nothing (nothing in the game casts one).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			if (direction.x != 0f || direction.y != 0f) return new RaycastHit2D();
			foreach (GameObject go in PlayerLoop.Registered)
			foreach (Component component in go.components)
			{
				Collider2D c = component as Collider2D;
				if (c == null || c.destroyed || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 center, size;
				((IBoxShape)c).GetBox(out center, out size);
				if (Math.Abs(origin.x - center.x) <= size.x / 2f && Math.Abs(origin.y - center.y) <= size.y / 2f)
					return new RaycastHit2D { collider = c, point = origin };
			}
			return new RaycastHit2D();
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Shader : Object
	{
		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
	}

	/// <summary>Keeps the colours set on it.</summary>
	public class Material : Object
	{
		private readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();

		public Color GetColor(int nameID)
		{
			Color c;
			return colors.TryGetValue(nameID, out c) ? c : Color.white;
		}

		public void SetColor(int nameID, Color color) { colors[nameID] = color; }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; } = new Material();
	}

	public class Mesh : Object
	{
		public void CombineMeshes(CombineInstance[] combine)
		{
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>Decodes nothing; accepts any non-empty data.</summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
	}

	/// <summary>An opaque image; the host gives a blank one wherever art is missing.</summary>
	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			return sprite;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
