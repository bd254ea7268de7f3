// Stand-in for MeshCombineUtility, a script of the engine's standard assets that can't be had here:
// MeshInstance and Combine as CombineChildren calls them. The instances' vertices (through their
// transforms), uv and triangles are merged into one mesh.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		/// <summary>The meshes here hold one triangle list, so this is always 0.</summary>
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>generateStrips asks for triangle strips to draw faster; nothing is drawn here, so lists are kept.</summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uv = new List<Vector2>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance instance in combines)
		{
			if (instance.mesh == null) continue;
			int offset = vertices.Count;
			Vector3[] meshVertices = instance.mesh.vertices;
			Vector2[] meshUv = instance.mesh.uv;
			for (int i = 0; i < meshVertices.Length; i++)
			{
				vertices.Add(instance.transform.MultiplyPoint(meshVertices[i]));
				uv.Add(i < meshUv.Length ? meshUv[i] : new Vector2(0, 0));
			}
			foreach (int t in instance.mesh.triangles) triangles.Add(offset + t);
		}
		Mesh mesh = new Mesh();
		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = triangles.ToArray();
		return mesh;
	}
}
