/*
 * Adds colliders only to the leaf transforms of a hierarchy, visiting children before their
 * parent; a transform with children gets none, and each repeated call adds another collider.
 */
using UnityEngine;

public class Utility {
	public static void AddMeshCollider(Transform root)
	{
		foreach (Transform child in root)
		{
			AddMeshCollider(child);
		}

		if (root.childCount == 0)
		{
			root.gameObject.AddComponent<MeshCollider>();
		}
	}

	public static void AddBoxCollider(Transform root)
	{
		foreach (Transform child in root)
		{
			AddBoxCollider(child);
		}
		
		if (root.childCount == 0)
		{
			root.gameObject.AddComponent<BoxCollider>();
		}
	}

	public static void AddBoxCollider(Transform root, Vector3 posisi, Vector3 size)
	{
		foreach (Transform child in root)
		{
			// Children go through the plain overload, so posisi and size apply only when root
			// itself has no children.
			AddBoxCollider(child);
		}
		
		if (root.childCount == 0)
		{
			var mc = root.gameObject.AddComponent<BoxCollider>();

			// posisi is the collider's center, in the leaf's own space.
			mc.center = posisi;
			mc.size = size;

		}
	}
}
