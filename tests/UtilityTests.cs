/*
 * Tests a set of Unity helpers: collider, layer, search and sound helpers that walk a transform
 * tree, colour arithmetic on Color arrays, duplicate-free random draws and list shuffling, mesh
 * combining per material, camera aspect framing, and bone dragging. Tests that build objects by
 * hand start with Play.Empty(); the camera and dragging tests instead load the Credits scene
 * through Play and drive it with Do commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Utility, Utilitas, TextureUtils, Maths, CombineChildren, AsRatioControl and MoveBone.</summary>
public class UtilityTests
{
	/// <summary>root with children a (a leaf) and b, and b with the leaf c.</summary>
	static GameObject Tree()
	{
		GameObject root = new GameObject("root");
		new GameObject("a").transform.parent = root.transform;
		GameObject b = new GameObject("b");
		b.transform.parent = root.transform;
		new GameObject("c").transform.parent = b.transform;
		return root;
	}

	[Fact]
	public void UtilityAndUtilitasWorkOnTheLeavesAndTheWholeTree()
	{
		Play.Empty();
		GameObject root = Tree();
		// Given the root, only the leaves a and c get mesh colliders; the inner node b and the
		// root itself get none.
		Utility.AddMeshCollider(root.transform);
		Assert.NotNull(GameObject.Find("a").GetComponent<MeshCollider>());
		Assert.NotNull(GameObject.Find("c").GetComponent<MeshCollider>());
		Assert.Null(GameObject.Find("b").GetComponent<MeshCollider>());
		Assert.Null(root.GetComponent<MeshCollider>());

		// A leaf given directly gets its box at posisi and stays where it is; inner leaves get plain boxes.
		GameObject other = Tree();
		other.transform.position = new Vector3(1, 2, 3);
		Utility.AddBoxCollider(other.transform.Find("a"), new Vector3(0, 1, 0), new Vector3(2, 2, 2));
		Utility.AddBoxCollider(other.transform.Find("b"), new Vector3(0, 1, 0), new Vector3(2, 2, 2));
		BoxCollider box = other.transform.Find("a").GetComponent<BoxCollider>();
		Assert.Equal(new Vector3(1, 2, 3), box.transform.position);
		Assert.Equal(new Vector3(0, 1, 0), box.center);
		Assert.Equal(new Vector3(2, 2, 2), box.size);
		// The leaf c, reached through the inner node b, gets a box of size one, so the given
		// center and size only apply to a leaf passed in directly.
		Assert.Equal(Vector3.one, other.transform.Find("b/c").GetComponent<BoxCollider>().size);

		// Layer 9 reaches the grandchild c, so the move goes down the whole tree.
		Utilitas.MoveToLayer(root.transform, 9);
		Assert.Equal(9, GameObject.Find("c").layer);
		Assert.Equal("c", Utilitas.deepSearch(root.transform, "c").name);
		Assert.Null(Utilitas.deepSearch(root.transform, "d"));
		// The +x and -x directions give 90 and 270 rather than 90 and -90, so angles lie in 0 to
		// 360.
		Assert.Equal(90, Utilitas.getHorizontalAngle(new Vector3(1, 0, 0)), 3);
		Assert.Equal(270, Utilitas.getHorizontalAngle(new Vector3(-1, 0, 0)), 3);

		// A 16000-byte sound at 8000 bytes a second lasts 2 s.
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Test");
		Directory.CreateDirectory(folder);
		// A 44-byte WAV header followed by 16000 bytes of silent data; header fields not written
		// here stay zero.
		byte[] wav = new byte[44 + 16000];
		System.Text.Encoding.ASCII.GetBytes("RIFF....WAVEfmt ").CopyTo(wav, 0);
		// Offset 16 holds the fmt chunk length 16, offset 28 the byte rate 8000, offset 36 the
		// data tag and offset 40 the data length.
		BitConverter.GetBytes(16).CopyTo(wav, 16);
		BitConverter.GetBytes(8000).CopyTo(wav, 28);
		System.Text.Encoding.ASCII.GetBytes("data").CopyTo(wav, 36);
		BitConverter.GetBytes(16000).CopyTo(wav, 40);
		File.WriteAllBytes(Path.Combine(folder, "bunyi.wav"), wav);
		// The path is relative to the Resources folder and has no extension.
		Assert.Equal(2f, Utilitas.addSound("Test/bunyi", root.transform).clip.length);
	}

	[Fact]
	public void TextureUtilsColorizeMaskAndPasteInPlace()
	{
		Color[] pixels = { new Color(0.8f, 0.8f, 0.8f, 1), new Color(1, 1, 1, 1) };
		// The array is changed in place and returned: red 0.8 with tint 0.5 becomes 0.3, and green
		// 0.8 with tint 1 stays 0.8.
		Assert.Same(pixels, TextureUtils.Colorize(pixels, new Color(0.5f, 1, 1)));
		Assert.Equal(0.3f, pixels[0].r, 5);
		Assert.Equal(0.8f, pixels[0].g, 5);

		// Alpha 1 under mask alpha 0.5 becomes 0.5, while mask alpha 0 zeroes the whole pixel,
		// colour included.
		TextureUtils.Mask(pixels, new Color[] { new Color(1, 1, 1, 0.5f), new Color(1, 1, 1, 0) });
		Assert.Equal(0.5f, pixels[0].a);
		Assert.Equal(Color.clear, pixels[1]);

		Color[] bottom = { new Color(0, 0, 0, 1) };
		// White at alpha 0.25 over opaque black gives red 1 × 0.25 + 0 × 0.75 = 0.25.
		TextureUtils.Paste(new Color[] { new Color(1, 1, 1, 0.25f) }, bottom);
		Assert.Equal(0.25f, bottom[0].r, 5);
	}

	[Fact]
	public void MathsAndShuffleKeepEveryNumberOnce()
	{
		UnityEngine.Random.seed = 3;
		// Ten slots drawn from 0 up to 10 come back as every value 0 to 9 once, so the lower bound
		// is included and the upper one is not.
		int[] drawn = Maths.randomArrayNotDuplicate(0, 10, new int[10]);
		Array.Sort(drawn);
		Assert.Equal(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, drawn);

		List<int> list = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		list.Shuffle();
		// With 12 elements, an order left unchanged by the shuffle is very unlikely.
		Assert.NotEqual(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, list);
		list.Sort();
		Assert.Equal(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, list);
	}

	static GameObject Quad(string name, Transform parent, Vector3 localPosition, Material material)
	{
		GameObject go = new GameObject(name);
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(-0.5f, 0, 0), new Vector3(0.5f, 0, 0), new Vector3(0, 1, 0) };
		mesh.triangles = new int[] { 0, 1, 2 };
		go.AddComponent<MeshFilter>().mesh = mesh;
		go.AddComponent<MeshRenderer>().material = material;
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	[Fact]
	public void CombineChildrenMakesOneMeshForEachMaterial()
	{
		Play.Empty();
		// blue is a separate copy of red, so it counts as a second material.
		Material red = (Material)Resources.Load("Default/Materials/GUITrans"), blue = new Material(red);
		GameObject parent = new GameObject("parent");
		parent.transform.position = new Vector3(10, 0, 0);
		GameObject left = Quad("left", parent.transform, new Vector3(-2, 0, 0), red);
		Quad("right", parent.transform, new Vector3(2, 0, 0), red);
		Quad("up", parent.transform, new Vector3(0, 3, 0), blue);

		parent.AddComponent<CombineChildren>().Combine();
		Assert.False(left.renderer.enabled);
		List<Mesh> combined = new List<Mesh>();
		foreach (Transform child in parent.transform)
			if (child.name == "Combined mesh") combined.Add(child.GetComponent<MeshFilter>().mesh);
		Assert.Equal(2, combined.Count);
		// The two red triangles give 6 vertices and 6 indices. The triangles span -2.5 to -1.5 and
		// 1.5 to 2.5, which is 5 wide and centred at 0, so the combined mesh sits in the parent's
		// local space without its x of 10.
		Mesh reds = combined[0].vertices.Length == 6 ? combined[0] : combined[1];
		Assert.Equal(6, reds.triangles.Length);
		Assert.Equal(5, reds.bounds.size.x, 3);
		Assert.Equal(0, reds.bounds.center.x, 3);
	}

	[Fact]
	public void AsRatioControlLetterboxesOrPillarboxesTheMainCamera()
	{
		Play p = new Play("Credits").Do("wait 0.02");
		Rect rect = Camera.main.rect;
		Assert.Equal(0.05f, rect.y, 4);
		Assert.Equal(0.9f, rect.height, 4);

		Screen.width = 1920;
		try
		{
			p = new Play("Credits").Do("wait 0.02");
			Assert.Equal(0.7407f, Camera.main.rect.width, 4);
			// The two aspect results agree with one target: 0.9 × 0.7407 ≈ 1280/1920, and x = (1 -
			// 0.7407)/2 centres the picture.
			Assert.Equal(0.1296f, Camera.main.rect.x, 4);
		}
		finally
		{
			// Restoring the width keeps later tests at 1280.
			Screen.width = 1280;
		}
	}

	[Fact]
	public void MoveBoneFollowsThePointerOnItsOwnPlane()
	{
		Play p = new Play("Credits");
		GameObject cam = new GameObject("KameraTulang");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -20);
		GameObject bone = new GameObject("bone");
		bone.transform.position = new Vector3(0, 0, -10);
		bone.AddComponent<MoveBone>();
		p.Do("drag 640 400 320 200");
		// The bone keeps its depth, moving in a plane parallel to the view at z = -10.
		Assert.Equal(-10, bone.transform.position.z, 3);
		Vector3 seen = cam.GetComponent<Camera>().WorldToScreenPoint(bone.transform.position);
		Assert.Equal(320, seen.x, 2);
		// The drag ends at y 200 but WorldToScreenPoint reports 600, so the drag command and
		// screen space count y from opposite edges.
		Assert.Equal(600, seen.y, 2);
	}
}
