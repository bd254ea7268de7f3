// Stand-in for the Unity 4 engine's colliders and ray casts: only the members that the game's
// scripts, the other stand-ins and the host call. No bodies move; a ray meets each collider's box
// in the collider's own space.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The collider's box in its object's own space.</summary>
		internal virtual Bounds LocalBox { get { return new Bounds(); } }

		/// <summary>Where the ray first meets this collider's box.</summary>
		internal bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Matrix4x4 toLocal = transform.worldToLocalMatrix;
			Vector3 o = toLocal.MultiplyPoint3x4(ray.origin);
			Vector3 d = toLocal.MultiplyVector(ray.direction);
			Bounds box = LocalBox;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f)
				{
					if (origin[i] < lo[i] || origin[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			Vector3 point = transform.localToWorldMatrix.MultiplyPoint3x4(o + d * near);
			hitInfo.collider = this;
			hitInfo.distance = (point - ray.origin).magnitude;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Bounds LocalBox { get { return new Bounds(center, size); } }

		/// <summary>As in Unity, a new box fits the mesh of its object's MeshFilter.</summary>
		internal override void Added()
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			if (!filter || filter.sharedMesh == null) return;
			center = filter.sharedMesh.bounds.center;
			size = filter.sharedMesh.bounds.size;
		}
	}

	/// <summary>Hit on the box around its mesh.</summary>
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		internal override Bounds LocalBox { get { return sharedMesh == null ? new Bounds() : sharedMesh.bounds; } }

		/// <summary>As in Unity, a new collider takes the mesh of its object's MeshFilter.</summary>
		internal override void Added()
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			if (filter) sharedMesh = filter.sharedMesh;
		}
	}

	public enum RigidbodyConstraints
	{
		FreezeRotation
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					RaycastHit hit;
					if (c.enabled && c.Raycast(ray, out hit) && (!found || hit.distance < hitInfo.distance))
					{
						hitInfo = hit;
						found = true;
					}
				}
			}
			return found;
		}
	}
}
