// Stand-in for the Unity 4 engine's cameras, meshes, materials, textures and renderers: only the
// members that the game's scripts, the other stand-ins and the host call. Nothing is drawn; the
// cameras only turn points between the screen and the world.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Depth
	}

	public class Camera : Behaviour
	{
		/// <summary>Viewport rect, as fractions of the screen.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		public bool isOrthoGraphic;
		public float orthographicSize = 5;
		const float fieldOfView = 60;
		const float nearClipPlane = 0.3f;
		public float depth;
		public CameraClearFlags clearFlags;
		public int cullingMask = -1;
		public Color backgroundColor;

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.all)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
		public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
		float aspect { get { return (float)pixelWidth / pixelHeight; } }
		float halfHeight { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		/// <summary>A screen point in -1..1 across this camera's viewport.</summary>
		Vector2 Normalized(Vector3 screen)
		{
			return new Vector2((screen.x - rect.x * Screen.width) / pixelWidth * 2 - 1,
				(screen.y - rect.y * Screen.height) / pixelHeight * 2 - 1);
		}

		/// <summary>The point in the camera's own space (x right, y up, z forward) at distance z.</summary>
		Vector3 ViewPoint(Vector2 n, float z)
		{
			if (isOrthoGraphic) return new Vector3(n.x * orthographicSize * aspect, n.y * orthographicSize, z);
			return new Vector3(n.x * halfHeight * aspect * z, n.y * halfHeight * z, z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector2 n = Normalized(position);
			Vector3 near = ViewPoint(n, nearClipPlane);
			Vector3 direction = isOrthoGraphic ? Vector3.forward : near;
			return new Ray(transform.position + transform.rotation * near, transform.rotation * direction);
		}

		/// <summary>position.z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * ViewPoint(Normalized(position), position.z);
		}

		/// <summary>Screen pixels from the bottom-left, and z the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (isOrthoGraphic)
			{
				nx = v.x / (orthographicSize * aspect);
				ny = v.y / orthographicSize;
			}
			else
			{
				nx = v.x / (v.z * halfHeight * aspect);
				ny = v.y / (v.z * halfHeight);
			}
			return new Vector3(rect.x * Screen.width + (nx + 1) / 2 * pixelWidth,
				rect.y * Screen.height + (ny + 1) / 2 * pixelHeight, v.z);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}

		internal Material(string name) { this.name = name; }
	}

	public class Mesh : Object
	{
		Vector3[] meshVertices = new Vector3[0];
		Vector2[] meshUv = new Vector2[0];
		int[] meshTriangles = new int[0];

		/// <summary>As in Unity, the arrays are handed out and taken in as copies.</summary>
		public Vector3[] vertices { get { return (Vector3[])meshVertices.Clone(); } set { meshVertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])meshUv.Clone(); } set { meshUv = (Vector2[])value.Clone(); } }

		/// <summary>Setting the triangles recalculates the bounds.</summary>
		public int[] triangles
		{
			get { return (int[])meshTriangles.Clone(); }
			set { meshTriangles = (int[])value.Clone(); RecalculateBounds(); }
		}

		public Bounds bounds;

		/// <summary>This stand-in holds one triangle list.</summary>
		public int subMeshCount { get { return 1; } }

		public void RecalculateBounds() { bounds = Bounds.Around(meshVertices); }

		/// <summary>Nothing here lights or draws a mesh, so there are no normals to keep.</summary>
		public void RecalculateNormals() { }

		internal Mesh Copy()
		{
			Mesh copy = new Mesh();
			copy.name = name;
			copy.meshVertices = meshVertices;
			copy.meshUv = meshUv;
			copy.meshTriangles = meshTriangles;
			copy.bounds = bounds;
			return copy;
		}
	}

	public class MeshFilter : Component
	{
		Mesh shared;
		bool own;

		public Mesh sharedMesh { get { return shared; } set { shared = value; own = false; } }

		/// <summary>As in Unity, the first read gives this filter its own copy of a shared mesh, or a new empty one.</summary>
		public Mesh mesh
		{
			get
			{
				if (shared == null) { shared = new Mesh(); own = true; }
				if (!own) { shared = shared.Copy(); own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}

		internal override Component Copy()
		{
			MeshFilter copy = (MeshFilter)base.Copy();
			copy.own = false;
			return copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;

		public Material[] sharedMaterials { get { return shared == null ? new Material[0] : new Material[] { shared }; } }

		/// <summary>As in Unity, the first read gives this renderer its own copy of a shared material.</summary>
		public Material material
		{
			get
			{
				if (shared != null && !own) { shared = new Material(shared); own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}

		/// <summary>The world box around the mesh of this object's MeshFilter.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				if (!filter || filter.sharedMesh == null) return new Bounds(transform.position, Vector3.zero);
				Bounds local = filter.sharedMesh.bounds;
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3[] corners = new Vector3[8];
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = local.min + Vector3.Scale(local.size, new Vector3(i & 1, (i >> 1) & 1, (i >> 2) & 1));
					corners[i] = m.MultiplyPoint3x4(c);
				}
				return Bounds.Around(corners);
			}
		}

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.own = false;
			return copy;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>A texture drawn flat on the screen at the viewport point of its transform.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
