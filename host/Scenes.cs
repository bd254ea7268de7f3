// The game's scenes, built in code in place of the engine's scene files: the objects, names, tags,
// components and inspector fields that the scripts read. Textures, sounds, skins and models are
// blank placeholders.
using UnityEngine;

public static class Scenes
{
	const int BoneLayer = 10;

	/// <summary>
	/// Returns false for a name it has no case for, and Host.Load then prints "no scene" and keeps
	/// no scene name. Host.Load has already destroyed every object, so each case builds a whole
	/// scene from nothing. Credits is only a camera, and two other scenes are a camera plus one
	/// scripted object.
	/// </summary>
	public static bool Build(string name)
	{
		switch (name)
		{
			case "SplashScreen": SplashScreenScene(); return true;
			case "Opening": OpeningScene(); return true;
			case "MenuGame": MenuGameScene(); return true;
			case "CreatePlayerMultiplayer": MainCamera(); Add<CreatePlayerMulti>("CreatePlayerMulti").skinGUI = new GUISkin(); return true;
			case "KucingSumputGame": GameScene(); return true;
			case "ResultMultiPlayer": ResultScene(); return true;
			case "Neko": MainCamera(); Add<Neko>("Neko").kucingItem = Model("kucingItem", 1); return true;
			case "Credits": MainCamera(); return true;
		}
		return false;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main finds in Unity, and CreatePlayerMulti sizes its GUI
	/// from Camera.main. At z -10 the camera sits in front of the origin, and the callers that need
	/// another spot move it after this returns.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.AddComponent<AsRatioControl>();
		go.transform.position = new Vector3(0, 0, -10);
		return go;
	}

	/// <summary>
	/// Gives back the component, not the object, so the caller can set its inspector fields in the
	/// same expression.
	/// </summary>
	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Each placeholder carries its name, so a texture drawn through a GUIContent label shows up by
	/// that name in the host's show output.
	/// </summary>
	static Texture2D Blank(string name)
	{
		Texture2D tex = new Texture2D(64, 64);
		tex.name = name;
		return tex;
	}

	static AudioClip Sound(string name)
	{
		// In Unity 4's order these arguments are name, samples, channels, frequency, 3D and
		// stream, so 22050 mono samples at 44100 Hz make a half-second clip.
		return AudioClip.Create(name, 22050, 1, 44100, false, false);
	}

	/// <summary>An object with a GUITexture at the middle of the screen.</summary>
	static GameObject Flat(string name, bool active)
	{
		GameObject go = new GameObject(name);
		// The host reads a GUITexture's position as a fraction of the screen, so (0.5, 0.5) shows
		// at (640, 400) on the 1280x800 screen.
		go.transform.position = new Vector3(0.5f, 0.5f, 0);
		go.AddComponent<GUITexture>().texture = Blank(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>A cube of the given size, with the placeholder material.</summary>
	static GameObject Model(string name, float size)
	{
		GameObject go = new GameObject(name);
		float h = size / 2;
		Mesh mesh = new Mesh();
		mesh.name = name;
		Vector3[] v = new Vector3[8];
		// Bits 0, 1 and 2 of i pick the sign of x, y and z. For example, i = 5 (binary 101) gives
		// (h, -h, h).
		for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) == 0 ? -h : h, (i & 2) == 0 ? -h : h, (i & 4) == 0 ? -h : h);
		mesh.vertices = v;
		mesh.uv = new Vector2[8];
		// 36 indices make 12 triangles, two for each face of the cube.
		mesh.triangles = new int[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		go.AddComponent<MeshFilter>().mesh = mesh;
		go.AddComponent<MeshRenderer>().material = (Material)Resources.Load("Default/Materials/GUITrans");
		return go;
	}

	/// <summary>A cube model that plays clips, at a place in the yard.</summary>
	static GameObject Animated(string name, Vector3 position, bool active)
	{
		GameObject go = Model(name, 0.8f);
		go.AddComponent<Animation>();
		go.transform.position = position;
		go.SetActive(active);
		return go;
	}

	static void SplashScreenScene()
	{
		MainCamera();
		SplashScreen splash = Flat("SplashScreen", true).AddComponent<SplashScreen>();
		splash.PublisherSplash = Blank("PublisherSplash");
		splash.DeveloperSplash = Blank("DeveloperSplash");
	}

	static void OpeningScene()
	{
		MainCamera();
		GameObject background = Flat("Background", true);
		// The background's UI component is handed the GUITexture on that same object.
		background.AddComponent<UI>().Background = background.guiTexture;
		Add<Opening>("Opening").backgroundImage = background;
	}

	static void MenuGameScene()
	{
		// This camera stands further back than the others, at z -30, in front of four size-4 cubes
		// placed about 14 units either side and 8 units up or down.
		MainCamera().transform.position = new Vector3(0, 0, -30);
		Add<MenuGame>("MenuGame").skinGUI = new GUISkin();
		Model("KucingItemPlane", 4).transform.position = new Vector3(13.96377f, 8.229123f, .0230542f);
		Model("KucingPutihPlane", 4).transform.position = new Vector3(-14.80552f, -8.143849f, .02054192f);
		Model("KucingKuningPlane", 4).transform.position = new Vector3(-14.9193f, 8.524874f, .0216381f);
		Model("KucingNdutPlane", 4).transform.position = new Vector3(14.28625f, -7.585705f, .02163667f);
	}

	static void ResultScene()
	{
		MainCamera();
		ResultMulti result = Add<ResultMulti>("ResultMulti");
		result.skinGUI = new GUISkin();
		result.titleImg = Blank("titleImg");
		result.P1 = Blank("P1");
		result.P2 = Blank("P2");
		result.P3 = Blank("P3");
		result.P4 = Blank("P4");
		result.winLabel = Blank("winLabel");
	}

	/// <summary>
	/// kameraKucing is the main camera. It looks along +z at the middle of the twelve bins, far
	/// enough back that the four zones of three bins and the dog's four spots fall in the four
	/// quarters of the screen. The bone is on its own layer, seen through KameraTulang.
	/// </summary>
	static void GameScene()
	{
		GameObject cameraObject = MainCamera();
		cameraObject.transform.position = new Vector3(-0.97f, -0.37f, -10);
		// DragGO finds this camera by the name "KameraTulang" and casts its press rays through it,
		// so the name must stay.
		GameObject boneCamera = new GameObject("KameraTulang");
		Camera boneCam = boneCamera.AddComponent<Camera>();
		boneCam.depth = 1;
		// 1 << 10 = 1024 holds only the bone's layer. Host.ScreenPoint checks the same mask and
		// prefers the higher depth, 1 here.
		boneCam.cullingMask = 1 << BoneLayer;
		boneCam.clearFlags = CameraClearFlags.Depth;
		boneCamera.transform.position = new Vector3(0, 0, -20);

		GameObject game = new GameObject("KucingSumputGame");
		game.AddComponent<AudioSource>();
		KucingSumputGame k = game.AddComponent<KucingSumputGame>();
		k.skinGUI = new GUISkin();
		k.kameraKucing = cameraObject.GetComponent<Camera>();

		GameObject bins = new GameObject("KucingSumput");
		k.kucingSumput = new GameObject[12];
		// All twelve bins start at the origin under the one KucingSumput parent. Each has the
		// "Kucing" tag and a BoxCollider, so a ray can hit it.
		for (int i = 0; i < 12; i++)
		{
			GameObject cat = Animated("KucingSumput" + i, Vector3.zero, true);
			cat.tag = "Kucing";
			cat.AddComponent<BoxCollider>();
			cat.transform.parent = bins.transform;
			k.kucingSumput[i] = cat;
		}
		// The order Item, Putih, Kuning, Ndut fixes the index 0 to 3 in each of the four arrays,
		// while the arrow markers are numbered 1 to 4.
		string[] kinds = { "Item", "Putih", "Kuning", "Ndut" };
		k.kucingBadung = new GameObject[4];
		k.kucingDisplay = new GameObject[4];
		k.catText = new Texture[4];
		k.arrowMarker = new Texture[4];
		for (int i = 0; i < 4; i++)
		{
			// These four scolded cats go into no field of the game. They start active at one
			// shared spot.
			Animated("KucingDimarahin" + kinds[i], new Vector3(-0.14f, -2f, 15.88923f), true);
			k.kucingDisplay[i] = Animated("KucingDisplay" + kinds[i], new Vector3(3.5f, 2.2f, 5), false);
			k.catText[i] = Blank("catText" + kinds[i]);
			k.arrowMarker[i] = Blank("arrowMarker" + (i + 1));
		}
		k.EmakKucing = Animated("EmakKucing", new Vector3(1.5f, -0.4f, 4), true);
		k.balonSuara = Flat("balonSuara", true);
		k.balonSuara.AddComponent<Animation>();
		k.anjingPenjaga = Animated("AnjingPenjaga", Vector3.zero, false);
		k.anjingPatroli = Animated("AnjingPatroli", new Vector3(-5, -3, 8), true);
		k.goLabel = Flat("goLabel", false);
		k.catBackground = Flat("catBackground", true);
		// arrowSign and arrowMaterial must be set before the Arrow calls below, which read both
		// from k.
		k.arrowSign = new GameObject("arrowSign");
		k.arrowSign.AddComponent<Animation>();
		k.arrowMaterial = (Material)Resources.Load("Default/Materials/GUITrans");
		k.arrowNW = Arrow("arrowNW", k, -3, 1.2f);
		k.arrowSW = Arrow("arrowSW", k, -3, -1.9f);
		k.arrowNE = Arrow("arrowNE", k, 1, 1.2f);
		k.arrowSE = Arrow("arrowSE", k, 1, -1.9f);
		k.tutorialBG = Flat("tutorialBG", true);
		k.panahFind = Animated("panahFind", new Vector3(3.5f, 1.5f, 5), true);
		k.panahTut1 = Animated("panahTut1", Vector3.zero, true);
		k.panahTut2 = Animated("panahTut2", Vector3.zero, true);
		k.panahTut3 = Animated("panahTut3", Vector3.zero, true);
		// There are five clips, and the last of them is the dog's.
		k.suaraKucing = new AudioClip[] { Sound("kucing1"), Sound("kucing2"), Sound("kucing3"), Sound("kucing4"), Sound("anjing") };
		k.correctSFX = Sound("correct");
		k.P1 = Blank("P1");
		k.P2 = Blank("P2");
		k.P3 = Blank("P3");
		k.P4 = Blank("P4");
		k.PNA = Blank("PNA");

		// The bone needs its MeshCollider for DragGO's raycast to hit it. MoveBone must sit on the
		// same object, because DragGO.Start takes it with GetComponent.
		GameObject bone = Model("tulang", 0.5f);
		bone.layer = BoneLayer;
		bone.AddComponent<MeshCollider>();
		bone.AddComponent<DragGO>();
		bone.AddComponent<MoveBone>();
		k.tulang = bone;
	}

	/// <summary>An arrow under arrowSign that draws with the game's arrowMaterial itself.</summary>
	static GameObject Arrow(string name, KucingSumputGame k, float x, float y)
	{
		GameObject arrow = Model(name, 0.5f);
		// The arrow's placeholder material is swapped for the one the game holds in arrowMaterial.
		arrow.renderer.material = k.arrowMaterial;
		arrow.transform.position = new Vector3(x, y, 4);
		arrow.transform.parent = k.arrowSign.transform;
		return arrow;
	}
}
