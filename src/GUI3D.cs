/*
 * Draws one screen-space GUI element as a flat textured quad, seen by a shared orthographic camera
 * that looks straight down the Y axis. Each instance owns a pivot object that carries screen
 * position, rotation and scale, and a child GUI3DGO that holds the mesh and whose world Y sets its
 * depth. Every constructor calls initCamera first, because the static Pscale it sets is used to
 * size the quad, and ends with init, which builds the pivot. Texture regions are given in pixels
 * from the texture's top-left corner. Sprite-sheet frames advance only when the owner calls
 * Update.
 */
using UnityEngine;

public class GUI3D
{
    /// <summary>
    /// Shared by all instances and built by whichever constructor runs first.
    /// </summary>
    public static Camera GUICamera;
    static Rect CameraRect;
    public static Vector2 ScreenScale;
    public static float Pscale;

    GameObject GUI3DGO;
    GameObject pivot;
    Texture texture;

    /// <summary>
    /// The pixel rectangle last passed to setUV; Update reuses its width and height for each frame.
    /// </summary>
    Rect UVinPixels;

    bool isButton;
    Vector2 pressedPos;
    Vector2 normalPos;
    string guiObjName;
    string groupName;
    float Depth;

    float UpdateTimer;
    float fps;
    int currentFrame;
    /// <summary>
    /// Sprite-sheet columns, rows and frame total; a value of 1 for each means a still image.
    /// </summary>
    int HorizontalCount = 1;
    int VerticalCount = 1;
    int FrameCount = 1;


    public GUI3D()
    {
        initCamera();
        GUI3DGO = new GameObject("new3DGUI");
        // init reads the mesh, so the empty object gets a filter, with an empty mesh.
        GUI3DGO.AddComponent<MeshFilter>();
        Utilitas.MoveToLayer(GUI3DGO.transform, 8); // GUI3D
        init();
    }

    public GUI3D(GameObject GUI3DGameObject)
    {
        initCamera();
        GUI3DGO = (GameObject)GameObject.Instantiate(GUI3DGameObject);
        GUI3DGO.transform.localEulerAngles = new Vector3(-90, 180, 0);
        Utilitas.MoveToLayer(GUI3DGO.transform, 8); // GUI3D
        init();
    }



    public GUI3D(Texture tex)
    {
        initCamera();
        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;
        texture = tex;
        // The plane's corners sit at ±1 on X and Z, so scaling by half the texture size times
        // Pscale makes a 200 by 100 texture span 200 by 100 units at Pscale 1.
        Vector3[] vertices = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++)
        {
            Vector3 vect = getMesh().vertices[i];
            vect.x *= (tex.width / 2f) * Pscale;
            vect.y = 1;
            vect.z *= (tex.height / 2f) * Pscale;
            vertices[i] = vect;
        }
        getMesh().vertices = vertices;
        setUV(new Rect(0, 0, tex.width, tex.height));
        Utilitas.MoveToLayer(GUI3DGO.transform, 8); // GUI3D
        init();
    }

    public GUI3D(Texture tex, Rect UV)
    {
        initCamera();
        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;
        texture = tex;
        Vector3[] vertices = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++)
        {
            Vector3 vect = getMesh().vertices[i];
            // Uses the region's size rather than the whole texture's, so the quad matches the
            // cut-out.
            vect.x *= (UV.width / 2) * Pscale;
            vect.y = 1;
            vect.z *= (UV.height / 2) * Pscale;
            vertices[i] = vect;
        }
        getMesh().vertices = vertices;
        setUV(UV);
        Utilitas.MoveToLayer(GUI3DGO.transform, 8); // GUI3D
        init();
    }

    public GUI3D(Texture tex, int HCount, int VCount, int frameCount)
    {
        initCamera();
        HorizontalCount = HCount;
        VerticalCount = VCount;
        FrameCount = frameCount;

        GUI3DGO = createQuad();
        GUI3DGO.renderer.material.mainTexture = tex;
        texture = tex;
        GUI3DGO.name = tex.name;
        Vector3[] vertices = new Vector3[getMesh().vertices.Length];
        for (int i = 0; i < getMesh().vertices.Length; i++)
        {
            Vector3 vect = getMesh().vertices[i];
            // One cell's size: a 512-pixel-wide sheet with 4 columns at Pscale 1 gives a
            // half-width of 64, so the quad is 128 units wide.
            vect.x *= (tex.width / 2f) / HorizontalCount * Pscale;
            vect.y = 1;
            vect.z *= (tex.height / 2f) / VerticalCount * Pscale;
            vertices[i] = vect;
        }
        getMesh().vertices = vertices;
        Utilitas.MoveToLayer(GUI3DGO.transform, 8); // GUI3D
        // Starts on the first cell, at the texture's top-left.
        setUV(new Rect(0, 0, tex.width / (float)HorizontalCount, tex.height / (float)VerticalCount));
        init();
    }

    public void moveToLayer(int layer)
    {
        Utilitas.MoveToLayer(GUI3DGO.transform, layer);
    }


    /// <summary>
    /// Needs GUI3DGO to already have a MeshFilter. It wraps GUI3DGO in a new pivot and places the
    /// pivot at screen point (0, 0). It also resets the animation to frame 0 at 60 frames per
    /// second.
    /// </summary>
    private void init()
    {
        // The constructors rewrote the vertices, so the bounds that colliders and get2dBounds read
        // must be recomputed.
        getMesh().RecalculateBounds();
      
        pivot = new GameObject("gui3d"); //div name
        pivot.transform.position = new Vector3(0, 0, 0);
        GUI3DGO.transform.parent = pivot.transform;

        setPosition(0f, 0f);
      
        isButton = false;
        normalPos = pivot.transform.position;
        pressedPos = pivot.transform.position + new Vector3(5, 0, 5);

        UpdateTimer = 0;
        fps = 60;
        currentFrame = 0;

        // setPosition always leaves the pivot at Y 0, so Depth starts at 0.
        Depth = (int)pivot.transform.position.y;
    }

    private void initCamera()
    {

        // Unity's bool test on an Object is false when it is missing or destroyed, so a destroyed
        // camera is rebuilt by the next constructor.
        if (!GUICamera)
        {
            GUICamera = createCamera().GetComponent<Camera>();
            // 1280 times ScreenScale.x equals Screen.width, so positions elsewhere are in real
            // pixels. At 1920 by 1080, ScreenScale is (1.5, 1.35) and Pscale, the smaller ratio,
            // is 1.35.
            ScreenScale = new Vector2(Screen.width / 1280f , Screen.height / 800f);
            Pscale = ScreenScale.x >= ScreenScale.y ? ScreenScale.y : ScreenScale.x;
        }
    }
    public void RenameGameObject(string name)
    {
        GUI3DGO.name = name;
    }
    public string GetNameObject()
    {
        return GUI3DGO.name;
    }

    public void AddCollider()
    {
        GUI3DGO.AddComponent<BoxCollider>();
        // Matches the mesh bounds with 20 extra units on Y; the overload below uses the bounds
        // unchanged.
        GUI3DGO.GetComponent<BoxCollider>().size = getMesh().bounds.size + new Vector3(0,20,0);
       
    }
    public void AddCollider(bool flat)
    {
        GUI3DGO.AddComponent<BoxCollider>();
        GUI3DGO.GetComponent<BoxCollider>().size = getMesh().bounds.size ;

    }
    public void turnColliderOff(bool value)
    {
        // Expects a BoxCollider from AddCollider; true makes it report overlaps without blocking.
        GUI3DGO.GetComponent<BoxCollider>().isTrigger = value;
    }

    public void AddRigidBody()
    {
        GUI3DGO.AddComponent<Rigidbody>();
        GUI3DGO.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        GUI3DGO.transform.position += new Vector3(0, 20.3f*Pscale, 0);
    }

    public Rigidbody getRigidBody()
    {
        return GUI3DGO.GetComponent<Rigidbody>();
    }



    public Vector3 getBoundsSize()
    {
        return getMesh().bounds.size;

    }

    public Bounds getBounds()
    {
        return getMesh().bounds;
    }

    public void setParent(Transform prt)
    {
        pivot.transform.parent = prt;
    }
    public Transform getParent()
    {
        return pivot.transform.parent;
    }

    public void setName(string name)
    {
        guiObjName = name;
    }
    public string getName()
    {
        return guiObjName;
    }
    public void setGroup(string namaGrup)
    {
        groupName = namaGrup;
    }
    public string getGroupName()
    {
        return groupName;
    }

    public void setMaterial(Material m)
    {
        // A null material also hides the renderer, and a later material does not show it again;
        // setVisible(true) does.
        if (m == null)
        {
            GUI3DGO.GetComponent<MeshRenderer>().enabled = false;
        }
        GUI3DGO.GetComponent<MeshRenderer>().material = m;
    }

    public Material getMaterial()
    {
        return GUI3DGO.GetComponent<MeshRenderer>().material;
    }

    public void setVisible(bool visible)
    {
        GUI3DGO.renderer.enabled = visible;
        // getCollider is null until AddCollider has run; otherwise the collider follows
        // visibility, so hidden elements cannot be hit.
        if (getCollider())
        {
            getCollider().enabled = visible;
        }
    }


    public bool isVisible()
    {
        return GUI3DGO.renderer.enabled;
    }


    public Collider getCollider()
    {
        return GUI3DGO.GetComponent<BoxCollider>();
    }

    public Bounds getRendererBounds()
    {
        return GUI3DGO.GetComponent<MeshRenderer>().bounds;
    }

    /// <summary>
    /// The rect's x and y become the box centre on local X and Z, and its width and height the box
    /// size on those axes. The box keeps its Y size, and its centre Y is 1.5 minus Depth.
    /// </summary>
    public void setCollidersize(Rect newSize)
    {
        ((BoxCollider)getCollider()).center = new Vector3(newSize.x, 1.5f - Depth, newSize.y);
        ((BoxCollider)getCollider()).size = new Vector3(newSize.width, ((BoxCollider)getCollider()).size.y, newSize.height);
    }


    

    public void setDepth(float depth)
    {
        // Each depth step is 20 units of world Y on the quad, which brings it nearer the camera at
        // Y 1000; the pivot stays at Y 0.
        Depth = depth * 20;
        GUI3DGO.transform.position = new Vector3(GUI3DGO.transform.position.x,  Depth, GUI3DGO.transform.position.z);
    }

    public float getDepth()
    {
      
        return Depth;
    }

    public void setPosition(Vector2 newPos)
    {
        // Flips screen Y and shifts both axes so that screen point (Screen.width, Screen.height)
        // lands on the world origin; at 1280 by 800, screen (0, 0) maps to world (-1280, 0, 800).
        Vector2 pos = new Vector2(newPos.x - (1280 * ScreenScale.x) , (800 * ScreenScale.y) - newPos.y);
        pivot.transform.position = new Vector3(pos.x, 0, pos.y);
    }

    public static Vector3 screenTo3dCoord(Vector2 pos)
    {
        return screenTo3dCoord(pos, 0);
    }

    public static Vector3 screenTo3dCoord(Vector2 pos, float height)
    {
        Vector2 posi = new Vector2(pos.x - (1280 * ScreenScale.x), (800 * ScreenScale.y) - pos.y);
        return new Vector3(posi.x, height, posi.y);
    }

    public void setPosition(float x, float y)
    {
        Vector2 pos = new Vector2(x - (1280 * ScreenScale.x), (800 * ScreenScale.y) - y);
        pivot.transform.position = new Vector3(pos.x, 0, pos.y);
        
        
  
    }

    public Vector2 getPosition()
    {
        // Inverse of setPosition, read from the pivot rather than from the quad.
        return new Vector2(pivot.transform.position.x + (1280 * ScreenScale.x), (800 * ScreenScale.y) - pivot.transform.position.z);
    }
    public Vector3 get3DPosition()
    {
        return GUI3DGO.transform.position;
    }

    public void setPivotPosition(Vector2 newPos)
    {
        setPivotPosition((int)newPos.x, (int)newPos.y);
    }

    /// <summary>
    /// Unparents the quad while the pivot moves and then reattaches it, so the quad keeps its world
    /// place and only the point that rotation and scale act around shifts.
    /// </summary>
    public void setPivotPosition(int x, int y)
    {
        Vector2 pos = new Vector2(x - (1280 * ScreenScale.x), (800 * ScreenScale.y) - y);
        GUI3DGO.transform.parent = null;
        pivot.transform.position = new Vector3(pos.x, 0, pos.y);
        GUI3DGO.transform.parent = pivot.transform;
    }

    public void setPivotCenter()
    {
        GUI3DGO.transform.parent = null;
        // Centres the pivot on the drawn quad in X and Z, using the same detach and reattach.
        pivot.transform.position = new Vector3(getRendererBounds().center.x, 0, getRendererBounds().center.z);
        GUI3DGO.transform.parent = pivot.transform;
    }

    

    public void setRotation(float rot)
    {
        pivot.transform.eulerAngles = new Vector3(0, rot, 0);
    }

    public float getRotation()
    {
        // Reads the local angle, which equals the world angle set above only while the pivot's
        // parent is unrotated.
        return pivot.transform.localEulerAngles.y;
    }

    public void setScale(Vector2 Scale)
    {
        // Y scale stays 1. Mesh bounds are local and ignore this scale, so get2dBounds applies it
        // itself.
        pivot.transform.localScale = new Vector3(Scale.x, 1 , Scale.y);
        getMesh().RecalculateBounds();
    }

    public Vector2 getScale()
    {
        return new Vector2( pivot.transform.localScale.x, pivot.transform.localScale.z);
    }



    public float getFPS()
    {
        return fps;
    }

    public void setFPS(float newFPS)
    {
        fps = newFPS;
    }

    public int getCurrentFrame()
    {
        
        return currentFrame;
    }
    public int getFrameCount()
    {
        return FrameCount;
    }

    /// <summary>
    /// GUI3D is not a MonoBehaviour, so the owner must call this every frame; it needs a texture
    /// from a texture constructor.
    /// </summary>
    public void Update()
    {
        UpdateTimer += Time.deltaTime;
        // At 60 fps a step happens once more than about 16.7 ms have built up; the leftover time
        // is dropped when the timer resets.
        if (UpdateTimer > 1 / fps)
        {
            // Frame index to grid cell, row by row: with 4 columns, frame 6 is column 2 of row 1.
            float horPos = currentFrame % HorizontalCount;
            float vertPos = currentFrame / HorizontalCount;
            // Both operands are ints, so cell sizes are whole pixels: 256 over 4 gives 64.
            float cellWidth = texture.width / HorizontalCount;
            float cellHeight = texture.height / VerticalCount;
            Rect newUV = new Rect((cellWidth * horPos), (cellHeight * vertPos), UVinPixels.width, UVinPixels.height);

            setUV(newUV);

            currentFrame++;
            // Frames past FrameCount in the grid are never shown.
            if (currentFrame >= FrameCount)
                currentFrame = 0; 
            UpdateTimer =0;
        }

    }

    public void setTag(string tag)
    {
        GUI3DGO.tag = tag;
    }

    public void setUV(Rect NewUvRect)
    {
        GUI3DGO.GetComponent<MeshFilter>().mesh.uv = getUVfromPixel(NewUvRect);
    }

    public Rect getUV()
    {
        return UVinPixels;
    }

    public Rect get2dBounds()
    {
        Bounds bounds = GUI3DGO.GetComponent<MeshFilter>().mesh.bounds;
        // The rectangle is centred on the pivot's screen position and sized by the local mesh
        // bounds times the pivot scale.
        Rect boundsRect = new Rect(getPosition().x - (bounds.size.x / 2) * pivot.transform.localScale.x,
            getPosition().y - (bounds.size.z / 2) * pivot.transform.localScale.z,
            bounds.size.x * pivot.transform.localScale.x,
            bounds.size.z * pivot.transform.localScale.z);


        return boundsRect;
    }

    public void Combine()
    {
        Combine(null);
    }

    public void Combine(GUI3D toCombine)
    {
        if (toCombine != null)
        {
            // Destroy is deferred to the end of the frame, so the quad, reparented next, survives
            // the loss of its pivot.
            GameObject.Destroy(toCombine.GUI3DGO.transform.parent.gameObject);
            toCombine.GUI3DGO.transform.parent = GUI3DGO.transform;
            // Sharing this quad's material lets both meshes fall under one material key. With no
            // other children, CombineChildren then writes the result onto GUI3DGO itself.
            toCombine.GUI3DGO.renderer.material = GUI3DGO.renderer.material;
        }

        GUI3DGO.AddComponent<CombineChildren>();
        GUI3DGO.GetComponent<CombineChildren>().Combine();


        // Removes the temporary CombineChildren once its merge is done.
        CombineChildren[] CCList = GUI3DGO.GetComponents<CombineChildren>();
        foreach (CombineChildren cc in CCList)
        {
            GameObject.Destroy(cc);
        }

        if (toCombine != null)
        {
            toCombine.Destroy();
        }
        else
        {
            // Because destruction is deferred, childCount stays fixed during this loop and every
            // child is reached.
            for (int i = 0; i < GUI3DGO.transform.childCount; i++)
            {
                    GameObject.Destroy(GUI3DGO.transform.GetChild(i).gameObject);
            }
        }

 
        
    }



    /// <summary>
    /// Builds the camera that draws only layers 8 and 9. Clearing only depth, with depth 10, lets
    /// it draw over cameras with lower depth.
    /// </summary>
    public static GameObject createCamera()
    {
        GameObject go = new GameObject();
        go.AddComponent<Camera>();
        go.name = "GUICamera"; //div name

        Camera cam = go.GetComponent<Camera>();
        cam.depth = 10;
        cam.isOrthoGraphic = true;
        // Half the screen height as orthographic size makes one world unit one screen pixel.
        cam.orthographicSize = Screen.height / 2f;
        cam.clearFlags = CameraClearFlags.Depth;
        cam.cullingMask = (1 << 8) + (1 << 9);
        cam.backgroundColor = new Color(20, 20, 20); //background color of div
        go.transform.position = new Vector3(0, 10, 0);
        go.transform.LookAt(new Vector3(0, 0, 0));

        CameraRect = new Rect(go.transform.position.x, go.transform.position.y, cam.pixelWidth, cam.pixelHeight);
        // Keeps the downward rotation from LookAt and centres the view on X from -pixelWidth to 0
        // and Z from 0 to pixelHeight, where setPosition maps the screen.
        go.transform.position = new Vector3(-cam.pixelWidth / 2, 1000, cam.pixelHeight / 2);
        CameraRect.x -= cam.pixelWidth / 2;
        CameraRect.y -= cam.pixelHeight / 2;

        return go;
    }

    GameObject createQuad()
    {
        GameObject go = new GameObject();//div name
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();

        Mesh mesh = CreatePlaneMesh();
        go.GetComponent<MeshFilter>().mesh = mesh;
        go.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Default/Materials/GUITrans");
        return go;
    }

    Mesh CreatePlaneMesh()
    {
        Mesh m = new Mesh();

        // A 2 by 2 square in the X-Z plane; getUVfromPixel fills UV[0] to UV[3] in this corner
        // order.
        Vector3[] vertices = new Vector3[4]{
						   new Vector3(1,0,1),
						   new Vector3(1,0,-1 ),
						   new Vector3(-1,0,1 ),
						   new Vector3(-1,0,-1 )
					   };

        Vector2[] uvs = new Vector2[4] { 
						     new Vector2(1,1), 
						     new Vector2(1,0) ,
						     new Vector2(0,1),
						     new Vector2(0,0) 
					   };

        // Two triangles, 0-1-2 and 2-1-3, cover the square.
        int[] triangles = new int[6] { 0, 1, 2, 2, 1, 3 };

        m.vertices = vertices;
        m.uv = uvs;
        m.triangles = triangles;
        m.RecalculateNormals();

        return m;
    }

    Mesh getMesh()
    {
        // MeshFilter.mesh gives this filter its own mesh instance, so vertex and UV edits stay on
        // this quad.
        return GUI3DGO.GetComponent<MeshFilter>().mesh;
    }

    /// <summary>
    /// Turns a top-left pixel rectangle into UVs whose V runs from the bottom. On a 256 by 256
    /// texture, rect (0, 0, 64, 64) gives U from 0 to 0.25 and V from 0.75 to 1.
    /// </summary>
    Vector2[] getUVfromPixel(Rect k)
    {
        UVinPixels = k;
        Vector2[] UV = new Vector2[4];

        UV[1] = new Vector2((k.x + k.width) / texture.width, (texture.height - k.y - k.height) / texture.height);
        UV[0] = new Vector2((k.x + k.width) / texture.width, (texture.height - k.y) / texture.height);
        UV[3] = new Vector2((k.x) / texture.width, (texture.height - k.y - k.height) / texture.height);
        UV[2] = new Vector2((k.x) / texture.width, (texture.height - k.y) / texture.height);

        return UV;
    }

    /// <summary>
    /// If the pivot was given a parent, the parent and its other children stay.
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(GUI3DGO); // basic
        GameObject.Destroy(pivot);
        texture = null;
        // Both objects are already queued for destruction and the texture field is cleared, so
        // assets left with no references can be unloaded.
        Resources.UnloadUnusedAssets();
    }
	
}
