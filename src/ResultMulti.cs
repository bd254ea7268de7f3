/*
 * Shows the final ranking for a game of two to four players, then returns to the "MenuGame" scene.
 * Start reads each player's score and name from Pemain and sorts them from highest to lowest
 * score. It then splits the top entries into one string array per rank. The rank arrays are filled
 * once in Start and afterwards only read by OnGUI, which draws one row per rank and picks icon and
 * text styles from the player tag stored in each entry. Update counts elapsed time and requests
 * the menu scene after ten seconds, and a button drawn by OnGUI requests the same scene at once.
 */
using System;
using UnityEngine;

public class ResultMulti : MonoBehaviour
{
    /// <summary>
    /// Assigned to GUI.skin at the start of every OnGUI call, so the style names passed to the
    /// labels and the button ("Empty", "Player1LabelFinal", "Menu04" and so on) are looked up in
    /// this skin.
    /// </summary>
    public GUISkin skinGUI;

    /// <summary>
    /// Drawn centred at the top of the layout: its rect starts at x 425.5 and is 429 wide, so its
    /// middle is at 640, the centre of the 1280-wide reference layout.
    /// </summary>
    public Texture titleImg;
    /// <summary>
    /// The four icons are chosen by the tag in index 2 of a rank, not by row, so the icon for the
    /// third player appears on whichever row that player finished in.
    /// </summary>
    public Texture P1;
    public Texture P2;
    public Texture P3;
    public Texture P4;
    /// <summary>
    /// Badge drawn over the first row every time, and over rows two and three when their score text
    /// equals the winner's.
    /// </summary>
    public Texture winLabel;
    private Rect[] dpRect;
    private Rect[] nameLabelRect;
    private Rect[] scoreLabelRect;
    /// <summary>
    /// After Start this holds exactly PlayerCount entries, highest score first.
    /// </summary>
    private string[] arrayPlayer;

    /// <summary>
    /// These default to two-element arrays. Start replaces a rank with three-field Split results
    /// for each player in the game, and OnGUI reads index 2 only of those ranks.
    /// </summary>
    private string[] firstRank = new string[2];
    private string[] secondRank = new string[2];
    private string[] thirdRank = new string[2];
    private string[] fourthRank = new string[2];

    /// <summary>
    /// Seconds summed from Time.deltaTime since the first Update, so it follows Time.timeScale and
    /// stops growing while the game is paused with a time scale of zero.
    /// </summary>
    private float timerScore = 0.0F;
    /// <summary>
    /// Set when the timed load is requested, so later frames past the limit do not start another
    /// load.
    /// </summary>
    private bool menuRequested = false;

    // Use this for initialization
    void Start()
    {
        // Each entry is "score|name|tag". The sort below orders them by the score as a number, and
        // the tag lets OnGUI pick the matching icon and label styles.
        // A name containing '|' would shift the fields produced by Split below.
        arrayPlayer = new string[] { Pemain.Player1.getScore() + "|" + Pemain.Player1.getName() + "|P1",
                                    Pemain.Player2.getScore() + "|" + Pemain.Player2.getName() + "|P2",
                                    Pemain.Player3.getScore() + "|" + Pemain.Player3.getName() + "|P3",
                                    Pemain.Player4.getScore() + "|" + Pemain.Player4.getName() + "|P4"  };
        // Only the first Pemain.PlayerCount players are in the game. Array.Sort puts the entries in
        // ascending order of score, so 9 comes before 10, and Reverse puts the highest-placed entry
        // at index 0.
        Array.Resize(ref arrayPlayer, Pemain.PlayerCount);
        // Each comparison splits and parses both strings again, and int.Parse throws if a score
        // field is not an integer. Array.Sort is not stable, so players with equal scores may come
        // out in either order; the tie badges in OnGUI depend only on equal score text, not on
        // this order.
        Array.Sort(arrayPlayer, (a, b) => int.Parse(a.Split('|')[0]).CompareTo(int.Parse(b.Split('|')[0])));
        Array.Reverse(arrayPlayer);
        // Start expects at least two players: with PlayerCount below 2 the resized array has no
        // index 1 and this line throws.
        firstRank = arrayPlayer[0].Split('|');
        secondRank = arrayPlayer[1].Split('|');
        // With fewer players the unused ranks keep their default two-element arrays. That is fine
        // because a two-player game never reaches thirdRank[2], which would be out of range on the
        // default array.
        if (arrayPlayer.Length > 2) thirdRank = arrayPlayer[2].Split('|');
        if (arrayPlayer.Length > 3) fourthRank = arrayPlayer[3].Split('|');
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Frame time is added before the check, so the load is requested on the first frame where
        // the total goes past 10 seconds, not at exactly 10.
        timerScore += Time.deltaTime;
        // The level load is requested once, on the first frame past the limit.
        if (timerScore > 10 && !menuRequested)
        {
            menuRequested = true;
            // The scene is loaded by name, so "MenuGame" must be a scene included in the build.
            Application.LoadLevelAsync("MenuGame");
        }
        
	}

    void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event, so the skin and matrix are
        // set at the start of every call to apply to all controls drawn below.
        GUI.skin = skinGUI;

        Vector3 scale;
        // The layout is written for a 1280 by 800 reference screen. For example a 1920 by 1200
        // camera gives a scale of 1.5 on both axes, so the rank number at x 470 lands at pixel
        // 705. A camera with a different aspect ratio stretches the layout unevenly.
        scale.x = Camera.main.pixelWidth / 1280f;
        scale.y = Camera.main.pixelHeight / 800f;
        scale.z = 1;
        Vector3 svMat;
        // Camera.rect.x is the left edge of the camera viewport as a fraction of the screen, so
        // 0.25 on a 1600-wide screen shifts the layout 400 pixels right. The vertical offset stays
        // at zero whatever the viewport's y.
        svMat.x = Camera.main.rect.x * Screen.width;
        svMat.y = 0;
        svMat.z = 0;

        // TRS scales first and translates after, so the offset above is in screen pixels while
        // every Rect below is in 1280 by 800 layout units.
        GUI.matrix = Matrix4x4.TRS(svMat, Quaternion.identity, scale);
        // The "Empty" style is used for every plain image and rank number on this screen.
        GUI.Label(new Rect(425.5f, 10, 429, 145), new GUIContent(titleImg), "Empty");
        // PlayerCount decides how many rows are drawn, and the ranking covers the same players.
        switch (Pemain.PlayerCount)
        {
            // The three branches repeat the same row code. Each lower rank sits 110 layout units
            // below the one above: the rank numbers are at y 200, 310, 420 and 530. A PlayerCount
            // outside 2 to 4 matches no case, so only the title, tie badges and button are drawn.
            case 2:
                // The four cases differ only in the icon and the style names; every position is
                // the same. The row shows the name from index 1 and the score from index 0 of the
                // rank.
                switch (firstRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player1LabelFinal");
                        // The score is the raw text taken from the entry, so it appears just as
                        // getScore() turned into a string, with no extra formatting.
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player1LabelScore");
                        // The first row always gets the badge, even on a tie; badges for tied rows
                        // are added after the switch.
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player2LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player3LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player4LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;
                }

                // Second row: same columns moved down by 110, so the number goes from y 200 to
                // 310, the icon from 185 to 295, the name from 155 to 265 and the score from 220
                // to 330. No badge is drawn here; the tie check after the switch adds one.
                switch (secondRank[2])
                {
                    case "P1":
                        // The rank number is a fixed literal per row, so equal scores still show
                        // as 1 and 2; only the badge marks a tie.
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player4LabelScore");
                        break;
                }
                // Ending the two-player branch here keeps thirdRank and fourthRank, which still
                // hold their default arrays, from being read.
                break;

            // Three-player branch: the same two rows, plus a third row at number y 420.
            case 3:
                switch (firstRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player1LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player2LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player3LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player4LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;
                }

                switch (secondRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player4LabelScore");
                        break;
                }

                // thirdRank was filled in Start because arrayPlayer has three entries in this
                // branch.
                switch (thirdRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player4LabelScore");
                        break;
                }
                break;

            // Four-player branch: all four rows, all four ranks filled by Start.
            case 4:
                switch (firstRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player1LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player2LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player3LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 200, 30, 96), "1", "Empty");
                        GUI.Label(new Rect(540, 185, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 155, 350, 168), firstRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 220, 100, 100), firstRank[0], "Player4LabelScore");
                        GUI.Label(new Rect(530, 155, 90, 55), new GUIContent(winLabel), "Empty");
                        break;
                }

                switch (secondRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 310, 30, 96), "2", "Empty");
                        GUI.Label(new Rect(540, 295, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 265, 350, 168), secondRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 330, 100, 100), secondRank[0], "Player4LabelScore");
                        break;
                }

                switch (thirdRank[2])
                {
                    case "P1":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 420, 30, 96), "3", "Empty");
                        GUI.Label(new Rect(540, 405, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 375, 350, 168), thirdRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 440, 100, 100), thirdRank[0], "Player4LabelScore");
                        break;
                }

                // The fourth row is the lowest one, with its parts between y 485 and 550 in layout
                // units, above the button that starts at y 650.
                switch (fourthRank[2])
                {
                    case "P1":
                        // Row four follows the same 110-unit step: number 420 to 530, icon 405 to
                        // 515, name 375 to 485 and score 440 to 550.
                        GUI.Label(new Rect(470, 530, 30, 96), "4", "Empty");
                        GUI.Label(new Rect(540, 515, 72, 72), new GUIContent(P1), "Empty");
                        GUI.Label(new Rect(495, 485, 350, 168), fourthRank[1], "Player1LabelFinal");
                        GUI.Label(new Rect(755, 550, 100, 100), fourthRank[0], "Player1LabelScore");
                        break;

                    case "P2":
                        GUI.Label(new Rect(470, 530, 30, 96), "4", "Empty");
                        GUI.Label(new Rect(540, 515, 72, 72), new GUIContent(P2), "Empty");
                        GUI.Label(new Rect(495, 485, 350, 168), fourthRank[1], "Player2LabelFinal");
                        GUI.Label(new Rect(755, 550, 100, 100), fourthRank[0], "Player2LabelScore");
                        break;

                    case "P3":
                        GUI.Label(new Rect(470, 530, 30, 96), "4", "Empty");
                        GUI.Label(new Rect(540, 515, 72, 72), new GUIContent(P3), "Empty");
                        GUI.Label(new Rect(495, 485, 350, 168), fourthRank[1], "Player3LabelFinal");
                        GUI.Label(new Rect(755, 550, 100, 100), fourthRank[0], "Player3LabelScore");
                        break;

                    case "P4":
                        GUI.Label(new Rect(470, 530, 30, 96), "4", "Empty");
                        GUI.Label(new Rect(540, 515, 72, 72), new GUIContent(P4), "Empty");
                        GUI.Label(new Rect(495, 485, 350, 168), fourthRank[1], "Player4LabelFinal");
                        GUI.Label(new Rect(755, 550, 100, 100), fourthRank[0], "Player4LabelScore");
                        break;
                }
                break;
        }

        // The scores are compared as text, which for integer strings matches equality of the
        // numbers. For example, scores 12, 12 and 7 put a badge on rows one and two but not three.
        // The badge rect uses row two's name y of 265 and the same x of 530 as the first-row
        // badge.
        if (firstRank[0] == secondRank[0])
            GUI.Label(new Rect(530, 265, 90, 55), new GUIContent(winLabel), "Empty");

        // A three-way tie also badges the third row. With two players thirdRank holds no score, so
        // no badge is drawn there. A fourth-place tie never gets a badge.
        if (firstRank[0] == secondRank[0] && firstRank[0] == thirdRank[0])
            GUI.Label(new Rect(530, 375, 90, 55), new GUIContent(winLabel), "Empty");

        // The button has no text, so its look comes from the "Menu04" style. It is centred like
        // the title: 490.5 plus half of 299 is 640. GUI.Button returns true on the click, and the
        // menu scene is requested at once without waiting for the timer in Update.
        if (GUI.Button(new Rect(490.5f, 650, 299, 118), string.Empty, "Menu04"))
            Application.LoadLevelAsync("MenuGame");

    }
}
