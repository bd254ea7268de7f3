/*
 * Builds grids and strips of GUI3D pieces from one texture path, and toggles their visibility.
 * Each builder shrinks its source rect by a margin on every side, 2 pixels or 3 in
 * setMirrorToRight, then scales the piece up by size over shrunk size, so it still fills a cell
 * the size of the original rect. setBg assembles a framed panel of l rows and p columns from
 * corner, edge and centre rects, reusing one corner and one edge per axis and mirroring them with
 * negative scales. The array arguments are replaced by new arrays, so callers must keep the return
 * value.
 */
using UnityEngine;

public class SetGui {
    /// <summary>
    /// Last scale factor from setBg or setBordirH; setMirrorToRight leaves it alone.
    /// </summary>
    public static Vector2 scaleGui;

    // Use this for initialization
    public SetGui() {
    }

    public static GUI3D[,] setBg(
        GUI3D[,] arrayGui,
        Vector2 posisi,
        string path,
        Rect pojok,
        Rect atas,
        Rect kanan,
        Rect tengah,
        int p,
        int l,
        int depth) {

        // E.g. a 100x60 pojok shrinks to 96x56, giving factors 100/96 ≈ 1.042 and 60/56 ≈ 1.071; a
        // side of 4 or less makes the divisor zero or negative.
        float scalex = ((pojok.width) / (pojok.width - 4));
        float scaley = ((pojok.height) / (pojok.height - 4));
        scaleGui = new Vector2(scalex, scaley);
        Debug.Log("scaleGui" + scaleGui);

        // Cells are spaced by the unshrunk pojok size, so the other rects are laid out as if they
        // had that same size.
        float height = pojok.height;
        float width = pojok.width;
        pojok = new Rect(pojok.x + 2, pojok.y + 2, pojok.width - 4, pojok.height - 4);
        atas = new Rect(atas.x + 2, atas.y + 2, atas.width - 4, atas.height - 4);
        kanan = new Rect(kanan.x + 2, kanan.y + 2, kanan.width - 4, kanan.height - 4);
        tengah = new Rect(tengah.x + 2, tengah.y + 2, tengah.width - 4, tengah.height - 4);

        // Indexed [row, column] with l rows and p columns; with l or p of 1 the opposite corner
        // writes the same cell and replaces the first piece, and 0 gives an index of -1.
        arrayGui = new GUI3D[l, p];
        //Mojok Atas Kiri	 1,name_7_bg,0,"0,0,198,197"
        arrayGui[0, 0] = Simplify.addImage(path, pojok);
        arrayGui[0, 0].setPosition(Simplify.position(posisi.x, posisi.y));
        arrayGui[0, 0].setScale(new Vector2(scalex, scaley));
        arrayGui[0, 0].setDepth(depth);

        //line atas  1,name_7_bg,198,"198,0,400,197"
        for (int i = 1; i < p - 1; i++) {
            arrayGui[0, i] = Simplify.addImage(path, atas);
            arrayGui[0, i].setPosition(Simplify.position(posisi.x + width * i, posisi.y));
            arrayGui[0, i].setScale(new Vector2(scalex, scaley));
            arrayGui[0, i].setDepth(depth);
        }

        //Mojok Kanan Atas	 1,name_7_bg,598,"206,0,404,197"
        arrayGui[0, p - 1] = Simplify.addImage(path, pojok);
        arrayGui[0, p - 1].setPosition(Simplify.position(posisi.x + width * (p - 1), posisi.y));
        arrayGui[0, p - 1].setScale(new Vector2(-scalex, scaley));
        arrayGui[0, p - 1].setDepth(depth);

        //line  kiri	 1,name_7_bg,198,"198,0,400,197"
        for (int i = 1; i < l - 1; i++) {
            arrayGui[i, 0] = Simplify.addImage(path, kanan);
            arrayGui[i, 0].setPosition(Simplify.position(posisi.x, posisi.y + height * i));
            arrayGui[i, 0].setScale(new Vector2(scalex, scaley));
            arrayGui[i, 0].setDepth(depth);
            //tengah 1,name_7_bg,198,"198,0,400,197"
            for (int j = 1; j < p - 1; j++) {
                arrayGui[i, j] = Simplify.addImage(path, tengah);
                arrayGui[i, j].setPosition(Simplify.position(posisi.x + width * j, posisi.y + height * i));
                arrayGui[i, j].setScale(new Vector2(scalex, scaley));
                arrayGui[i, j].setDepth(depth);
            }
            //line kanan  1,name_7_bg,598,"206,0,404,197"
            arrayGui[i, p - 1] = Simplify.addImage(path, kanan);
            arrayGui[i, p - 1].setPosition(Simplify.position(posisi.x + width * (p - 1), posisi.y + height * i));
            arrayGui[i, p - 1].setScale(new Vector2(-scalex, scaley));
            arrayGui[i, p - 1].setDepth(depth);
        }

        //Mojok Kiri Bawah 1,name_7_bg,x,"412,0,610,197"
        arrayGui[l - 1, 0] = Simplify.addImage(path, pojok);
        arrayGui[l - 1, 0].setPosition(Simplify.position(posisi.x, posisi.y + height * (l - 1)));
        arrayGui[l - 1, 0].setScale(new Vector2(scalex, -scaley));
        arrayGui[l - 1, 0].setDepth(depth);
  
        //line bawah 1,name_7_bg,x,"206,0,404,197"
        for (int i = 1; i < p - 1; i++) {
            arrayGui[l - 1, i] = Simplify.addImage(path, atas);
            arrayGui[l - 1, i].setPosition(Simplify.position(posisi.x + width * i, posisi.y + height * (l - 1)));
            arrayGui[l - 1, i].setScale(new Vector2(scalex, -scaley));
            arrayGui[l - 1, i].setDepth(depth);
        }

        //Mojok Kanan Bawah 1,name_7_bg,598,"618,0,816,197"
        arrayGui[l - 1, p - 1] = Simplify.addImage(path, pojok);
        arrayGui[l - 1, p - 1].setPosition(Simplify.position(posisi.x + width * (p - 1), posisi.y + height * (l - 1)));
        arrayGui[l - 1, p - 1].setScale(new Vector2(-scalex, -scaley));
        arrayGui[l - 1, p - 1].setDepth(depth);

        // Logs the row and column of any cell still null.
        for (int i = 0; i < l; i++) {
            for (int j = 0; j < p; j++) {
                if (arrayGui[i, j] == null) {
                    Debug.Log(i + " dan " + j + " Hilang");
                }
            }
        }
        return arrayGui;
    }

    public static GUI3D[] setBordirH(GUI3D[] arrayGui,
                                        string path,
                                        Vector2 posisi,
                                        Rect uv,
                                        int panjang,
                                        int depth) {

        // A single row of panjang copies of one rect, each shrunk by 2 pixels per side, scaled
        // back and spaced by the unshrunk width.
        float scalex = (uv.width) / (uv.width - 4);
        float scaley = (uv.height) / (uv.height - 4);
        scaleGui = new Vector2(scalex, scaley);
        float height = uv.height;
        float width = uv.width;

        arrayGui = new GUI3D[panjang];
        uv = new Rect(uv.x + 2, uv.y + 2, uv.width - 4, uv.height - 4);
        for (int i = 0; i < panjang; i++) {
            arrayGui[i] = Simplify.addImage(path, uv);
            arrayGui[i].setPosition(Simplify.position(posisi.x + width * i, posisi.y));
            arrayGui[i].setScale(new Vector2(scalex, scaley));
            arrayGui[i].setDepth(depth);

        }

        return arrayGui;
    }

    public static GUI3D[] setMirrorToRight(GUI3D[] gui, string path,
                                            Rect uv,
                                            Vector2 posisi,
                                            int depth) {

        // Always two pieces side by side, the second mirrored by a negative x scale; with the 3
        // pixel margin a 60 wide rect becomes 54 and scales by 60/54 ≈ 1.111.
        float scalex = uv.width / (uv.width - 6);
        float scaley = uv.height / (uv.height - 6);
        float height = uv.height;
        float width = uv.width;
        gui = new GUI3D[2];

        uv = new Rect(uv.x + 3, uv.y + 3, uv.width - 6, uv.height - 6);
        for (int i = 0; i < 2; i++) {
            gui[i] = Simplify.addImage(path, uv);
            gui[i].setPosition(Simplify.position(posisi.x + width * i, posisi.y));
            gui[i].setDepth(depth);
        }

        gui[0].setScale(new Vector2(scalex, scaley));
        gui[1].setScale(new Vector2(-scalex, scaley));

        return gui;
    }

    public static GUI3D[,] setVisible(GUI3D[,] arrayGui, int lebar, int panjang, bool visible) {
        // lebar and panjang bound the rows and columns walked and must not exceed the array's
        // sizes; null cells are skipped.
        for (int i = 0; i < lebar; i++) {
            for (int j = 0; j < panjang; j++) {
                if (arrayGui[i, j] != null) {
                    arrayGui[i, j].setVisible(visible);
                }
            }
        }

        return arrayGui;
    }

    public static GUI3D[] setVisible(GUI3D[] arrayGui, bool visible) {
        // Unlike the grid version, every element must be non-null.
        for (int i = 0; i < arrayGui.Length; i++) {
            arrayGui[i].setVisible(visible);
        }
        return arrayGui;
    }
	
}
