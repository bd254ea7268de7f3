/*
 * Runs a turn-based hunt for four players over twelve bins, each hiding one of twelve cats in four
 * colours, three per colour. A card from listNeko names the wanted colour. A click on a bin passes
 * through BolehDibuka, which refuses the dog's zone, and then BukaTong checks the hidden cat
 * against the card and scores the current player. After 1.5 s the bins fade back and four zone
 * buttons appear; choosing one places the dog, and UpdatePlayer passes the turn and the card. When
 * the cards run out, found cats leave nomorUrut and the rest are dealt again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Neko : MonoBehaviour
{
    /// <summary>
    /// Prefab that Start builds each bin from.
    /// </summary>
    public GameObject kucingItem;

    /// <summary>
    /// Set by UpdatePlayer when the last card is used. Update then rebuilds the deck, clicks are
    /// ignored until then, and RandomNekoCard clears it.
    /// </summary>
    bool acakUlang=false;
    /// <summary>
    /// Set by BolehDibuka on an allowed click. Update calls BukaTong while it holds, and BukaTong
    /// clears it, so each click opens one bin.
    /// </summary>
    bool bolehBukaGak=false;
    /// <summary>
    /// True from an opened bin until the 1.5 s result display ends. It shows salahAtauBenar and
    /// blocks further clicks.
    /// </summary>
    bool clicked;
    /// <summary>
    /// True while the four zone buttons are shown; bins ignore clicks until one is chosen.
    /// </summary>
    bool dropAnjing=false;

    float clickTimer;

    /// <summary>
    /// Cats and bins share indices: nekoChan[i] and tempatSampah[i] both stand at tongSampah[i].
    /// </summary>
    GUI3D[] nekoChan;
    GUI3D[] tempatSampah;
    /// <summary>
    /// Four preview icons, one per colour, in the same colour order as the nekoChan groups.
    /// </summary>
    GUI3D[] nowNeko;
    /// <summary>
    /// Bin indices found correctly since the last deal; the next reshuffle removes them from
    /// nomorUrut.
    /// </summary>
    List<int> nomorTogel = new List<int>();
    
    /// <summary>
    /// Shuffled bin indices used for dealing, placing and clicking. Its first sisaKucing entries
    /// are the bins still in play.
    /// </summary>
    List<int> nomorUrut = new List<int>(){0,1,2,3,4,5,6,7,8,9,10,11};
    
    int currentPlayer=1;
    int idKucing;
    int indexNeko;
    int nekoCounter=0;
    /// <summary>
    /// Zone 1–4 where the dog stands. It is 0 until the first zone button is pressed, which lets
    /// every zone open.
    /// </summary>
    int posisiAnjing;
    int scoreP1;
    int scoreP2;
    int scoreP3;
    int scoreP4;
    int sisaKucing;
    int Zona;
    /// <summary>
    /// Position in nomorUrut of the last allowed click, not the bin index itself.
    /// </summary>
    int tongTerpilih;

    string currentNeko;
    /// <summary>
    /// Card names in play order. Entries past sisaKucing keep names from an earlier deal.
    /// </summary>
    string[] listNeko= new string[12];
    string salahAtauBenar=string.Empty;

    /// <summary>
    /// Twelve screen points set by Zonifikasi; tongSampah receives them in shuffled order.
    /// </summary>
    Vector2[] posisiZona = new Vector2[12];
    Vector2[] tongSampah = new Vector2[12];

    /// <summary>
    /// Zones 1-3 need exact float matches with posisiZona, where RandomPosisi puts the bins. Any
    /// position not matched falls into zone 4, including slots 9-11.
    /// </summary>
    void BolehDibuka(Vector2 posisi){
        // Kondisi Zona
        // kiri atas
        if(  posisi.x== posisiZona[0].x && posisi.y==posisiZona[0].y ||
             posisi.x== posisiZona[1].x && posisi.y==posisiZona[1].y ||
             posisi.x== posisiZona[2].x && posisi.y==posisiZona[2].y   )
             {
            Zona = 1;
        }
        //kiri bawah
        else if( posisi.x== posisiZona[3].x && posisi.y==posisiZona[3].y ||
                posisi.x== posisiZona[4].x && posisi.y==posisiZona[4].y  ||
                posisi.x== posisiZona[5].x && posisi.y==posisiZona[5].y    )
                {
            Zona = 2;
        }
        //kanan atas
        else if( posisi.x== posisiZona[6].x && posisi.y==posisiZona[6].y ||
                posisi.x== posisiZona[7].x && posisi.y==posisiZona[7].y ||
                posisi.x== posisiZona[8].x && posisi.y==posisiZona[8].y    )
                {
            Zona = 3;
        }
        //kanan bawah
        else{
            // Example: with the dog in zone 2, a bin at posisiZona[4] gets Zona 2 and is refused,
            // while one at posisiZona[9] gets Zona 4 and opens.
            Zona = 4;
        }

        // Logs the clicked point against all twelve zone points on every call.
        for(int i=0; i<12; i++){
            Debug.Log("Posisi :"+posisi+"|Posisi Zona "+i+":"+posisiZona[i]+"|Zona :"+Zona);
        }

        //membatasi zona
        if(posisiAnjing == Zona && posisiAnjing != 0)
            bolehBukaGak=false;
        else
            bolehBukaGak=true;
    }

    /// <summary>
    /// Takes a position in nomorUrut and maps it to a bin index. The cat compared is nekoChan at
    /// that same index, because a cat and its bin share a point.
    /// </summary>
    void BukaTong(int i){
        bolehBukaGak=false;

        // Fades the chosen bin whether the guess is right or wrong. Update fades every bin back
        // once the result has shown for 1.5 s.
        GUI3DFx.Fade(tempatSampah[nomorUrut[i]],0);
            if(currentNeko == nekoChan[nomorUrut[i]].getName())
            {
                tempatSampah[nomorUrut[i]].setVisible(false);
                // A correct bin is hidden and its index stored, so the next reshuffle drops it
                // from play.
                idKucing = nomorUrut[i];

                salahAtauBenar="Anda Benar!!";
                nomorTogel.Add(idKucing);

                // Only values 1–4 add a point; any other currentPlayer scores nothing.
                switch(currentPlayer)
                {
                    case 1:
                        scoreP1+=1;
                        break;
                    case 2:
                        scoreP2+=1;
                        break;
                    case 3:
                        scoreP3+=1;
                        break;
                    case 4:
                        scoreP4+=1;
                        break;
                }
            }
            else
            {
                salahAtauBenar="Salah ni yee!!";
            }
       // Starts the 1.5 s timer in Update and blocks further clicks until it ends.
       clicked=true;
    }

    /// <summary>
    /// Shows the dog's zone, whose turn it is, four scores at the right edge and the last result
    /// while clicked. While dropAnjing is set, it also shows four buttons, each covering a quarter
    /// of the screen.
    /// </summary>
    void OnGUI(){
        GUILayout.Label("Posisi Anjing: Zona "+posisiAnjing);

         switch(currentPlayer)
        {
            case 1:
                GUILayout.Label("Giliran Player 1");
                break;
            case 2:
                GUILayout.Label("Giliran Player 2");
                break;
            case 3:
                GUILayout.Label("Giliran Player 3");
                break;
            case 4:
                GUILayout.Label("Giliran Player 4");
                break;
        }

        GUI.Label(new Rect(Screen.width-100,Screen.height/2-100,100,50),"Player 1: "+scoreP1);
        GUI.Label(new Rect(Screen.width-100,Screen.height/2-50,100,50),"Player 2: "+scoreP2);
        GUI.Label(new Rect(Screen.width-100,Screen.height/2,100,50),"Player 3: "+scoreP3);
        GUI.Label(new Rect(Screen.width-100,Screen.height/2+50,100,50),"Player 4: "+scoreP4);
        if(clicked)
            GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-50,200,100),salahAtauBenar);

        //Drop Anjing
        if(dropAnjing){
            // The top-left, bottom-left, top-right and bottom-right quarters are zones 1–4,
            // matching the zone numbers BolehDibuka assigns. Each button ends the prompt and
            // passes the turn.
            if(GUI.Button(new Rect(0,0,Screen.width/2,Screen.height/2),"Zona 1"))
            {
                posisiAnjing=1;
                dropAnjing=false;
                UpdatePlayer();
            }
            if(GUI.Button(new Rect(0,Screen.height/2,Screen.width/2,Screen.height/2),"Zona 2"))
            {
                posisiAnjing=2;
                dropAnjing=false;
                UpdatePlayer();
            }
            if(GUI.Button(new Rect(Screen.width/2,0,Screen.width/2,Screen.height/2),"Zona 3"))
            {
                posisiAnjing=3;
                dropAnjing=false;
                UpdatePlayer();
            }
            if(GUI.Button(new Rect(Screen.width/2,Screen.height/2,Screen.width/2,Screen.height/2),"Zona 4"))
            {
                posisiAnjing=4;
                dropAnjing=false;
                UpdatePlayer();
            }
        }
    }

    /// <summary>
    /// After Shuffle reorders nomorUrut, card i is the colour of the cat in bin nomorUrut[i], so
    /// the cards name exactly the cats in play. Example: after three finds nomorUrut holds 9 bins,
    /// and listNeko[0..8] is refilled.
    /// </summary>
    void RandomNekoCard(int banyakKartu){
        nomorUrut.Shuffle();
        for(int i=0; i<banyakKartu;i++){
            listNeko[i] = nekoChan[nomorUrut[i]].getName();
        }
        acakUlang=false;
    }

    void RandomPosisi()
    {
        // This Shuffle call is separate from the one used for dealing cards, so a bin's point does
        // not follow the card order.
        nomorUrut.Shuffle();

        // Each bin stands on one of the zone points, in shuffled order, so BolehDibuka finds its zone.
        tongSampah[nomorUrut[0]]= posisiZona[0];
        tongSampah[nomorUrut[1]]= posisiZona[1];
        tongSampah[nomorUrut[2]]= posisiZona[2];
        tongSampah[nomorUrut[3]]= posisiZona[3];
        tongSampah[nomorUrut[4]]= posisiZona[4];
        tongSampah[nomorUrut[5]]= posisiZona[5];
        tongSampah[nomorUrut[6]]= posisiZona[6];
        tongSampah[nomorUrut[7]]= posisiZona[7];
        tongSampah[nomorUrut[8]]= posisiZona[8];
        tongSampah[nomorUrut[9]]= posisiZona[9];
        tongSampah[nomorUrut[10]]= posisiZona[10];
        tongSampah[nomorUrut[11]]= posisiZona[11];
    }

    /// <summary>
    /// Builds twelve bins and twelve cats, grouped by index as black-white 0–2, brown 3–5, gray 6–8
    /// and orange 9–11. It then creates the four hidden preview icons, and only after that deals
    /// the cards, computes the zone points and places everything.
    /// </summary>
    void Start(){
        nekoChan = new GUI3D[tongSampah.Length];
        tempatSampah = new GUI3D[tongSampah.Length];
        nowNeko = new GUI3D[4];

        for(int i=0; i<tongSampah.Length; i++)
        {
            tempatSampah[i]= new GUI3D(kucingItem);
            // tongSampah still holds zero vectors here, so every bin starts at the origin until
            // the placement loop below.
            GUI3DCreator.SetGUI(tempatSampah[i],tongSampah[i].x,tongSampah[i].y,5,65,true);
            tempatSampah[i].RenameGameObject("tempat sampah"+i);

            Debug.Log("Tong "+i+":"+tempatSampah[i].getPosition());

            if((i>=0) && (i < 3))
            {
                nekoChan[i]= new GUI3D((Texture)Resources.Load("Neko/cat-black-white-48"));
                nekoChan[i].setName("kucing black white");
                nekoChan[i].RenameGameObject("kucing"+i);
            }
            else if((i >= 3) && (i < 6))
            {
                nekoChan[i]= new GUI3D((Texture)Resources.Load("Neko/cat-brown-48"));
                nekoChan[i].setName("kucing brown");
                nekoChan[i].RenameGameObject("kucing"+i);
            }
            else if((i >= 6) && (i < 9))
            {
               nekoChan[i]= new GUI3D((Texture)Resources.Load("Neko/cat-gray-48"));
                nekoChan[i].setName("kucing gray");
                nekoChan[i].RenameGameObject("kucing"+i);
            }
            else if((i >= 9) && (i < 12))
            {
                nekoChan[i]= new GUI3D((Texture)Resources.Load("Neko/cat-orange-48"));
                nekoChan[i].setName("kucing orange");
                nekoChan[i].RenameGameObject("kucing"+i);
            }

            GUI3DCreator.SetGUI(nekoChan[i],tongSampah[i].x,tongSampah[i].y,2,1,true);
        }

        nowNeko[0]= new GUI3D((Texture)Resources.Load("Neko/cat-black-white-48"));
        GUI3DCreator.SetGUI(nowNeko[0],0,0,5,1,false);
        nowNeko[1]= new GUI3D((Texture)Resources.Load("Neko/cat-brown-48"));
        GUI3DCreator.SetGUI(nowNeko[1],0,0,5,1,false);
        nowNeko[2]= new GUI3D((Texture)Resources.Load("Neko/cat-gray-48"));
        GUI3DCreator.SetGUI(nowNeko[2],0,0,5,1,false);
        nowNeko[3]= new GUI3D((Texture)Resources.Load("Neko/cat-orange-48"));
        GUI3DCreator.SetGUI(nowNeko[3],0,0,5,1,false);

        // All twelve cats start in play, so the first deal has twelve cards.
        sisaKucing=tongSampah.Length;
        RandomNekoCard(sisaKucing);

        Zonifikasi();
        // The zone points need GUI3D.Pscale, which the first GUI3D above sets, so the bins and
        // their cats take their places only now.
        RandomPosisi();
        for(int i=0; i<tongSampah.Length; i++)
        {
            tempatSampah[i].setPosition(tongSampah[i].x,tongSampah[i].y);
            nekoChan[i].setPosition(tongSampah[i].x,tongSampah[i].y);
        }
        // indexNeko is 0 here, so the first card is listNeko[0].
        currentNeko = listNeko[indexNeko];
    }

    void Update(){
        // Each frame, only the preview icon for the current card is shown. A name matching none of
        // the four leaves the icons unchanged.
        currentNeko = listNeko[indexNeko];

        if(currentNeko == "kucing black white")
        {
            nowNeko[0].setVisible(true);
            nowNeko[1].setVisible(false);
            nowNeko[2].setVisible(false);
            nowNeko[3].setVisible(false);
        }
        if(currentNeko == "kucing brown")
        {
            nowNeko[0].setVisible(false);
            nowNeko[1].setVisible(true);
            nowNeko[2].setVisible(false);
            nowNeko[3].setVisible(false);
        }
        if(currentNeko == "kucing gray")
        {
            nowNeko[0].setVisible(false);
            nowNeko[1].setVisible(false);
            nowNeko[2].setVisible(true);
            nowNeko[3].setVisible(false);
        }
        if(currentNeko == "kucing orange")
        {
            nowNeko[0].setVisible(false);
            nowNeko[1].setVisible(false);
            nowNeko[2].setVisible(false);
            nowNeko[3].setVisible(true);
        }

        // Only the first sisaKucing entries of nomorUrut are checked, so bins found in earlier
        // deals stay out. A click counts only when no reshuffle, zone prompt or result display is
        // pending.
        for(int j = 0; j<sisaKucing; j++)
        {
            if(GUI3DEvent.OnClick(tempatSampah[nomorUrut[j]])&&!acakUlang && dropAnjing == false && clicked == false)
                 {
                    BolehDibuka(tempatSampah[nomorUrut[j]].getPosition());
                    tongTerpilih=j;
                 }
        }

        // BukaTong clears bolehBukaGak, so this runs once per allowed click.
        if(bolehBukaGak)
            BukaTong(tongTerpilih);

            if(acakUlang)
            {
              // Drops the bins found since the last deal. Example: 12 in play with 3 found leaves
              // 9, which becomes sisaKucing and the new card count.
              nomorUrut = nomorUrut.Except(nomorTogel).ToList();
              sisaKucing = nomorUrut.Count;
              
              RandomNekoCard(sisaKucing);
              nomorTogel.Clear();
                indexNeko =0;
            }

            if(clicked){
                clickTimer+= Time.deltaTime;
                 // After 1.5 s, every bin fades back in and the zone prompt opens, and it must be
                 // answered before the next click.
                 if(clickTimer>1.5f){
                    for(int j =0; j<tongSampah.Length; j++)
                    {
                       GUI3DFx.Fade(tempatSampah[j],1);
                    }
                    
                    clickTimer =0;
                    clicked=false;
                    if(nekoCounter < 12)
                        nekoCounter+=1;

                        dropAnjing = true;
                 }
            }
    }

    /// <summary>
    /// Moves to the next card and the next player (1→2→3→4→1). Once the last card has been played it
    /// sets a reshuffle for the next Update.
    /// </summary>
    void UpdatePlayer(){
        // With 12 cards, indexNeko stops at 11 and the reshuffle is set instead, so listNeko is
        // never read past the last dealt card.
        if(indexNeko < sisaKucing-1)
            indexNeko+=1;
        else
            acakUlang=true;

        // A currentPlayer outside 1–4 is left unchanged.
        if(currentPlayer >=1 && currentPlayer < 4)
            currentPlayer+=1;
        else if(currentPlayer == 4)
            currentPlayer=1;
    }

    /// <summary>
    /// Places each cat again at its bin's point, with the same SetGUI arguments Start uses.
    /// </summary>
    void UpdatePosisi()
    {
        for(int i=0; i<tongSampah.Length; i++)
        {
            GUI3DCreator.SetGUI(nekoChan[i],tongSampah[i].x,tongSampah[i].y,2,1,true);
        }
    }

    /// <summary>
    /// Twelve points around the screen centre, with offsets scaled by GUI3D.Pscale. Points 0–2 have
    /// negative x and y offsets, 3–5 negative x and positive y, 6–8 positive x and negative y, and
    /// 9–11 positive x and y. Screen.width/2 is integer division, so a 1281-pixel width gives a
    /// centre x of 640.
    /// </summary>
    void Zonifikasi(){
        posisiZona[0]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-400,-200)*GUI3D.Pscale;
        posisiZona[1]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-300,-150)*GUI3D.Pscale;
        posisiZona[2]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-400,-100)*GUI3D.Pscale;
        posisiZona[3]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-400,100)*GUI3D.Pscale;
        posisiZona[4]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-300,150)*GUI3D.Pscale;
        posisiZona[5]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(-400,200)*GUI3D.Pscale;
        posisiZona[6]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(400,-200)*GUI3D.Pscale;
        posisiZona[7]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(300,-150)*GUI3D.Pscale;
        posisiZona[8]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(400,-100)*GUI3D.Pscale;
        posisiZona[9]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(400,100)*GUI3D.Pscale;
        posisiZona[10]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(300,150)*GUI3D.Pscale;
        posisiZona[11]= new Vector2(Screen.width/2,Screen.height/2)+new Vector2(400,200)*GUI3D.Pscale;
    }
}
