// Stand-in for the Unity engine (not the engine itself): the built-in components and assets that the
// game's scripts use, holding their state with the engine's defaults. Nothing is drawn or played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class RuntimeAnimatorController : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class MeshFilter : Component
	{
		/// <summary>
		/// A plain field holding its own empty mesh, where Unity's property copies the shared mesh
		/// on first access.
		/// </summary>
		public Mesh mesh = new Mesh();
	}

	public class Mesh : Object
	{
		readonly List<int[]> subMeshes = new List<int[]>();
		Vector3[] meshNormals = new Vector3[0];

		public Vector3[] normals { get { return (Vector3[])meshNormals.Clone(); } set { meshNormals = (Vector3[])value.Clone(); } }

		public int subMeshCount
		{
			get { return subMeshes.Count; }
			set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); subMeshes.RemoveRange(value, subMeshes.Count - value); }
		}

		public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }

		public void SetTriangles(int[] triangles, int submesh)
		{
			// An index past the count grows the count here, where Unity reports the index out of
			// bounds and sets nothing.
			if (submesh >= subMeshCount) subMeshCount = submesh + 1;
			subMeshes[submesh] = (int[])triangles.Clone();
		}
	}

	/// <summary>An orthographic view of 10 units' height on a 1200 by 800 pixel screen.</summary>
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 80, Width = 1200, Height = 800;

		public float aspect = Width / Height;

		public static Camera current { get; internal set; }

		public static Camera main
		{
			get
			{
				GameObject go = Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				// Unlike Unity, which gives null where no enabled camera is tagged MainCamera,
				// this stub makes and tags a new object, and it takes any active tagged object,
				// with or without an enabled Camera.
				if (go == null) { go = new GameObject("Main Camera"); go.tag = "MainCamera"; }
				return go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Width / 2) / PixelsPerUnit, c.y + (p.y - Height / 2) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Width / 2, (p.y - c.y) * PixelsPerUnit + Height / 2, p.z);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>Flavoring.cs names this namespace and uses none of its types.</summary>
	internal static class NamespaceMarker { }
}
