/*
 * Runs a turn-based memory game for up to four players in which twelve hiding objects sit on
 * shuffled spots, each named with one of four type prefixes. Update first plays a timed intro that
 * opens every bin, then closes it. After that it runs one turn at a time through boolean flags: a
 * tap on a bin, waiting for its animation, a correct-find celebration or a wrong-guess reaction, a
 * bone drop, then moving to the next player and repositioning the guard dog. OnGUI draws the
 * tutorial text, player panel, zone arrows and current target from that same state. The static
 * fields are reset in Init and shared with other scripts; Update reacts when tulangDropped becomes
 * true and clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class KucingSumputGame : MonoBehaviour {
	/// <summary>
	/// Tutorial steps, used only to choose which hint OnGUI shows. Update moves through them in
	/// this order: ShowClue at 2 s, SelectBin at 7 s, then Wrong or Correct, DragBone, Finish and
	/// StopTutorial.
	/// </summary>
	private enum TutorialPhase
	{
		StopTutorial,
		ShowClue,
		LookCatList,
		SelectBin,
		Correct,
		Wrong,
		DragBone,
		Finish
	}
	
	const float tambahX = 1.16f;
	/// <summary>
	/// Number of correct finds in each zone. Update adds one each time a celebration ends, and each
	/// zone holds three spots, so a value of 3 means that zone is used up and OnGUI hides its
	/// arrow.
	/// </summary>
	public static int tongKebukaArea1 = 0;
	public static int tongKebukaArea2 = 0;
	public static int tongKebukaArea3 = 0;
	public static int tongKebukaArea4 = 0;
	public static int scoreP1, scoreP2, scoreP3, scoreP4;
	
	private TutorialPhase tutor;
	/// <summary>
	/// Number of object ids that draws can still come from. After each reshuffle it becomes the
	/// size of nomorUrut once found ids are removed, and it also limits how far indexTargetKucing
	/// can advance.
	/// </summary>
	private int sisaKucing = 12;
	/// <summary>
	/// Type prefixes in draw order, 19 characters each, such as "KucingSumputType2id". Only the
	/// first sisaKucing entries matter after a reshuffle.
	/// </summary>
	private string[] listKucing = new string[12];
	private string targetKucing;
	private string selectedKucing;
	private int indexTargetKucing = 0;
	/// <summary>
	/// The player whose turn it is, from 1 to Pemain.PlayerCount. It selects whose score goes up,
	/// the arrow texture and the highlighted panel row.
	/// </summary>
	private int currentPlayer = 1;
	private int jumlahKucingKetemu = 0;
	private bool acakUlang = false;
	private bool showHint = false;
	/// <summary>
	/// Zone 1 to 4 where the dog is placed next, or 0 for no dog. This class only reads it, apart
	/// from the reset in Init. It gates clicks in BolehDibuka and is applied by AnjingPindah.
	/// </summary>
	public static int posisiAnjing = 0;
	/// <summary>
	/// Zone the dog currently stands in, written only by AnjingPindah. It picks the arrow animation
	/// and whether the dog jumps out or is first activated.
	/// </summary>
	public static int lastPosAnjing = 0;
	/// <summary>
	/// Zone of the last accepted click, set as a side effect of BolehDibuka. Later in the same turn
	/// it chooses which tongKebukaArea counter goes up.
	/// </summary>
	private int clickedZone;
	
	private bool dropTulang = false;
	/// <summary>
	/// The handshake that ends the bone phase. When Update sees it set, it clears it together with
	/// dropTulang, passes the turn on and moves the dog.
	/// </summary>
	public static bool tulangDropped = false;
	public static bool isGameOver = false;
	/// <summary>
	/// Set when a click is accepted, and blocks further clicks until the clicked object's animation
	/// has finished and the result is handled.
	/// </summary>
	private bool tongClicked = false; //kedetek klik pertama
	private bool bolehDiBuka = false;
	
	/// <summary>
	/// True when the last accepted click matched the target. It picks the celebration branch and
	/// enables the shake clue for the remaining bins of that type.
	/// </summary>
	private bool salahAtauBenar = false;
	private bool emakMuncul = false;
	private bool canShowClue = true;
	private bool kucingKaburLagi = false;
	private bool anjingLompat = false;
	private bool anjingPatroliJalan = false;
	private static bool _locate = false;
	
	private Ray ray;
	private RaycastHit hit;
	private Rect tulangRect;
	private Rect labelRect;
	
	/// <summary>
	/// Fixed bin positions in four groups of three: indices 0-2 are zone 1, 3-5 zone 2, 6-8 zone 3
	/// and 9-11 zone 4. BolehDibuka depends on this grouping.
	/// </summary>
	private Vector3[] baseSpot = new Vector3[12];
	private Vector3[] catSpot = new Vector3[12];
	
	private GameObject kucingTersangka;
	private bool canStart = false;
	private bool startClue = false;
	private float startTimer = 0;
	private float balonTimer;
	private float marahTimer;
	private float tutorTimer;
	
	private string playerLabelStyle = "Player1LabelTurn";
	private float playerLabelBlinkTimer;
	private string startTimeLabel = string.Empty;
	private string startLabelStyle = "EmptyYellow";
	
	public string decideLabel = "Yes";
	public string cancelLabel = "No";
	public string closeLabel = "Close";
	
	public GUISkin skinGUI;
	
	public Camera kameraKucing;
	
	public GameObject EmakKucing;
	public GameObject[] kucingSumput;
	public GameObject anjingPenjaga, anjingPatroli;
	public GameObject[] kucingBadung;
	public GameObject[] kucingDisplay;
	public GameObject tulang;
	public GameObject balonSuara;
	
	public AudioClip[] suaraKucing; //0-3:suara kucing,4:suara anjing
	public AudioClip correctSFX;
	
	public Texture P1,P2,P3,P4,PNA;
	public GameObject goLabel;
	public Texture[] catText;
	public GameObject catBackground;
	public Texture[] arrowMarker;
	public GameObject arrowSign,arrowNE,arrowNW,arrowSE,arrowSW;
	public Material arrowMaterial;
	
	public GameObject tutorialBG, panahFind, panahTut1, panahTut2, panahTut3;
	private Vector3[] posPanahTutorial;
	
	private Animator animator;
	private bool back = false;
	private bool showGoLabel = false;
	
	//Boolean for Tutorial
	private bool playTutorial = false;
	private bool playTuts = false;
	
	/// <summary>
	/// Object ids 0..11. They are shuffled once to assign spots and again for every draw. After a
	/// reshuffle only the ids that have not been found remain.
	/// </summary>
	private List<int> nomorUrut = new List<int>{0,1,2,3,4,5,6,7,8,9,10,11};
	/// <summary>
	/// Ids of objects found since the last reshuffle. Each is taken from the name suffix after the
	/// 19-character prefix, for example "KucingSumputType4id11" gives 11.
	/// </summary>
	private List<int> nomorUrutTemp = new List<int>();
	private GameObject[] kucingSumputPop;
	/// <summary>
	/// Empty marker objects placed at each baseSpot. BolehDibuka compares a clicked object's
	/// position with them to find its zone.
	/// </summary>
	private GameObject[] spotTong;
	
	/// <summary>
	/// Resets every piece of per-game state, including the statics shared with other scripts,
	/// because those keep their values between scene loads. It must run before AcakPosisi, which
	/// reads baseSpot.
	/// </summary>
	private void Init()
	{
		if(CreatePlayerMulti.tutorialOnOff){playTutorial = true;}
		else {playTutorial = false;}
		
		posPanahTutorial = new Vector3[3];
		panahFind.SetActive(false);
		tutorialBG.SetActive(false);

		// Each block of three positions below forms one zone. The z values differ inside a block,
		// so the three bins of a zone lie at different depths.
		baseSpot[0] = new Vector3(-2.44f,1.73f,7f);
		baseSpot[1] = new Vector3(-2.44f,0.64f,5f);
		baseSpot[2] = new Vector3(-3.36f,1.25f,6f);
		
		baseSpot[3] = new Vector3(-2.44f,-1.38f,7f);
		baseSpot[4] = new Vector3(-2.44f,-2.49f,5f);
		baseSpot[5] = new Vector3(-3.36f,-1.82f,6f);

		baseSpot[6] = new Vector3(0.47f,1.73f,7f);
		baseSpot[7] = new Vector3(0.47f,0.64f,5f);
		baseSpot[8] = new Vector3(1.42f,1.25f,6f);
		
		baseSpot[9] = new Vector3(0.47f,-1.38f,7f);
		baseSpot[10] = new Vector3(0.47f,-2.49f,5f);
		baseSpot[11] = new Vector3(1.42f,-1.82f,6f);
	
		EmakKucing.SetActive(false);
		balonSuara.SetActive(false);

		// GameObject.Find only returns active objects, so these must be active in the scene when
		// they are looked up. They are deactivated right after being found.
		kucingBadung[0] = GameObject.Find("KucingDimarahinItem").gameObject;
		kucingBadung[1] = GameObject.Find("KucingDimarahinPutih").gameObject;
		kucingBadung[2] = GameObject.Find("KucingDimarahinKuning").gameObject;
		kucingBadung[3] = GameObject.Find("KucingDimarahinNdut").gameObject;
		
		kucingBadung[0].SetActive(false);
		kucingBadung[1].SetActive(false);
		kucingBadung[2].SetActive(false);
		kucingBadung[3].SetActive(false);
		arrowSign.SetActive(false);
		
		// Stretches the speech-bubble texture over the whole main camera in pixels, for example
		// 1280×800 on a camera of that size.
		balonSuara.guiTexture.pixelInset = new Rect(0,0,Camera.main.pixelWidth,Camera.main.pixelHeight);
		
		tulang.GetComponent<MeshCollider>().enabled = false;
		tulang.GetComponent<MeshRenderer>().enabled = false;
		tulangDropped = false;
		isGameOver = false;
		anjingPatroliJalan = true;
		
		posisiAnjing = 0;
		lastPosAnjing = 0;
		scoreP1 = 0;
		scoreP2 = 0;
		scoreP3 = 0;
		scoreP4 = 0;
		
		tongKebukaArea1 = 0;
		tongKebukaArea2 = 0;
		tongKebukaArea3 = 0;
		tongKebukaArea4 = 0;
		arrowMaterial.mainTexture = arrowMarker[0];
	}
	
	/// <summary>
	/// The order matters. Init fills baseSpot, AcakPosisi turns it into catSpot, the loop places
	/// and renames the objects, and AcakKartu then reads those new names to draw the first target
	/// list of all 12.
	/// </summary>
	void Start()
	{
		DialogManager.Instance.SetLabel(decideLabel, cancelLabel, closeLabel);

		Init();
		AcakPosisi();
		tulangRect = new Rect(50,100,100,100);
		labelRect = tulangRect;
		spotTong = new GameObject[12];
		
		// Object index decides the type, three per type (0-2 type1, 3-5 type2 and so on). Each
		// name is its 19-character prefix followed by the index, which later code splits with
		// Substring(0,19) and Substring(19).
		for(int i=0;i<12;i++){
			kucingSumput[i].transform.position = catSpot[i];
			if(i>=0 && i<3){kucingSumput[i].name = "KucingSumputType1id" + i;}
			if(i>=3 && i<6){kucingSumput[i].name = "KucingSumputType2id" + i;}
			if(i>=6 && i<9){kucingSumput[i].name = "KucingSumputType3id" + i;}
			if(i>=9 && i<12){kucingSumput[i].name = "KucingSumputType4id" + i;}
			spotTong[i] = new GameObject("spot" + i);
			spotTong[i].transform.position = baseSpot[i];
		}

		canStart = false;
		AcakKartu(sisaKucing);
	}
	
	/// <summary>
	/// Gives each object a random bin: catSpot[i] is baseSpot at shuffled position i, so all twelve
	/// spots are used exactly once.
	/// </summary>
	private void AcakPosisi()
	{
		nomorUrut.Shuffle();

		catSpot[0] = baseSpot[nomorUrut[0]];
		catSpot[1] = baseSpot[nomorUrut[1]];
		catSpot[2] = baseSpot[nomorUrut[2]];
		catSpot[3] = baseSpot[nomorUrut[3]];
		catSpot[4] = baseSpot[nomorUrut[4]];
		catSpot[5] = baseSpot[nomorUrut[5]];
		catSpot[6] = baseSpot[nomorUrut[6]];
		catSpot[7] = baseSpot[nomorUrut[7]];
		catSpot[8] = baseSpot[nomorUrut[8]];
		catSpot[9] = baseSpot[nomorUrut[9]];
		catSpot[10] = baseSpot[nomorUrut[10]];
		catSpot[11] = baseSpot[nomorUrut[11]];
	}
	
	/// <summary>
	/// Shuffles the ids and stores the type prefix of the first jumlahKartu objects in that order.
	/// Because each type covers three objects, one type can appear up to three times in the list.
	/// It also clears acakUlang so the reshuffle in Update runs only once.
	/// </summary>
	private void AcakKartu(int jumlahKartu)
	{		
		nomorUrut.Shuffle();
		
		for(int j=0; j<jumlahKartu; j++)
		{
			// Takes the type prefix, not the full name, so any still-hidden object of that type
			// counts as a match.
			listKucing[j] = kucingSumput[nomorUrut[j]].name.Substring(0,19);
		}
		
		acakUlang = false;
	}
	
	/// <summary>
	/// Runs the intro on startTimer and then one turn at a time. Separate flag blocks each advance
	/// when their condition holds, and several can run in one frame, so changing the order of the
	/// blocks changes how a turn proceeds.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
			DialogManager.Instance.ShowSelectDialog("Back", "Do you want to cancel the game?", (result) =>
			{
				back = result;
			});
		
		// back is set by the dialog callback, so the scene change happens on a frame after the
		// player confirms.
		if(back) Application.LoadLevel("CreatePlayerMultiplayer");
		
		// Counts only until play starts, so the thresholds below (2, 6 and 7 seconds) work as a
		// one-time intro timeline.
		if(!canStart){startTimer += Time.deltaTime;}
		
		if(anjingPatroliJalan)
		{
			anjingPatroli.animation.Play("barking 2");
			anjingPatroli.animation.PlayQueued("loncatup 2");
			anjingPatroliJalan = false;
		}
		
		// At 2 s every bin opens and stays open so players can see which object hides where until
		// the close at 6 s.
		if(startTimer > 2 && !startClue)
		{
			kucingSumput[0].animation.Play("buka");
			kucingSumput[1].animation.Play("buka");
			kucingSumput[2].animation.Play("buka");
			kucingSumput[3].animation.Play("buka");
			kucingSumput[4].animation.Play("buka");
			kucingSumput[5].animation.Play("buka");
			kucingSumput[6].animation.Play("buka");
			kucingSumput[7].animation.Play("buka");
			kucingSumput[8].animation.Play("buka");
			kucingSumput[9].animation.Play("buka");
			kucingSumput[10].animation.Play("buka");
			kucingSumput[11].animation.Play("buka");
			
			kucingSumput[0].animation.PlayQueued("bukaidle");
			kucingSumput[1].animation.PlayQueued("bukaidle");
			kucingSumput[2].animation.PlayQueued("bukaidle");
			kucingSumput[3].animation.PlayQueued("bukaidle");
			kucingSumput[4].animation.PlayQueued("bukaidle");
			kucingSumput[5].animation.PlayQueued("bukaidle");
			kucingSumput[6].animation.PlayQueued("bukaidle");
			kucingSumput[7].animation.PlayQueued("bukaidle");
			kucingSumput[8].animation.PlayQueued("bukaidle");
			kucingSumput[9].animation.PlayQueued("bukaidle");
			kucingSumput[10].animation.PlayQueued("bukaidle");
			kucingSumput[11].animation.PlayQueued("bukaidle");
			
			startClue = true;
			tutor = TutorialPhase.ShowClue;
		}
		
		// At 6 s the Go label fades in and every bin closes; at 7 s the label fades out and clicks
		// are accepted.
		if(startTimer > 6 && !showGoLabel)
		{
			goLabel.SetActive(true);
			iTween.FadeFrom(goLabel,0,0.3f);
			showGoLabel = true;
		}
		
		if(startTimer > 6 && !showHint)
		{
			kucingSumput[0].animation.CrossFade("tutup");
			kucingSumput[1].animation.CrossFade("tutup");
			kucingSumput[2].animation.CrossFade("tutup");
			kucingSumput[3].animation.CrossFade("tutup");
			kucingSumput[4].animation.CrossFade("tutup");
			kucingSumput[5].animation.CrossFade("tutup");
			kucingSumput[6].animation.CrossFade("tutup");
			kucingSumput[7].animation.CrossFade("tutup");
			kucingSumput[8].animation.CrossFade("tutup");
			kucingSumput[9].animation.CrossFade("tutup");
			kucingSumput[10].animation.CrossFade("tutup");
			kucingSumput[11].animation.CrossFade("tutup");
			
			showHint = true;
		}
		
		if(startTimer > 7 && !canStart)
		{
			iTween.FadeTo(goLabel,0,0.3f);
			canStart = true;
			tutor = TutorialPhase.SelectBin;
		}
		
		if(canStart)
		{
			// tutorTimer only advances while the phase is Finish, so the last hint stays up for 5
			// s in total unless a click ends it sooner.
			if(tutor == TutorialPhase.Finish)
			{
				tutorTimer += Time.deltaTime;
				
				if(tutorTimer > 5)
				{
					tutor = TutorialPhase.StopTutorial;
					playTutorial = false;
					tutorialBG.SetActive(false);
				}
			}
			
			// Read again every frame, so a change of index or a reshuffle updates the target
			// without any extra step.
			targetKucing = listKucing[indexTargetKucing];
			
			// Runs once, on the first playable frame, when targetKucing has just been set. The
			// tutorial arrows point at the bins of that first target.
			if(!playTuts)
			{
				GetTutorialArrow();
				playTuts = true;
			}

			ray = kameraKucing.ScreenPointToRay(Input.mousePosition);
			
			// A click is accepted only on release, on a "Kucing" object, and while no earlier
			// click, bone drop or celebration is still in progress.
			if(Physics.Raycast(ray,out hit)
			   && Input.GetMouseButtonUp(0)
			   && !tongClicked
			   && !dropTulang
			   && !emakMuncul
			   && hit.collider.gameObject.tag == "Kucing")
			{
				panahFind.SetActive(false);
				panahTut1.SetActive(false);
				panahTut2.SetActive(false);
				panahTut3.SetActive(false);

				if(tutor == TutorialPhase.Finish)
				{
					tutor = TutorialPhase.StopTutorial;
					playTutorial = false;
					tutorialBG.SetActive(false);
				}

				// Compares only the type prefix, so picking any of the three objects of the target
				// type counts as correct.
				selectedKucing = hit.collider.gameObject.name.Substring(0,19);
				kucingTersangka = hit.collider.gameObject;
				
				// BolehDibuka comes first, so clickedZone is set on every attempt. A click on the
				// zone the dog guards is refused unless no dog has been placed yet.
				if(BolehDibuka(kucingTersangka) || posisiAnjing == 0)
				{
					if(hit.collider.gameObject.name.Contains("KucingSumputType1id")){audio.PlayOneShot(suaraKucing[0]);}
					if(hit.collider.gameObject.name.Contains("KucingSumputType2id")){audio.PlayOneShot(suaraKucing[1]);}
					if(hit.collider.gameObject.name.Contains("KucingSumputType3id")){audio.PlayOneShot(suaraKucing[2]);}
					if(hit.collider.gameObject.name.Contains("KucingSumputType4id")){audio.PlayOneShot(suaraKucing[3]);}
					
					// A wrong pick only shows the object; it gets no score and its collider stays
					// enabled so it can be picked again later.
					if(selectedKucing != targetKucing)
					{
						hit.collider.gameObject.animation.Play("nongol");
						salahAtauBenar = false;
						tutor = TutorialPhase.Wrong;
					}
					else
					{
						switch(currentPlayer)
						{
							case 1:Pemain.Player1.updateScore(1);break;
							case 2:Pemain.Player2.updateScore(1);break;
							case 3:Pemain.Player3.updateScore(1);break;
							case 4:Pemain.Player4.updateScore(1);break;
						}

						hit.collider.gameObject.animation.Play("keluar");
						// Turning off the collider stops the found object from being hit again,
						// and the shake clue also uses it to skip found objects.
						hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
						// Records the found id so the next reshuffle removes it from nomorUrut.
						nomorUrutTemp.Add(int.Parse(hit.collider.gameObject.name.Substring(19)));
						
						salahAtauBenar = true;
						tutor = TutorialPhase.Correct;
					}
					
					// The rest of the turn waits in the block below until this object's animation
					// stops.
					tongClicked = true;
				}
				else if(!audio.isPlaying)
				{
					// Guarded-zone reaction. The !audio.isPlaying check keeps repeated taps from
					// restarting the bark sound.
					anjingPenjaga.animation.Play("barking 1");
					anjingPenjaga.animation.PlayQueued("idleberdiri 1");
					audio.clip = suaraKucing[4];
					audio.Play();
				}
				
			}
			
			// Set by UpdatePlayer when the last drawn target has been used. Found ids are removed,
			// the remaining ones are redrawn, and the turn starts again from index 0. For example,
			// with 12 ids and 4 found, sisaKucing becomes 8.
			if(acakUlang)
			{
				nomorUrut = nomorUrut.Except(nomorUrutTemp).ToList();
				sisaKucing = nomorUrut.Count;
				AcakKartu(sisaKucing);
				
				nomorUrutTemp.Clear();
				indexTargetKucing = 0;
			}
		
			// Runs once per accepted click, after the clicked object's reveal animation finishes,
			// and sends the turn into the bone drop (wrong pick) or the celebration (correct
			// pick).
			if(tongClicked
			   && !kucingTersangka.animation.isPlaying
			   && !dropTulang)
			{
				tongClicked = false;
				
				if(!salahAtauBenar)
				{
					dropTulang = true;
					ShowBone();
				}
				else
				{
					audio.PlayOneShot(correctSFX);
					
					// emakMuncul blocks new clicks and hides the player panel in OnGUI until the
					// celebration is reset below.
					emakMuncul = true;
					
					EmakKucing.SetActive(true);
					balonSuara.SetActive(true);
					kucingTersangka.SetActive(false);
					EmakKucing.animation.Play("emakmarah");
					balonSuara.animation.Play("HorrayIn");
					
					// Each type prefix maps to one kucingBadung entry, which slides to its own x
					// target over 1 s.
					if(targetKucing == "KucingSumputType1id")
					{
						kucingBadung[0].SetActive(true);
						kucingBadung[0].animation.Play("dimarahin");
						iTween.MoveTo(kucingBadung[0],iTween.Hash("x",2.71762f,"time",1f));
					}
					
					if(targetKucing == "KucingSumputType2id")
					{
						kucingBadung[1].SetActive(true);
						kucingBadung[1].animation.Play("dimarahin");
						iTween.MoveTo(kucingBadung[1],iTween.Hash("x",2.71762f,"time",1f));
					}
					
					if(targetKucing == "KucingSumputType3id")
					{
						kucingBadung[2].SetActive(true);
						kucingBadung[2].animation.Play("dimarahin");
						iTween.MoveTo(kucingBadung[2],iTween.Hash("x",2.81762f,"time",1f));
					}
					
					if(targetKucing == "KucingSumputType4id")
					{
						kucingBadung[3].SetActive(true);
						kucingBadung[3].animation.Play("dimarahin");
						iTween.MoveTo(kucingBadung[3],iTween.Hash("x",2.61762f,"time",1f));
					}
				}
			}

			// The celebration ends when the player taps or after 1 s, whichever comes first. This
			// is also where the zone's found counter goes up.
			if(emakMuncul && !kucingKaburLagi)
			{
				marahTimer += Time.deltaTime;
				
				if(Input.GetMouseButtonDown(0) || marahTimer > 1)
				{
					kucingKaburLagi = true;
					marahTimer = 0;
					
					if(targetKucing == "KucingSumputType1id") {kucingBadung[0].animation.Play("lari");}
					if(targetKucing == "KucingSumputType2id") {kucingBadung[1].animation.Play("lari");}
					if(targetKucing == "KucingSumputType3id") {kucingBadung[2].animation.Play("lari");}
					if(targetKucing == "KucingSumputType4id") {kucingBadung[3].animation.Play("lari");}
					
					switch(clickedZone)
					{
						case 1:tongKebukaArea1++;break;
						case 2:tongKebukaArea2++;break;
						case 3:tongKebukaArea3++;break;
						case 4:tongKebukaArea4++;break;
					}
				}
				
			}
			
			// One more second later, every celebration object is hidden and sent back to its start
			// position, so the next MoveTo starts from the same place.
			if(kucingKaburLagi)
			{
				balonTimer += Time.deltaTime;
				
				if(balonTimer > 1)
				{
					emakMuncul = false;
					dropTulang = true;
					balonTimer = 0;
					kucingKaburLagi = false;
					kucingBadung[0].animation.Stop();
					kucingBadung[1].animation.Stop();
					kucingBadung[2].animation.Stop();
					kucingBadung[3].animation.Stop();
					
					kucingBadung[0].transform.position = new Vector3(-0.14f, -2f, 15.88923f);
					kucingBadung[1].transform.position = new Vector3(-0.14f, -2f, 15.88923f);
					kucingBadung[2].transform.position = new Vector3(-0.14f, -2f, 15.88923f);
					kucingBadung[3].transform.position = new Vector3(-0.14f, -2f, 15.88923f);
					balonSuara.transform.position = new Vector3(-0.84f, 0f, 1f);
					
					kucingBadung[0].SetActive(false);
					kucingBadung[1].SetActive(false);
					kucingBadung[2].SetActive(false);
					kucingBadung[3].SetActive(false);
					EmakKucing.SetActive(false);
					balonSuara.SetActive(false);
					jumlahKucingKetemu++;
					
					// The game ends after nine correct finds. Otherwise the bone drop starts here,
					// so a correct pick also leads to placing the dog.
					if(jumlahKucingKetemu >= 9)
					{
						isGameOver = true;
					}
					
					if(isGameOver)
					{
						Application.LoadLevel("ResultMultiPlayer");
					}
					else
					{
						ShowBone();
					}
				}
			}
			
			// Runs every frame while waiting for the bone. It keeps the bone visible and the
			// arrows on, and hides the target display until the drop is handled.
			if(dropTulang && !tulangDropped)
			{
				tutor = TutorialPhase.DragBone;

				tulang.GetComponent<MeshRenderer>().enabled = true;
				kucingDisplay[0].SetActive(false);
				kucingDisplay[1].SetActive(false);
				kucingDisplay[2].SetActive(false);
				kucingDisplay[3].SetActive(false);
				arrowSign.SetActive(true);
			}
			
			// After a correct find, the remaining unfound bins of the same type shake once per
			// bone drop. canShowClue is set back to true when the drop is handled.
			if(salahAtauBenar && !emakMuncul && canShowClue && dropTulang && !tulangDropped)
			{
				foreach(Transform child in GameObject.Find("KucingSumput").transform)
				{
					if(child.name.Contains(targetKucing) && (child.gameObject.GetComponent<BoxCollider>().enabled))
					{
						child.gameObject.animation.Play("tonggoyang");
					}
				}
				canShowClue = false;
			}
			
			// Ends the turn: the bone can no longer be dragged, the drop flags are cleared,
			// DragGO.dragIsOn is reset, and all four zone arrows are shown again before OnGUI
			// hides any used-up zones on the next drop.
			if(tulangDropped)
			{
				tulang.GetComponent<MeshCollider>().enabled = false;
				tulangDropped = false;
				dropTulang = false;
				canShowClue = true;
				DragGO.dragIsOn = false;				
				arrowSign.SetActive(false);
				
				arrowNE.GetComponent<MeshRenderer>().enabled = true;
				arrowNW.GetComponent<MeshRenderer>().enabled = true;
				arrowSE.GetComponent<MeshRenderer>().enabled = true;
				arrowSW.GetComponent<MeshRenderer>().enabled = true;
				
				// Must run before the dog moves, because when the last target is used it sets
				// acakUlang, and the redraw happens on a later frame.
				UpdatePlayer();
				
				// A dog already on the board jumps out first. The first placement only activates
				// the dog, which was hidden.
				if(lastPosAnjing != 0)
				{
					anjingPenjaga.animation.Play("loncatup 1");
				}
				
				if(lastPosAnjing == 0)
				{
					anjingPenjaga.SetActive(true);
				}

				anjingLompat = true;
				tutor = TutorialPhase.Finish;
			}
			
			// Waits until the jump-out animation has finished, so the dog is not moved in the
			// middle of the jump. A first-time placement moves on the next frame.
			if(anjingLompat && !anjingPenjaga.animation.IsPlaying("loncatup 1"))
			{
				AnjingPindah();
				anjingLompat = false;
			}
		}
		
	}
	
	/// <summary>
	/// Moves the dog to the fixed position of zone posisiAnjing and records it in lastPosAnjing.
	/// When the value is 0 or outside 1-4, neither changes but the landing animation still plays.
	/// </summary>
	private void AnjingPindah()
	{
		switch(posisiAnjing)
		{
			case 1:
				anjingPenjaga.transform.position = new Vector3(-2.399704f,1.805907f,0f);
				lastPosAnjing = 1;
				break;
			case 2:
				anjingPenjaga.transform.position = new Vector3(-2.399704f,-1.570333f,0f);
				lastPosAnjing = 2;
				break;
			case 3:
				anjingPenjaga.transform.position = new Vector3(4.851624f,1.805907f,0f);
				lastPosAnjing = 3;
				break;
			case 4:
				anjingPenjaga.transform.position = new Vector3(4.851624f,-1.570333f,0f);
				lastPosAnjing = 4;
				break;
		}
		
		anjingPenjaga.animation.Play("loncatdown 1");
		anjingPenjaga.animation.PlayQueued("idleberdiri 1");
	}
	
	/// <summary>
	/// Finds the clicked object's zone by comparing its position with the three spot markers of
	/// each zone; Unity's Vector3 == allows a small tolerance. It stores the zone in clickedZone
	/// and returns false only when the dog is standing in that zone.
	/// </summary>
	private bool BolehDibuka(GameObject kucingObject)
	{
		// A position that matches none of spots 0-8 falls through to zone 4. Spots 9-11 are
		// therefore never checked directly.
		if(kucingObject.transform.position == spotTong[0].transform.position ||
		   kucingObject.transform.position == spotTong[1].transform.position ||
		   kucingObject.transform.position == spotTong[2].transform.position)
			{
				clickedZone = 1;
			}
		
		else if(kucingObject.transform.position == spotTong[3].transform.position ||
		   kucingObject.transform.position == spotTong[4].transform.position ||
		   kucingObject.transform.position == spotTong[5].transform.position)
			{
				clickedZone = 2;
			}
		
		else if(kucingObject.transform.position == spotTong[6].transform.position ||
		   kucingObject.transform.position == spotTong[7].transform.position ||
		   kucingObject.transform.position == spotTong[8].transform.position)
			{
				clickedZone = 3;
			}
		
		else
			{
				clickedZone = 4;
			}
		
		if(posisiAnjing == clickedZone && posisiAnjing != 0)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Places the bone at its start position and grows it from 0.1 to 3 over 1 s. iTween calls
	/// BoneDragActivate by name on this object when it finishes, so the bone can only be dragged
	/// after the animation.
	/// </summary>
	private void ShowBone()
	{
		tulang.transform.position = new Vector3(-3.277359f,1.684075f,-10.12372f);
		tulang.transform.localScale = new Vector3(3,3,3);
		iTween.ScaleFrom(tulang,iTween.Hash("scale",new Vector3(0.1f,0.1f,0.1f),"time",1f,"oncomplete","BoneDragActivate","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Moves the turn on to the next player and target. For example, with PlayerCount 3, player 3
	/// goes to 4 and is then reset to 1.
	/// </summary>
	private void UpdatePlayer()
	{
		// The target index moves forward once per turn and stops at the last drawn entry. The turn
		// that ends on that entry (for example index 11 when sisaKucing is 12) flags a reshuffle,
		// which Update performs on the next frame.
		if(indexTargetKucing < sisaKucing - 1)
		{
			indexTargetKucing++;
		}
		else
		{
			acakUlang = true;
	    }
	    
		if(currentPlayer > 0 && currentPlayer <= Pemain.PlayerCount)
		{
			currentPlayer++;
		}
	    
		if(currentPlayer > Pemain.PlayerCount)
		{
			currentPlayer = 1;
		}
	}
	
	/// <summary>
	/// Sets the bone's scale to 1 and animates it from 3 down to 1 over 1 s.
	/// </summary>
	private void NormalizeTulang()
	{
		tulang.transform.localScale = new Vector3(1,1,1);
		iTween.ScaleFrom(tulang,new Vector3(3,3,3),1f);
	}
	
	/// <summary>
	/// Called by iTween's oncomplete from ShowBone. The collider is what makes the bone hit by
	/// drags, and Update turns it off again once the drop is handled.
	/// </summary>
	private void BoneDragActivate()
	{
		tulang.GetComponent<MeshCollider>().enabled = true;
	}
	
	/// <summary>
	/// Draws from the state that Update keeps and changes a few GameObjects directly. The layout is
	/// written for 1280×800 and scaled to the main camera.
	/// </summary>
	private void OnGUI()
	{
		GUI.skin = skinGUI;
		Vector3 size;
        float gameWidth = 1280;
        float gameHeight = 800;
        // For example, a 1920×1200 camera gives a scale of 1.5, so Rect(100,670,…) is drawn at
        // 150,1005. The x offset follows the camera's viewport.
        size.x = Camera.main.pixelWidth / gameWidth;
        size.y = Camera.main.pixelHeight / gameHeight;
        size.z = 1;
        GUI.matrix = Matrix4x4.TRS(new Vector3(Camera.main.rect.x * Screen.width, 0, 0), Quaternion.identity, size);
		
		//Tutorial Text
		if(playTutorial && tutor == TutorialPhase.ShowClue)
		{
			// Each tutorial line is drawn twice, 4 px apart: first in a shadow style, then in the
			// text style on top.
			GUI.Label(new Rect(100,674,800,120),"Memorize where the kittens hide","TutorialTextShadow");
			GUI.Label(new Rect(100,670,800,120),"Memorize where the kittens hide","TutorialText");
		}
		
		if(playTutorial && tutor == TutorialPhase.SelectBin)
		{
			GUI.Label(new Rect(100,674,800,120),"Find the kitten showed on the upper right corner by tapping the bin","TutorialTextShadow");
			GUI.Label(new Rect(100,670,800,120),"Find the kitten showed on the upper right corner by tapping the bin","TutorialText");
			
			// The arrows are switched on again on every GUI pass during SelectBin. The next
			// accepted click hides them and moves the tutorial to another phase.
			panahFind.SetActive(true);
			panahTut1.SetActive(true);
			panahTut2.SetActive(true);
			panahTut3.SetActive(true);
			
			panahFind.animation.Play("PanahFind");
			panahTut1.animation.Play("PanahTutorial");
			panahTut2.animation.Play("PanahTutorial");
			panahTut3.animation.Play("PanahTutorial");
		}
		
		if(playTutorial && tutor == TutorialPhase.Wrong)
		{
			GUI.Label(new Rect(100,674,800,120),"Oops..you've got the wrong kitten","TutorialTextShadow");
			GUI.Label(new Rect(100,670,800,120),"Oops..you've got the wrong kitten","TutorialText");
		}
		
		if(playTutorial && tutor == TutorialPhase.Correct)
		{
			GUI.Label(new Rect(100,34,800,120),"Great!! You found the correct one","TutorialTextShadow");
			GUI.Label(new Rect(100,30,800,120),"Great!! You found the correct one","TutorialText");
		}
		
		if(playTutorial && tutor == TutorialPhase.DragBone)
		{
			GUI.Label(new Rect(100,674,800,120),"Drag the bone to designated block, a dog will come to guard those block","TutorialTextShadow");
			GUI.Label(new Rect(100,670,800,120),"Drag the bone to designated block, a dog will come to guard those block","TutorialText");
		}
		
		if(playTutorial && tutor == TutorialPhase.Finish)
		{
			GUI.Label(new Rect(100,674,800,120),"You cannot open the bin or placing the bone in the guarded block. Now is next player turn","TutorialTextShadow");
			GUI.Label(new Rect(100,670,800,120),"You cannot open the bin or placing the bone in the guarded block. Now is next player turn","TutorialText");
		}
		
		// The current player gets a large avatar and the blinking name style, and the others get
		// the wait style and idle scores. The current player's score is drawn by BlinkPlayerLabel.
		if(!emakMuncul)
		{
			switch(currentPlayer)
			{
				case 1:
					catBackground.guiTexture.texture = catText[0];
					GUI.Label(new Rect(1034,328,63,63),new GUIContent(P1),"Empty");
					GUI.Label(new Rect(1080,425,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(990,300,320,153),Pemain.Player1.getName(),playerLabelStyle);
		            GUI.Label(new Rect(990,385,320,153),Pemain.Player2.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(1233,469,36,36),Pemain.Player2.getScore().ToString(),"PlayerLabelScoreIdle");
					
					// Rows 3 and 4 appear only when those players exist. Player 2 is always drawn,
					// so at least two players are assumed.
					if(Pemain.PlayerCount == 3)
					{
						GUI.Label(new Rect(1080,510,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(1233,554,36,36),Pemain.Player3.getScore().ToString(),"PlayerLabelScoreIdle");
					}
					
					if(Pemain.PlayerCount == 4)
					{
						GUI.Label(new Rect(1080,510,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(1080,595,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),"PlayerLabelWait");
						GUI.Label(new Rect(990,555,320,153),Pemain.Player4.getName(),"PlayerLabelWait");
						GUI.Label(new Rect(1233,554,36,36),Pemain.Player3.getScore().ToString(),"PlayerLabelScoreIdle");
						GUI.Label(new Rect(1233,639,36,36),Pemain.Player4.getScore().ToString(),"PlayerLabelScoreIdle");
					}
					
					BlinkPlayerLabel(1);
					break;
				case 2:
					catBackground.guiTexture.texture = catText[1];
					GUI.Label(new Rect(1080,340,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1034,415,63,63),new GUIContent(P2),"Empty");
					GUI.Label(new Rect(990,300,320,153),Pemain.Player1.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,385,320,153),Pemain.Player2.getName(),playerLabelStyle);
					
					GUI.Label(new Rect(1233,384,36,36),Pemain.Player1.getScore().ToString(),"PlayerLabelScoreIdle");
					
					if(Pemain.PlayerCount == 3)
					{
						GUI.Label(new Rect(1080,510,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(1233,554,36,36),Pemain.Player3.getScore().ToString(),"PlayerLabelScoreIdle");
					}
					
					if(Pemain.PlayerCount == 4)
					{
						GUI.Label(new Rect(1080,510,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(1080,595,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),"PlayerLabelWait");
						GUI.Label(new Rect(990,555,320,153),Pemain.Player4.getName(),"PlayerLabelWait");
						GUI.Label(new Rect(1233,554,36,36),Pemain.Player3.getScore().ToString(),"PlayerLabelScoreIdle");
						GUI.Label(new Rect(1233,639,36,36),Pemain.Player4.getScore().ToString(),"PlayerLabelScoreIdle");
					}
					
					BlinkPlayerLabel(2);
					break;
				case 3:
					catBackground.guiTexture.texture = catText[2];
					GUI.Label(new Rect(1080,340,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1080,425,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1034,500,63,63),new GUIContent(P3),"Empty");
					GUI.Label(new Rect(990,300,320,153),Pemain.Player1.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,385,320,153),Pemain.Player2.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),playerLabelStyle);
					
					GUI.Label(new Rect(1233,384,36,36),Pemain.Player1.getScore().ToString(),"PlayerLabelScoreIdle");
					GUI.Label(new Rect(1233,469,36,36),Pemain.Player2.getScore().ToString(),"PlayerLabelScoreIdle");
					
					// When player 3 is playing there are at least three players, so only row 4
					// needs a check.
					if(Pemain.PlayerCount == 4)
					{
						GUI.Label(new Rect(1080,595,52,52),new GUIContent(PNA),"Empty");
						GUI.Label(new Rect(990,555,320,153),Pemain.Player4.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(1233,639,36,36),Pemain.Player4.getScore().ToString(),"PlayerLabelScoreIdle");
					}
					
					BlinkPlayerLabel(3);
					break;
				case 4:
					catBackground.guiTexture.texture = catText[3];
					GUI.Label(new Rect(1080,340,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1080,425,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1080,510,52,52),new GUIContent(PNA),"Empty");
					GUI.Label(new Rect(1034,585,63,63),new GUIContent(P4),"Empty");
					GUI.Label(new Rect(990,300,320,153),Pemain.Player1.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,385,320,153),Pemain.Player2.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,470,320,153),Pemain.Player3.getName(),"PlayerLabelWait");
					GUI.Label(new Rect(990,555,320,153),Pemain.Player4.getName(),playerLabelStyle);
					GUI.Label(new Rect(1233,384,36,36),Pemain.Player1.getScore().ToString(),"PlayerLabelScoreIdle");
					GUI.Label(new Rect(1233,469,36,36),Pemain.Player2.getScore().ToString(),"PlayerLabelScoreIdle");
					GUI.Label(new Rect(1233,554,36,36),Pemain.Player3.getScore().ToString(),"PlayerLabelScoreIdle");
					
					BlinkPlayerLabel(4);
					break;
			}
		}

		// During the bone drop the arrows take the current player's colour and the animation for
		// the dog's zone. Before UpdatePlayer runs, the current player is still the one who just
		// played.
		if(dropTulang)
		{	
			SwitchArrowColor();
			
			switch(lastPosAnjing)
			{
				case 0:	arrowSign.animation.Play("PanahAll");break;
				case 1:	
					arrowSign.animation.Play("PanahZona1");
					// Zones map to arrows as 1→NW, 2→SW, 3→NE and 4→SE, matching the signs of the
					// baseSpot coordinates. An arrow is hidden once all three of its zone's bins
					// are found.
					if(tongKebukaArea2 == 3){arrowSW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea3 == 3){arrowNE.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea4 == 3){arrowSE.GetComponent<MeshRenderer>().enabled = false;}
					break;
				case 2:
					arrowSign.animation.Play("PanahZona2");
					if(tongKebukaArea1 == 3){arrowNW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea3 == 3){arrowNE.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea4 == 3){arrowSE.GetComponent<MeshRenderer>().enabled = false;}
					break;
				case 3: 
					arrowSign.animation.Play("PanahZona3");
					if(tongKebukaArea1 == 3){arrowNW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea2 == 3){arrowSW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea4 == 3){arrowSE.GetComponent<MeshRenderer>().enabled = false;}
					break;
				case 4:
					arrowSign.animation.Play("PanahZona4");
					if(tongKebukaArea1 == 3){arrowNW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea2 == 3){arrowSW.GetComponent<MeshRenderer>().enabled = false;}
					if(tongKebukaArea3 == 3){arrowNE.GetComponent<MeshRenderer>().enabled = false;}
					break;
			}
		}
		
		else
		{
			// Outside the bone drop, only the display object for the current target type is shown.
			if(targetKucing == "KucingSumputType1id")
			{
				kucingDisplay[0].SetActive(true);
				kucingDisplay[1].SetActive(false);
				kucingDisplay[2].SetActive(false);
				kucingDisplay[3].SetActive(false);
			}
			
			if(targetKucing == "KucingSumputType2id")
			{
				kucingDisplay[0].SetActive(false);
				kucingDisplay[1].SetActive(true);
				kucingDisplay[2].SetActive(false);
				kucingDisplay[3].SetActive(false);
			}
			
			if(targetKucing == "KucingSumputType3id")
			{
				kucingDisplay[0].SetActive(false);
				kucingDisplay[1].SetActive(false);
				kucingDisplay[2].SetActive(true);
				kucingDisplay[3].SetActive(false);
			}
			
			if(targetKucing == "KucingSumputType4id")
			{
				kucingDisplay[0].SetActive(false);
				kucingDisplay[1].SetActive(false);
				kucingDisplay[2].SetActive(false);
				kucingDisplay[3].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Picks the player's name style and draws their score. The two halves of the blink alternate
	/// about every 0.39 s, and the score is moved about 1.2 px between them. OnGUI reads
	/// playerLabelStyle before calling this, so a style set here is used on the next GUI pass.
	/// </summary>
	private void BlinkPlayerLabel(int playerID)
	{	
		switch(playerID)
		{
			case 1:
				// Math.Sin(Time.time * 8) has a period of 2π/8, about 0.785 s. At exactly 0
				// neither branch runs and no score is drawn on that pass.
				if(Mathf.Sin(Time.time * 8) > 0)
				{
					playerLabelStyle = "Player1LabelTurnBlink";
					
					GUI.Label(new Rect(1225.2f,385,40,40),Pemain.Player1.getScore().ToString(),"Player1LabelScore");
				}
				
				if(Mathf.Sin(Time.time * 8) < 0)
				{
					playerLabelStyle = "Player1LabelTurn";
					
					GUI.Label(new Rect(1224,385,40,40),Pemain.Player1.getScore().ToString(),"Player1LabelScore");
				}
				
				break;
				case 2:
				if(Mathf.Sin(Time.time * 8) > 0)
				{
					playerLabelStyle = "Player2LabelTurnBlink";
					
					GUI.Label(new Rect(1225.2f,470,40,40),Pemain.Player2.getScore().ToString(),"Player2LabelScore");
				}
				
				if(Mathf.Sin(Time.time * 8) < 0)
				{
					playerLabelStyle = "Player2LabelTurn";
					
					GUI.Label(new Rect(1224,470,40,40),Pemain.Player2.getScore().ToString(),"Player2LabelScore");
				}
				
				break;
				case 3:
				if(Mathf.Sin(Time.time * 8) > 0)
				{
					playerLabelStyle = "Player3LabelTurnBlink";
					
					GUI.Label(new Rect(1225.2f,555,40,40),Pemain.Player3.getScore().ToString(),"Player3LabelScore");
				}
				
				if(Mathf.Sin(Time.time * 8) < 0)
				{
					playerLabelStyle = "Player3LabelTurn";
					
					GUI.Label(new Rect(1224,555,40,40),Pemain.Player3.getScore().ToString(),"Player3LabelScore");
				}
				
				break;
				case 4:
				if(Mathf.Sin(Time.time * 8) > 0)
				{
					playerLabelStyle = "Player4LabelTurnBlink";
					
					GUI.Label(new Rect(1225.6f,640,40,40),Pemain.Player4.getScore().ToString(),"Player4LabelScore");
				}
				
				if(Mathf.Sin(Time.time * 8) < 0)
				{
					playerLabelStyle = "Player4LabelTurn";
					
					GUI.Label(new Rect(1224.4f,640,40,40),Pemain.Player4.getScore().ToString(),"Player4LabelScore");
				}
				
				break;
		}
	}
	
	/// <summary>
	/// The arrow texture depends on the current player. arrowMarker must have at least four
	/// entries, and any other player number leaves the texture as it is.
	/// </summary>
	private void SwitchArrowColor()
	{
		switch(currentPlayer)
		{
			case 1:arrowMaterial.mainTexture = arrowMarker[0];break;
			case 2:arrowMaterial.mainTexture = arrowMarker[1];break;
			case 3:arrowMaterial.mainTexture = arrowMarker[2];break;
			case 4:arrowMaterial.mainTexture = arrowMarker[3];break;
		}
	}
	
	/// <summary>
	/// Stores the positions of the first target's bins, raised by 1.05, and moves the three
	/// tutorial arrows there. Start names exactly three objects with each type prefix, so all three
	/// slots are filled.
	/// </summary>
	private void GetTutorialArrow()
	{
		int j = 0;
		foreach(GameObject kucing in kucingSumput)
		{
			if(kucing.name.Contains(targetKucing))
			{
				posPanahTutorial[j] = kucing.transform.position;
				posPanahTutorial[j].y = kucing.transform.position.y + 1.05f;
				j++;
			}
		}
		// The arrows are placed and then hidden. OnGUI shows them once the tutorial reaches
		// SelectBin.
		panahTut1.transform.position = posPanahTutorial[0];
		panahTut2.transform.position = posPanahTutorial[1];
		panahTut3.transform.position = posPanahTutorial[2];
		
		panahTut1.SetActive(false);
		panahTut2.SetActive(false);
		panahTut3.SetActive(false);
	}
}
