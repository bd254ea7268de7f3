/*
 * Builds GUI3D and GUI3DOver quads in an emptied scene and checks, through the GUI cameras and the
 * quads' own getters, where they land in screen pixels and how scale, depth, pivot and rotation
 * move them. It also checks how sprite sheets, cut parts, models and Combine shape their meshes.
 * Input is fed one frame at a time through Play.Mouse and Input.SetFrame, and then the click
 * helpers, Simplify, SetGui, Tool and Tester are called and compared. Most tests start with
 * Play.Empty so that quads and held input from earlier tests don't carry over.
 */
using UnityEngine;
using Xunit;

/// <summary>GUI3D and GUI3DOver quads, their click, Simplify, SetGui, Tool and Tester.</summary>
public class GuiTests
{
	/// <summary>
	/// Makes a blank texture whose width and height give the quad's pixel size in the asserts
	/// below.
	/// </summary>
	static Texture2D Tex(int width, int height)
	{
		Texture2D tex = new Texture2D(width, height);
		tex.name = "tex";
		return tex;
	}

	/// <summary>Checks where the camera shows a point, in pixels from the screen's top-left.</summary>
	static void Seen(float x, float y, Camera cam, Vector3 world)
	{
		Vector3 s = cam.WorldToScreenPoint(world);
		Assert.Equal(x, s.x, 2);
		// WorldToScreenPoint counts y up from the bottom, so y is flipped to match the top-left
		// pixels the GUI setters take; both axes are checked to two decimal places.
		Assert.Equal(y, Screen.height - s.y, 2);
	}

	[Fact]
	public void GUI3DQuadShowsAtItsScreenPixelsWithDepthScaleAndRotation()
	{
		Play.Empty();
		GUI3D gui = new GUI3D(Tex(256, 128));
		gui.setPosition(300, 200);
		Assert.Equal(new Vector2(300, 200), gui.getPosition());
		Seen(300, 200, GUI3D.GUICamera, gui.get3DPosition());
		Rect bounds = gui.get2dBounds();
		// The bounds start at the top-left corner: 300 − 256/2 = 172 and 200 − 128/2 = 136, so
		// setPosition places the quad's middle.
		Assert.Equal(new Rect(172, 136, 256, 128), bounds);

		gui.setScale(new Vector2(2, 0.5f));
		// Scale multiplies the pixel size about the same middle: 256×2 = 512 wide gives x 300 −
		// 256 = 44, and 128×0.5 = 64 high gives y 200 − 32 = 168.
		Assert.Equal(new Rect(44, 168, 512, 64), gui.get2dBounds());
		gui.setDepth(3);
		Assert.Equal(60, gui.get3DPosition().y);
		// The pivot is set before the rotation, so the turn is about (100, 100) and not the quad's
		// middle.
		gui.setPivotPosition(100, 100);
		gui.setRotation(90);
		Assert.Equal(90, gui.getRotation(), 3);
		// A quarter turn about the pivot (100, 100) carries the quad's middle from (300, 200) to (0, 300).
		Seen(0, 300, GUI3D.GUICamera, gui.get3DPosition());

		// A pivot at the quad's own centre keeps it in place as it turns.
		GUI3D centred = new GUI3D(Tex(80, 80));
		centred.setPosition(900, 600);
		centred.setPivotCenter();
		Assert.Equal(new Vector2(900, 600), centred.getPosition());
		centred.setRotation(90);
		Seen(900, 600, GUI3D.GUICamera, centred.get3DPosition());
	}

	[Fact]
	public void GUI3DSpriteSheetPartModelAndCombine()
	{
		Play.Empty();
		GUI3D sheet = new GUI3D(Tex(512, 256), 4, 2, 8);
		// A 512×256 sheet cut 4 across and 2 down gives 128×128 frames, which is the bounds size;
		// y, the axis setDepth moves, is 0.
		Assert.Equal(new Vector3(128, 0, 128), sheet.getBoundsSize());
		// Each Update is one frame of Host.FrameTime, set by Play.Empty; after five calls the UV
		// rect is the frame at (0, 128), and after four more it is the one at (0, 0).
		for (int i = 0; i < 5; i++) sheet.Update();
		Assert.Equal(new Rect(0, 128, 128, 128), sheet.getUV());
		for (int i = 0; i < 4; i++) sheet.Update();
		Assert.Equal(new Rect(0, 0, 128, 128), sheet.getUV());

		GUI3D part = new GUI3D(Tex(256, 256), new Rect(0, 0, 64, 64));
		part.RenameGameObject("part");
		// The rename lets GameObject.Find reach the quad's mesh.
		Vector2[] uv = GameObject.Find("part").GetComponent<MeshFilter>().mesh.uv;
		Assert.Equal(new Vector2(0, 1), uv[2]);
		// A 64-pixel part of a 256-pixel texture is a quarter of it: uv[2] at (0, 1) and uv[1] at
		// (0.25, 0.75) put the part in the texture's top-left corner, with v growing upward.
		Assert.Equal(new Vector2(0.25f, 0.75f), uv[1]);

		GameObject model = new GameObject("model");
		model.AddComponent<MeshFilter>().mesh = GameObject.Find("part").GetComponent<MeshFilter>().mesh;
		// A quad built from a model clones it, hence the name "model(Clone)", and GUI3D puts the
		// clone on layer 8.
		GUI3D fromModel = new GUI3D(model);
		Assert.Equal(8, GameObject.Find("model(Clone)").layer);

		GUI3D other = new GUI3D(Tex(256, 256), new Rect(0, 0, 64, 64));
		other.setPosition(100, 0);
		part.setPosition(0, 0);
		// Combine merges other's mesh into part: 4 + 4 vertices make 8, and the width spans the
		// 100-pixel offset plus 64, or 164.
		part.Combine(other);
		// DestroyPending carries out the queued destroys, so childCount and GameObject.Find see
		// the result.
		UnityEngine.Object.DestroyPending();
		Assert.Equal(8, GameObject.Find("part").GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.Equal(164, part.getBoundsSize().x);
		Assert.Equal(0, GameObject.Find("part").transform.childCount);

		part.Destroy();
		UnityEngine.Object.DestroyPending();
		Assert.Null(GameObject.Find("part"));
	}

	[Fact]
	public void GUI3DOverQuadShowsAtItsScreenPixels()
	{
		Play.Empty();
		GUI3DOver gui = new GUI3DOver(Tex(256, 128));
		gui.setPosition(300, 200);
		Assert.Equal(new Vector2(300, 200), gui.getPosition());
		Seen(300, 200, GUI3DOver.GUICamera, gui.get3DPosition());
		// 1280 is 1.25 times the 1024 reference width, so the quad is 320 by 160.
		Assert.Equal(new Rect(140, 120, 320, 160), gui.get2dBounds());
		// 512 is 1 << 9, the layer that GUI3DOver models take in a later test, so this camera
		// draws only that layer.
		Assert.Equal(512, GUI3DOver.GUICamera.cullingMask);

		// The Vector2 pivot maps as the int one does: a quarter turn about (100, 100).
		gui.setPivotPosition(new Vector2(100, 100));
		gui.setRotation(90);
		Seen(0, 300, GUI3DOver.GUICamera, gui.get3DPosition());

		GUI3DOver centred = new GUI3DOver(Tex(80, 80));
		centred.setPosition(900, 600);
		centred.setPivotCenter();
		Assert.Equal(new Vector2(900, 600), centred.getPosition());
		centred.setRotation(90);
		Seen(900, 600, GUI3DOver.GUICamera, centred.get3DPosition());
	}

	[Fact]
	public void EmptyQuadsTakeAParentAndDestroyLeavesIt()
	{
		Play.Empty();
		Transform parent = new GameObject("parent").transform;
		parent.parent = new GameObject("outer").transform;
		new GameObject("sibling").transform.parent = parent;

		// Without a texture each kind makes an empty quad.
		GUI3D gui = new GUI3D();
		// With no texture the two kinds name their objects new3DGUI and newGUI3DOver, the names
		// that Destroy is checked against below.
		GUI3DOver over = new GUI3DOver();
		Assert.Null(gui.getParent());
		Assert.Null(over.getParent());
		gui.setParent(parent);
		over.setParent(parent);
		Assert.Same(parent, gui.getParent());
		Assert.Same(parent, over.getParent());

		// Destroy takes the quads and leaves their parent and its other children.
		gui.Destroy();
		over.Destroy();
		UnityEngine.Object.DestroyPending();
		Assert.Null(GameObject.Find("new3DGUI"));
		Assert.Null(GameObject.Find("newGUI3DOver"));
		Assert.NotNull(GameObject.Find("sibling"));
		// Only the sibling is left under parent, so Destroy removed just the quads' own objects.
		Assert.Equal(1, parent.childCount);
	}

	[Fact]
	public void GUI3DOverSheetAndModelAreSizedAndDrawnLikeTheOthers()
	{
		// As at the program's start, before any GUI3DOver has set the scale.
		GUI3DOver.Pscale = 0;
		Play.Empty();
		GameObject model = new GameObject("model");
		model.AddComponent<MeshFilter>().mesh = new Mesh();
		GUI3DOver fromModel = new GUI3DOver(model);
		// GUI3DOver puts its model clone on layer 9, one above GUI3D's 8.
		Assert.Equal(9, GameObject.Find("model(Clone)").layer);

		// One frame of a 512x256 sheet cut 4x2 is 128x128, times 1.25 on this screen.
		GUI3DOver sheet = new GUI3DOver(Tex(512, 256), 4, 2, 8);
		// With no setPosition the sheet sits at (0, 0), so the 160×160 bounds start at −80.
		Assert.Equal(new Rect(-80, -80, 160, 160), sheet.get2dBounds());
		// getUV gives the frame's pixel rect in the sheet, unscaled by the screen.
		Assert.Equal(new Rect(0, 0, 128, 128), sheet.getUV());
	}

	[Fact]
	public void OnClickIsTrueOnReleaseForTheTopQuadUnderThePointer()
	{
		Play.Empty();
		GUI3D below = new GUI3D(Tex(64, 64));
		// Both quads cover (300, 200) and differ only in SetGUI's third number; the test takes the
		// one given 2 as the top quad.
		GUI3DCreator.SetGUI(below, 300, 200, 1, 1, true);
		GUI3D above = new GUI3D(Tex(64, 64));
		GUI3DCreator.SetGUI(above, 300, 200, 2, 1, true);

		Play.Mouse(300, 200, true);
		// Holding the button isn't a click; the release at the same point is, and only for the top
		// quad.
		Assert.False(GUI3DEvent.OnClick(above));
		Play.Mouse(300, 200, false);
		Assert.True(GUI3DEvent.OnClick(above));
		Assert.False(GUI3DEvent.OnClick(below));

		// (400, 200) is outside the 64-pixel quad, which spans x 268 to 332, so a release there
		// clicks nothing.
		Play.Mouse(400, 200, true);
		Play.Mouse(400, 200, false);
		Assert.False(GUI3DEvent.OnClick(above));

		// Hiding the top quad lets the quad below it take the click.
		above.setVisible(false);
		Play.Mouse(300, 200, true);
		Play.Mouse(300, 200, false);
		Assert.True(GUI3DEvent.OnClick(below));
	}

	[Fact]
	public void SimplifyImagesPositionsPressAndSlide()
	{
		Play.Empty();
		GUI3D gui = Simplify.addImage("Neko/cat-gray-48");
		Assert.Equal(new Vector3(48, 0, 48), gui.getBoundsSize());
		// position counts from the middle of the 1280×800 screen with y up: 640 + 10 = 650 and 400
		// − (−20) = 380.
		Assert.Equal(new Vector2(650, 380), Simplify.position(10, -20));
		gui.setPosition(Simplify.position(10, -20));

		Play.Mouse(650, 380, true);
		Assert.False(Simplify.onKlickDownSlim(gui));
		// While the button is held, the image is shifted by 5 on each axis and onKlickDownSlim
		// returns false.
		Assert.Equal(new Vector2(655, 385), gui.getPosition());
		Play.Mouse(900, 700, false);
		// The release counts even with the pointer far off the image, and it puts the image back
		// at (650, 380).
		Assert.True(Simplify.onKlickDownSlim(gui));
		Assert.Equal(new Vector2(650, 380), gui.getPosition());

		// Each held frame inside the image carries it with the pointer, keeping the grab offset of 10.
		foreach (float x in new float[] { 660, 670, 680 })
		{
			Play.Mouse(x, 380, true);
			Simplify.Slide(gui);
		}
		Assert.Equal(new Vector2(670, 380), gui.getPosition());
		Play.Mouse(680, 380, false);
		Simplify.Slide(gui);

		// Loading a path that has no asset throws ArgumentException.
		Assert.Throws<System.ArgumentException>(() => Simplify.addGO("Neko/none"));
	}

	[Fact]
	public void SimplifyKeepsOneLatchForEachKindOfButton()
	{
		Play.Empty();
		GUI3D button = Simplify.addImage("Neko/cat-gray-48");
		button.setPosition(200, 200);
		// slim and fade are GUI3DOver buttons, while button is a GUI3D one.
		GUI3DOver slim = Simplify.addImageOver("Neko/cat-gray-48"), fade = Simplify.addImageOver("Neko/cat-gray-48");
		slim.setPosition(600, 400);
		fade.setPosition(900, 400);
		Play.Mouse(200, 200, true);
		Simplify.onKlickDownSlim(button);
		Play.Mouse(200, 200, false);
		Assert.True(Simplify.onKlickDownSlim(button));

		// After the GUI3D button, presses on GUI3DOver buttons fire them and leave it alone.
		Play.Mouse(600, 400, true);
		// Each kind keeps its own latch, so a press on slim doesn't fire the GUI3D button, whose
		// call stays false through the release.
		Assert.False(Simplify.onKlickDownSlim(button) || Simplify.onKlickDownSlim(slim, 4));
		Play.Mouse(600, 400, false);
		Assert.False(Simplify.onKlickDownSlim(button));
		Assert.True(Simplify.onKlickDownSlim(slim, 4));
		Play.Mouse(900, 400, true);
		Assert.False(Simplify.onKlickDownSlim(button) || Simplify.onKlickDownFade(fade, 1.5f, 1));
		// While held, onKlickDownFade sets the scale to its first number, 1.5.
		Assert.Equal(new Vector2(1.5f, 1.5f), fade.getScale());
		Play.Mouse(900, 400, false);
		Assert.False(Simplify.onKlickDownSlim(button));
		Assert.True(Simplify.onKlickDownFade(fade, 1.5f, 1));
		// After the releases, both buttons are back where they were set.
		Assert.Equal(new Vector2(200, 200), button.getPosition());
		Assert.Equal(new Vector2(600, 400), slim.getPosition());
	}

	[Fact]
	public void SetGuiCutsAMirroredGridBordersAndPairs()
	{
		Play.Empty();
		Rect piece = new Rect(0, 0, 24, 24);
		// A 3×3 grid of 24-pixel pieces at offset (0, 0); grid[2, 2] is 2 × 24 = 48 right of and
		// below the screen middle (640, 400).
		GUI3D[,] grid = SetGui.setBg(null, new Vector2(0, 0), "Neko/cat-gray-48", piece, piece, piece, piece, 3, 3, 1);
		Assert.Equal(new Vector2(688, 448), grid[2, 2].getPosition());
		Assert.Equal(new Vector2(1.2f, 1.2f), grid[1, 1].getScale());
		// grid[1, 2] is mirrored in x, grid[2, 1] in y and grid[2, 2] in both; a scale of 1.2 for
		// 24 pixels matches the 1.3 asserted for 26 pixels below.
		Assert.Equal(new Vector2(-1.2f, 1.2f), grid[1, 2].getScale());
		Assert.Equal(new Vector2(1.2f, -1.2f), grid[2, 1].getScale());
		Assert.Equal(new Vector2(-1.2f, -1.2f), grid[2, 2].getScale());
		// The bounds width stays at the piece's 24 despite the 1.2 scale.
		Assert.Equal(24, grid[1, 1].get2dBounds().width, 3);
		SetGui.setVisible(grid, 3, 3, false);
		Assert.False(grid[0, 0].isVisible() || grid[1, 1].isVisible() || grid[2, 2].isVisible());

		GUI3D[] border = SetGui.setBordirH(null, "Neko/cat-gray-48", new Vector2(0, 0), piece, 4, 1);
		// Border pieces step right by 24 each, so the fourth is 3 × 24 = 72 right of 640.
		Assert.Equal(new Vector2(712, 400), border[3].getPosition());
		GUI3D[] pair = SetGui.setMirrorToRight(null, "Neko/cat-gray-48", new Rect(0, 0, 26, 26), new Vector2(0, 0), 1);
		// The pair's second half sits one 26-pixel piece right of the middle and is flipped in x.
		Assert.Equal(new Vector2(666, 400), pair[1].getPosition());
		Assert.Equal(new Vector2(-1.3f, 1.3f), pair[1].getScale());
	}

	[Fact]
	public void ToolMovesAndScalesAGuiByMouseAndKeys()
	{
		Play.Empty();
		GUI3D gui = new GUI3D(Tex(64, 64));
		gui.setPosition(640, 400);
		Play.Mouse(650, 400, true);
		// The first held call comes before any move; the next one puts the GUI at the pointer and
		// reports its offset from the screen middle, (700 − 640, 450 − 400).
		Tool.findLocationGui(gui);
		Play.Mouse(700, 450, true);
		Tool.findLocationGui(gui);
		Assert.Equal(new Vector2(700, 450), gui.getPosition());
		Assert.Equal("posisi gui : (60.0, 50.0)", Tool.report);
		Play.Mouse(700, 450, false);
		Tool.findLocationGui(gui);
		// With the button up, RightArrow nudges x by 0.1.
		Input.SetFrame(false, KeyCode.RightArrow);
		Tool.findLocationGui(gui);
		Assert.Equal(700.1f, gui.getPosition().x, 3);

		Play.Mouse(700, 450, true);
		Tool.findScaleGui(gui);
		Play.Mouse(800, 450, true);
		Tool.findScaleGui(gui);
		// A 100-pixel drag to the right from the press sets the scale to (10, 10).
		Assert.Equal(new Vector2(10, 10), gui.getScale());
		Play.Mouse(800, 450, false);
		Tool.findScaleGui(gui);
	}

	[Fact]
	public void NudgesGoBothWaysByTheSameStep()
	{
		// This test needs no scene, only keys, so it doesn't call Play.Empty.
		Input.SetFrame(false, KeyCode.UpArrow);
		Assert.Equal(6, Tester.arArrowVertical(5));
		Input.SetFrame(false, KeyCode.DownArrow);
		Assert.Equal(5, Tester.arArrowVertical(6));
		Input.SetFrame(false, KeyCode.RightArrow);
		Assert.Equal(6, Tester.arArrowHorizontal(5));

		Input.SetFrame(false);
		// GetValueHorizontal keeps a running value: D adds the step of 2 and A takes it back, so
		// start is read with no key held.
		float start = Tool.GetValueHorizontal(2);
		Input.SetFrame(false, KeyCode.D);
		Assert.Equal(start + 2, Tool.GetValueHorizontal(2));
		Input.SetFrame(false, KeyCode.A);
		Assert.Equal(start, Tool.GetValueHorizontal(2));
		Input.SetFrame(false, KeyCode.W);
		Assert.Equal(Tool.GetValueVertical(0) + 2, Tool.GetValueVertical(2));
		// Clearing the keys keeps a held W out of later tests.
		Input.SetFrame(false);
	}
}
