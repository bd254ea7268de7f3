/*
 * Draws a textured quad as an overlay sprite seen by one static orthographic camera shared by all
 * instances, and lets callers place it in screen pixels measured from the top-left. Every
 * constructor calls initCamera first, so ScreenScale and Pscale are ready before the vertices are
 * sized, then builds the quad GameObject and ends with init, which creates the pivot object the
 * quad hangs under. Position, rotation and scale act on the pivot, while depth and UVs act on the
 * quad itself. Sprite-sheet animation runs only when the owner calls Update each frame, which
 * steps through the cells by calling setUV.
 */
using UnityEngine;

public class GUI3DOver {

    /// <summary>
    /// Columns and rows of the sprite sheet, and the number of frames played before wrapping to 0;
    /// they stay 1 outside the animated constructor, so a whole texture counts as one cell.
    /// </summary>
    private int HorizontalCount = 1;
    private int VerticalCount = 1;
    private int FrameCount = 1;

    private static float AspectRatio = 1.7066667f;

    /// <summary>
    /// These statics are filled once by initCamera, for the first instance, and then shared by all
    /// later instances.
    /// </summary>
    public static Camera GUICamera;	// Camera for this GUI
    private static UnityEngine.Rect CameraRect;		// camera position and size
    /// <summary>
    /// Screen size over the 1024x600 reference, e.g. a 1280x720 screen gives (1.25, 1.2); Pscale
    /// takes only the x factor and sizes both quad axes.
    /// </summary>
    public static Vector2 ScreenScale;		// is required for pixel perfect
    public static float Pscale;		// could be confused with the scale of the pivot

    private GameObject GUI3DGO;
    private GameObject pivot;

    // UV mapping
    private Texture texture;
    /// <summary>
    /// Last pixel rect passed to setUV; Update keeps its width and height as the frame size.
    /// </summary>
    private Rect UVinPixels;

    // Depth control
    private float Depth;

    // Animation
    private float UpdateTimer;
    private float fps;
    private int currentFrame;


    public void moveToLayer(int layer) {
        // Passes the quad's transform, not the pivot's.
        Simplify.MoveToLayer(GUI3DGO.transform, layer);
    }

    public GUI3DOver() {
        initCamera();
        GUI3DGO = new GameObject("newGUI3DOver");
        // init reads the mesh, so the empty object gets a filter, with an empty mesh.
        GUI3DGO.AddComponent<MeshFilter>();
        Simplify.MoveToLayer(GUI3DGO.transform, 9);
        init();
    }

    // Use this for initialization
    public GUI3DOver(GameObject GUI3DGameObject) {
        initCamera();

        // Clones the given object and leaves the original as it is; the clone must carry a
        // MeshFilter because init reads its mesh.
        GUI3DGO = (GameObject) Object.Instantiate(GUI3DGameObject);

        // A 180 degree turn about Y maps local (x, z) to (-x, -z), turning the clone half around
        // inside the pivot.
        GUI3DGO.transform.localEulerAngles = new Vector3(0, 180, 0);

        Simplify.MoveToLayer(GUI3DGO.transform, 9);

        init();
    }


    /// <summary>
    /// Texture try to use power of two size for more efficient
    /// </summary>
    /// <param name="tex"></param>
    public GUI3DOver(Texture tex) {

        // Sizes the quad to the texture's pixel size times Pscale; e.g. a 256x128 texture at
        // Pscale 1.25 puts corners at x ±160 and z ±80, 320x160 world units in all.
        initCamera();
        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;

        texture = tex;
        GUI3DGO.name = tex.name;

        // Mesh.vertices hands back a copy, so the edited array must be assigned back for the
        // change to show.
        Vector3[] temp = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++) {
            temp[i] = getMesh().vertices[i];
            temp[i].x *= ((float)tex.width / 2) * Pscale;
            // Lifts every vertex one unit above the quad's origin along Y, the camera's viewing
            // axis.
            temp[i].y = 1;
            temp[i].z *= ((float)tex.height / 2) * Pscale;
        }
        getMesh().vertices = temp;

        // Comes after texture is set because the UV conversion divides by the texture's size.
        setUV(new Rect(0, 0, tex.width, tex.height));
        Simplify.MoveToLayer(GUI3DGO.transform, 9);
        init();
    }

    // UV as pixel
    public GUI3DOver(Texture tex, Rect UV) {

        // UV is a pixel rect from the texture's top-left; the quad takes that rect's size, so a
        // 64x32 rect at Pscale 1 gives a 64x32 quad.
        initCamera();
        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;

        texture = tex;
        GUI3DGO.name = tex.name;

        Vector3[] temp = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++) {
            temp[i] = getMesh().vertices[i];
            temp[i].x *= (UV.width / 2) * Pscale;
            temp[i].y = 1;
            temp[i].z *= (UV.height / 2) * Pscale;
        }
        getMesh().vertices = temp;

        setUV(UV);
        Simplify.MoveToLayer(GUI3DGO.transform, 9);
        init();
    }

    //Animated textures as UV mapping
    public GUI3DOver(Texture tex, int HCount, int VCount, int frameCount) {

        // Cuts the texture into HCount by VCount cells and sizes the quad to one cell; e.g.
        // 512x256 with 4 by 2 gives 128x128 cells, and the first UV shows the top-left cell.
        initCamera();
        HorizontalCount = HCount;
        VerticalCount = VCount;
        FrameCount = frameCount;
        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;

        texture = tex;
        GUI3DGO.name = tex.name;

        Vector3[] temp = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++) {

            temp[i] = getMesh().vertices[i];
            temp[i].x *= ((float)tex.width / 2 / HorizontalCount) * Pscale;
            temp[i].y = 1;
            temp[i].z *= ((float)tex.height / 2 / VerticalCount) * Pscale;
        }
        getMesh().vertices = temp;
		Simplify.MoveToLayer(GUI3DGO.transform, 9);
        setUV(new Rect(0, 0,
					  ((float)tex.width / HorizontalCount),
					  ((float)tex.height / VerticalCount)));
        init();
    }

    /// <summary>
    /// Needs the quad to exist with its final vertices: bounds are recomputed from them, then a
    /// fresh pivot is made at the origin and the quad is parented to it, which keeps the quad's
    /// world position as its offset from the pivot.
    /// </summary>
    private void init() {

        getMesh().RecalculateBounds();

        pivot = new GameObject("pivotOver");
        pivot.transform.position = new Vector3(0, 0, 0);
        GUI3DGO.transform.parent = pivot.transform;
        // Moves the pivot to screen (0, 0), a corner of the camera's view.
        setPosition(0, 0); //local position to pivot
        UpdateTimer = 0f;
        fps = 60f;
        currentFrame = 0;
        
        // Depth starts at the pivot's Y, which is 0 here; setDepth later moves the quad, not the
        // pivot.
        Depth = (int)pivot.transform.position.y;
    }

    /// <summary>
    /// Builds the camera only when none exists or the stored one was destroyed, so the screen size
    /// read here is the one at that moment and later instances reuse it.
    /// </summary>
    private void initCamera() {

        if (!GUICamera) {
            GUICamera = createCamera().GetComponent<Camera>();
            ScreenScale = new Vector2(Screen.width / 1024f, Screen.height / 600f);
            Pscale = ScreenScale.x;
        }
    }

    /// <summary>
    /// Parents the pivot, so scale and rotation set later through this class combine with the
    /// parent's, while setPosition still writes world coordinates.
    /// </summary>
    public void setParent(Transform prt) {

        pivot.transform.parent = prt;
    }

    public Transform getParent() {

        // The transform given to setParent, or null when none was given.
        return pivot.transform.parent;
    }

    /// <summary>
    /// A null material also hides the renderer, and passing a real one later does not show it
    /// again; setVisible(true) does that.
    /// </summary>
    public void setMaterial(Material m) {
        if (m == null) {
            GUI3DGO.GetComponent<MeshRenderer>().enabled = false;
        }
        GUI3DGO.GetComponent<MeshRenderer>().material = m;
    }

    /// <summary>
    /// Renderer.material gives this renderer its own material instance, so edits to it do not reach
    /// other objects sharing the source material.
    /// </summary>
    public Material getMaterial() {
        return GUI3DGO.GetComponent<MeshRenderer>().material;
    }

    public bool isVisible() {
        return GUI3DGO.renderer.enabled;
    }

    public void setVisible(bool visible) {
        GUI3DGO.renderer.enabled = visible;
    }

    /// <summary>
    /// Writes the quad's world Y and keeps its X and Z; the camera looks straight down from Y =
    /// 100, so a larger depth sits nearer the camera and draws over lower ones, as long as it stays
    /// inside the clip planes.
    /// </summary>
    public void setDepth(float depth) {
        Depth = depth;
        GUI3DGO.transform.position = new Vector3(
                GUI3DGO.transform.position.x, Depth,
                GUI3DGO.transform.position.z);
    }

    /// <summary>
    /// Returns the stored value, not the transform's Y.
    /// </summary>
    public float getDepth() {
        return Depth;
    }


    /// <summary>
    /// Since 1024 * ScreenScale.x equals Screen.width, world X is x minus Screen.width and world Z
    /// is Screen.height minus y; on 1280x720, (100, 50) becomes (-1180, 0, 670).
    /// </summary>
    public void setPosition(Vector2 newPos) {

        // Change position to Gui3D coordinate
        // position used with Gui from the top-left, y need to be reversed
        Vector2 temp = new Vector2(newPos.x - 1024 * ScreenScale.x,
                                    600 * ScreenScale.y - newPos.y);
                        
        pivot.transform.position = new Vector3(temp.x, 0, temp.y);
    }

    public void setPosition(float x, float y) {
        Vector2 temp = new Vector2(x - 1024 * ScreenScale.x, 600 * ScreenScale.y - y);
        pivot.transform.position = new Vector3(temp.x, 0, temp.y);
    }

    /// <summary>
    /// Inverse of setPosition: a pivot at (-1180, 670) on 1280x720 reads back as (100, 50).
    /// </summary>
    public Vector2 getPosition() {

        return new Vector2(pivot.transform.position.x + 1024 * ScreenScale.x,
                           600 * ScreenScale.y - pivot.transform.position.z);
    }

    /// <summary>
    /// The quad's world position, which differs from the pivot's after setPivotPosition or
    /// setPivotCenter.
    /// </summary>
    public Vector3 get3DPosition() {
        return GUI3DGO.transform.position;
    }

    /// <summary>
    /// Unparenting first keeps the quad where it is on screen while the pivot moves, and
    /// reparenting gives it a new offset; later rotation and scale then turn about the new point.
    /// </summary>
    public void setPivotPosition(Vector2 newPos) {
        newPos = new Vector2(newPos.x - 1024 * ScreenScale.x, 600 * ScreenScale.y - newPos.y);

        GUI3DGO.transform.parent = null;

        pivot.transform.position = new Vector3(newPos.x, 0, newPos.y);

        GUI3DGO.transform.parent = pivot.transform;

    }

    public void setPivotPosition(int x, int y) {

        Vector2 newPos = new Vector2(x - 1024 * ScreenScale.x, 600 * ScreenScale.y - y);

        GUI3DGO.transform.parent = null;

        pivot.transform.position = new Vector3(newPos.x, 0, newPos.y);

        GUI3DGO.transform.parent = pivot.transform;
    }

    /// <summary>
    /// Moves the pivot to the centre of the quad's world render bounds, at Y 0, with the same
    /// detach and reattach as setPivotPosition.
    /// </summary>
    public void setPivotCenter() {

        GUI3DGO.transform.parent = null;

        pivot.transform.position = new Vector3(GUI3DGO.renderer.bounds.center.x, 0, GUI3DGO.renderer.bounds.center.z);

        GUI3DGO.transform.parent = pivot.transform;
    }

    /// <summary>
    /// Controlling rotation
    /// </summary>
    /// <param name="rot"></param>
    public void setRotation(float rot) {

        // Sets a world rotation about Y only, clearing any X or Z tilt.
        pivot.transform.eulerAngles = new Vector3(0, rot, 0);
    }

    public float getRotation() {

        // Reads the local angle, which Unity keeps in 0 to 360, so setRotation(-90) reads back as
        // 270, and under a parent turned about Y the value is relative to that parent.
        return pivot.transform.localEulerAngles.y;
    }

    /// <summary>
    /// Controlling Scale, unlike local scale, this will alter width and height of gui
    /// </summary>
    /// <param name="Scale"></param>
    public void setScale(Vector2 Scale) {

        // Pivot Y scale stays 1; negative values mirror the quad about the pivot, which SetGui
        // uses to flip corner pieces.
        pivot.transform.localScale = new Vector3(Scale.x, 1, Scale.y);
    }

    public void setScale(float x, float y) {

        pivot.transform.localScale = new Vector3(x, 1, y);
    }

    public Vector2 getScale() {

        return new Vector2(pivot.transform.localScale.x, pivot.transform.localScale.z);
    }

    public float getFPS() {
        return fps;
    }


    public void setFPS(float newFPS) {
        // Update compares against 1 / fps, so 0 gives infinity and the animation stops.
        fps = newFPS;
    }

    public int getCurrentFrame() {
        // Index of the next frame Update will show.
        return currentFrame;
    }

    public int getFrameCount() {
        return FrameCount;
    }

    /// <summary>
    /// Animation UV mapping
    /// </summary>
    public void Update() {

        // The class is no MonoBehaviour, so Unity does not call this; the owner must call it each
        // frame.
        UpdateTimer += Time.deltaTime;
        // At most one frame per call and leftover time is dropped, so when frames take longer than
        // 1 / fps the animation plays slower than fps.
        if (UpdateTimer > (1.0f / fps)) {

            // Cell column and row come from integer division; e.g. frame 5 on a 512x256 sheet with
            // 4 columns and 2 rows gives column 1, row 1, and the rect (128, 128, 128, 128).
            float x = (currentFrame % HorizontalCount);
            float y = (currentFrame / HorizontalCount);
            // Integer division truncates the cell size, e.g. 500 / 3 gives 166.
            float textWidth = (texture.width / HorizontalCount);
            float textHeight = (texture.height / VerticalCount);

            // Frame size comes from the last UV rect, not the cell size, so a setUV call with
            // another size changes every later frame.
            Rect UVinPixel = new Rect(textWidth * x, textHeight * y, UVinPixels.width, UVinPixels.height);
            setUV(UVinPixel);

            currentFrame++;
            if (currentFrame >= FrameCount) {
                currentFrame = 0;
            }

            UpdateTimer = 0.0f;
        }
    }

    public void setTag(string tag) {
        GUI3DGO.tag = tag;
    }

    public void setUV(Rect NewUvRect) {

        // Also records the rect in UVinPixels through getUVfromPixel.
        GUI3DGO.GetComponent<MeshFilter>().mesh.uv = getUVfromPixel(NewUvRect);
    }

    public Rect getUV() {
        return UVinPixels;
    }

    public Rect get2dBounds() {

        // Screen rect of the mesh bounds, centred on the pivot's screen position and scaled by the
        // pivot, leaving out rotation and any offset from setPivotPosition; e.g. a 320x160 quad
        // with its pivot at (400, 300) gives (240, 220, 320, 160). A negative scale gives a
        // negative width or height.
        Bounds bound = GUI3DGO.GetComponent<MeshFilter>().mesh.bounds;
        return new Rect(getPosition().x - bound.size.x / 2 * pivot.transform.localScale.x,
                        getPosition().y - bound.size.z / 2 * pivot.transform.localScale.z,
                        bound.size.x * pivot.transform.localScale.x,
                        bound.size.z * pivot.transform.localScale.z);
    }

    public static GameObject createCamera() {
        GameObject go = new GameObject();
        go.AddComponent<Camera>();
        go.name = "GUICameraOver";

        Camera cam = go.GetComponent<Camera>();
        // Half the screen height as orthographicSize makes one world unit one pixel; clearing only
        // depth keeps what lower-depth cameras drew, so this camera draws on top.
        cam.depth = 20;
        cam.isOrthoGraphic = true;
        cam.orthographicSize = (float)Screen.height / 2;
        cam.clearFlags = CameraClearFlags.Depth;
        cam.cullingMask = 512;

        go.transform.position = new Vector3(0, 500, 0);
        go.transform.LookAt(new Vector3(0, 0, 0));// changing this will change position of the camera

        // Taken while the camera is at (0, 500, 0), then shifted by half the pixel size; on
        // 1280x720 it ends as (-640, 140, 1280, 720).
        CameraRect = new Rect(go.transform.position.x, go.transform.position.y,
                              cam.pixelWidth, cam.pixelHeight);
        // Moves the camera without turning it, so it still looks straight down; centred at
        // (-pixelWidth / 2, pixelHeight / 2) it sees X from -pixelWidth to 0 and Z from 0 to
        // pixelHeight, the range setPosition maps the screen into.
        go.transform.position = new Vector3(-(float)cam.pixelWidth / 2, 100,
                                                    (float)cam.pixelHeight / 2);

        CameraRect.x -= cam.pixelWidth / 2;
        CameraRect.y -= cam.pixelHeight / 2;

        return go;
    }

    private GameObject createQuad() {

        GameObject go = new GameObject();

        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();

        Mesh mesh = CreatePlaneMesh();
        go.GetComponent<MeshFilter>().mesh = mesh;

        go.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Default/Materials/GUITrans");

        return go;
    }

    private Mesh CreatePlaneMesh() {

        // A 2x2 plane in XZ at Y 0 with corners at ±1, so the constructors' half-size multipliers
        // give full-size quads. Vertex order matters: getUVfromPixel fills UVs by the same
        // indices, 0 and 2 on the +Z edge, 0 and 1 on the +X edge.
        Mesh pMesh = new Mesh();

        Vector3[] vertices = new Vector3[] {
							new Vector3(1,0,1),	//0
							new Vector3(1,0,-1),//1
							new Vector3(-1,0,1),//2
							new Vector3(-1,0,-1)//3
		};
        Vector2[] UV = new Vector2[] {
							new Vector2(1,1),
							new Vector2(1,0),
							new Vector2(0,1),
							new Vector2(0,0)
		};
        int[] tri = new int[] {
							0, 1, 2, 2, 1, 3
		};

        pMesh.vertices = vertices;
        pMesh.uv = UV;
        pMesh.triangles = tri;
        pMesh.RecalculateNormals();

        return pMesh;
    }

    private Mesh getMesh() {
        return GUI3DGO.GetComponent<MeshFilter>().mesh;
    }

    private Vector2[] getUVfromPixel(Rect k) {

        // Turns a pixel rect measured from the texture's top-left into UVs measured from the
        // bottom-left, and stores the rect. E.g. (64, 32, 64, 32) on a 256x128 texture gives u
        // 0.25 to 0.5 and v 0.5 to 0.75, with the +Z vertices taking the top v of 0.75.
        UVinPixels = k;

        Vector2[] UV = new Vector2[4];
        UV[1] = new Vector2((k.x + k.width) / texture.width, (texture.height - k.y - k.height) / texture.height);
        UV[0] = new Vector2((k.x + k.width) / texture.width, (texture.height - k.y) / texture.height);
        UV[3] = new Vector2((k.x) / texture.width, (texture.height - k.y - k.height) / texture.height);
        UV[2] = new Vector2((k.x) / texture.width, (texture.height - k.y) / texture.height);

        return UV;
    }

    public void Destroy() {

        // Object.Destroy takes effect at the end of the frame, and this instance keeps its
        // references afterwards.
        Object.Destroy(GUI3DGO);
        // Only the pivot goes, so after setParent the parent and its other children stay.
        Object.Destroy(pivot);
    }


}
