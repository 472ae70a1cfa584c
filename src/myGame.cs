/*
 * Runs one play session: the HUD, the pause panel, and the end screen, all drawn in OnGUI. Items,
 * stats and balance are loaded from PlayerPrefs in Awake and Start, and the static fields end,
 * finish, ispause and the my* counters are shared with other scripts. When end is set, the end
 * screen offers three boxes that cost gold, plus shop, restart and home buttons. A missing "key"
 * unlock sends those buttons to scene 5 or an Android purchase. Android replies arrive through
 * result and billing_result, and finish makes dateup save the run's stats once.
 */
using UnityEngine;
using System.Collections;

public class myGame : MonoBehaviour {
	/// <summary>
	/// When true, OnGUI shows the end screen instead of the pause button.
	/// </summary>
	public static bool end;
		

	public GameObject EC;

	public int playerLV;
	public GameObject g;
	public GameObject gold;
	public GameObject gem;
	public GameObject DK;
	public GameObject SF;
	public static bool roll;
	/// <summary>
	/// Set when the end screen shows. monsterMove checks it every frame and destroys itself when it
	/// is true.
	/// </summary>
	public static bool ispause;
	public GUIText scorebar;
	public GUIText goldbar;
	public static int myscore = 0;
	/// <summary>
	/// Gold picked up in this run only. allgold is the player's whole balance, taken from
	/// "mymoney".
	/// </summary>
	public static int mygold ;
	public static int allgold;
	public static int mydistan;
	public GUIStyle stShop;
	
	public GUIStyle stRestart;
	public GUIStyle stProfit;
	public GUIStyle stHome;
	public GUIStyle stBG;
	public GUIStyle stBG2;
	public GUIStyle stLabD;
	public GUIStyle stLabS;
	public GUIStyle stLabG;
	public GUIStyle stLab;
	public GUIStyle stLabCH;	
	public Texture2D imageplayer;
	public static bool finish;
	/// <summary>
	/// Item counts and a countdown, kept static so other scripts can change them. They are saved by
	/// dateup and the box rolls.
	/// </summary>
	public static int Qfly1,Qfly2,Bskill,Exp2;
	public int bestfly;
	public int bestgold;
	public int bestscore;
	public int allfly;
	public int allgolds;
	public int allscore;


	
	public GUISkin myskin;
	public float hSliderValue;
	public GUIStyle btRetry;
	public GUIStyle bt_music;
	public GUIStyle bt_nomusic;
	public GUIStyle btQuit;
	public GUIStyle btRehome;
	public GUIStyle btPause;
	public bool mypause;
	
	public GUIStyle box1;
	public GUIStyle box2;
	public GUIStyle box3;
	/// <summary>
	/// Control which end-screen boxes are offered. Start sets box 1 on and boxes 2 and 3 off.
	/// </summary>
	public bool dobox1,dobox2,dobox3;
	public string boxinfo1;
	public string boxinfo2;
	public string boxinfo3;
	public int boxg1,boxg2,boxg3;
	public AudioClip goldsound;

	public bool isKey;

	public int money;

	/// <summary>
	/// Runs before Start, so these saved values are ready before any Start reads them. Resetting
	/// timeScale undoes a pause left over from the last scene.
	/// </summary>
	void Awake () {
		Time.timeScale = 1f;
		
		
		Qfly1 = PlayerPrefs.GetInt ("Qfly1");
		
		Qfly2 = PlayerPrefs.GetInt ("Qfly2");

		
		Bskill = PlayerPrefs.GetInt ("Bskill");


		
		bestfly = PlayerPrefs.GetInt ("bestfly");

		bestgold = PlayerPrefs.GetInt ("bestgold");
		
		bestscore = PlayerPrefs.GetInt ("bestscore");
		
		allfly = PlayerPrefs.GetInt ("allfly");
		
		allgolds = PlayerPrefs.GetInt ("allgolds");
		
		allscore = PlayerPrefs.GetInt ("allscore");
		
		Exp2 = PlayerPrefs.GetInt ("Exp2");
	}


	// Use this for initialization
	void Start () {
		dobox1 = true;
		dobox2 = false;
		dobox3 = false;


				finish = false;
		
		// Counts down once per run and never goes below zero. The new value is saved only by
		// dateup.
		if (Exp2 > 0) {
			Exp2--;
				}
				end = false;
				allgold = PlayerPrefs.GetInt ("mymoney");
				myscore = 0;
				mygold = 0;
				ispause = false;
		
		// The saved speed becomes slider units. For example, a speed of 0.1 gives a slider value
		// of 10.
		hSliderValue = PlayerPrefs.GetFloat ("speed") * 100;


				mypause = false;
				// Registers two Android callbacks: result on "Main Camera" and billing_result on
				// this object.
				AndroidInternal.Instance.initResult ("Main Camera", "result");
		isKey = false;
		
		money = PlayerPrefs.GetInt("mymoney");
		AndroidInternal.Instance.initResult (gameObject.name, "billing_result");
		}

	// Update is called once per frame
	void Update () {

		// Persists the balance and speed while a scene change is in progress. This is also the
		// only place here that saves gold won from box rolls.
		if(Application.isLoadingLevel){
			PlayerPrefs.SetInt ("mymoney", allgold);
			PlayerPrefs.SetFloat("speed",playerContro.speed);
			Time.timeScale=1f;
		}
		scorebar.guiText.text = "" + myscore;	
		goldbar.guiText.text = "G:"+mygold;
		if (finish) {
			// dateup clears finish before its first yield, so only one coroutine starts per
			// finished run.
			StartCoroutine (dateup ());
				}
		// Mirrors the music mute toggle onto every sound.
		AudioListener.pause = Camera.main.audio.mute;
	}
	
	void OnGUI(){

		GUI.skin = myskin;
		if(!end){
			if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.01f,Screen.width*0.1f,Screen.height*0.05f),string.Empty,btPause)){
				Time.timeScale = 0;
				mypause = true;
			}
				
			}

		// The pause panel needs both checks. A timeScale of 0 set somewhere else does not open it.
		if(Time.timeScale==0 && mypause){
			
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty,stBG2);
			
			if(!Camera.main.audio.mute){
				if(GUI.Button(new Rect(Screen.width*0.24f,Screen.height*0.707f,Screen.width*0.523f,Screen.height*0.125f),string.Empty,bt_music)){
					Camera.main.audio.mute = true;
					
				}
			}
			if(Camera.main.audio.mute){
				if(GUI.Button(new Rect(Screen.width*0.24f,Screen.height*0.707f,Screen.width*0.523f,Screen.height*0.125f),string.Empty,bt_nomusic)){
					Camera.main.audio.mute = false;
					
				}
			}
			
			
			
			
			if(GUI.Button(new Rect(Screen.width*0.24f,Screen.height*0.572f,Screen.width*0.523f,Screen.height*0.125f),string.Empty,btRehome)){
				
				Application.LoadLevel(0);
				Time.timeScale=1f;
				
				
			}
			
			// Resumes play and saves the speed chosen on the slider.
			if(GUI.Button(new Rect(Screen.width*0.24f,Screen.height*0.44f,Screen.width*0.523f,Screen.height*0.125f),string.Empty,btQuit)){
				
				mypause = false;
				
				Time.timeScale = 1f;
				PlayerPrefs.SetFloat("speed",playerContro.speed);

			}
			
			hSliderValue = GUI.HorizontalScrollbar(new Rect(Screen.width*0.2f,Screen.height*0.35f,Screen.width*0.6f,Screen.height*0.05f),hSliderValue,1,0.0f,15.0f);
			
			// Slider units map back to speed at 1/100. For example, 15 gives 0.15.
			playerContro.speed = hSliderValue*0.01f;
			
		}
		if (end) {
			ispause=true;
			// Runs on every end-screen frame while end stays set.
			Destroy (EC);
						GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, stBG);
			GUI.Label(new Rect(Screen.width*0.11f,Screen.height*0.633f,Screen.width*0.85f,Screen.height*0.1f),""+boxinfo1,stLabCH);
			if(!dobox1){
				if(GUI.Button(new Rect(Screen.width*0.314f,Screen.height*0.56f,Screen.width*0.167f,Screen.height*0.125f),"获得"+boxg1+"G")){
					dobox1 = true;
				}
			}else{
			if(GUI.Button (new Rect (Screen.width * 0.314f, Screen.height * 0.56f, Screen.width * 0.167f, Screen.height * 0.125f), string.Empty,box1)) {
				// The box needs the "key" unlock and 10 gold. Without enough gold, isKey is set
				// and the Android purchase view opens. Without the unlock, the player goes to
				// scene 5.
				if(PlayerPrefs.GetInt("key")==1){
					if(allgold>=10){
						audio.PlayOneShot(goldsound);
						allgold-=10;
						// The 10 gold is taken now. Rollbox1 adds the prize a frame later.
						StartCoroutine(Rollbox1());
					}else if(allgold<10){
						isKey = true;
						AndroidInternal.Instance.openAlixView(1);
					}
				}else{
							Application.LoadLevel (5);	

					}
					
						}
			}
			
			
			
						// Shown only when the run's distance is over 1000 and dobox2 is false. It
						// costs 100 gold.
						if (!dobox2 && mydistan > 1000) {
								if(GUI.Button (new Rect (Screen.width * 0.527f, Screen.height * 0.56f, Screen.width * 0.167f, Screen.height * 0.125f), string.Empty, box2)) {
									if(PlayerPrefs.GetInt("key")==1){
										if(allgold>=100){
											allgold-=100;
											audio.PlayOneShot (goldsound);
											StartCoroutine (Rollbox2 ());
										}else if(allgold<100){
											isKey = true;
											AndroidInternal.Instance.openAlixView(1);
										}
									}else{
											Application.LoadLevel (5);
										}
										}
								}
			
						
						// Shown only past a distance of 3000. This box does not check the "key"
						// unlock, and it costs 1000 gold.
						if (!dobox3 && mydistan > 3000) {
								if(GUI.Button (new Rect (Screen.width * 0.738f, Screen.height * 0.56f, Screen.width * 0.167f, Screen.height * 0.125f), string.Empty, box3)) {
					if(allgold>=1000){
										audio.PlayOneShot (goldsound);
										StartCoroutine (Rollbox3 ());
										allgold-=1000;
					}else if(allgold<1000){
						isKey = true;
						AndroidInternal.Instance.openAlixView(1);
					}

								}
			
								
				}
			

			stHome.fontSize=10;
	
			if(GUI.Button(new Rect(Screen.width*0.743f,Screen.height*0.809f,Screen.width*0.247f,Screen.height*0.186f),string.Empty,stHome)){
				
				Application.LoadLevel(0);
				
			}
			GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f,Screen.height*0.4f),imageplayer,ScaleMode.StretchToFill,true,10.0f);
			GUI.Label(new Rect(Screen.width*0.51f,Screen.height*0.21f,Screen.width*0.36f,Screen.height*0.07f),""+mydistan,stLabD);
			
			GUI.Label(new Rect(Screen.width*0.51f,Screen.height*0.33f,Screen.width*0.36f,Screen.height*0.06f),""+myscore,stLabS);
			
			GUI.Label(new Rect(Screen.width*0.62f,Screen.height*0.39f,Screen.width*0.27f,Screen.height*0.05f),""+mygold,stLabG);


			GUI.Label(new Rect(Screen.width*0.51f,Screen.height*0.75f,Screen.width*0.39f,Screen.height*0.06f),""+ allgold,stLabG);


				
				GUI.Label(new Rect(Screen.width*0.51f,Screen.height*0.41f,Screen.width*0.39f,Screen.height*0.1f),"",stLabCH);
			
		
			
						// Opens the shop as stage 2 of scene 4 when unlocked, or goes to scene 5
						// when not.
						if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.75f,Screen.width*0.34f,Screen.height*0.06f),string.Empty,stShop)){
					
					if(PlayerPrefs.GetInt("key")==1){
					Application.LoadLevel(4);
					load01.stageIndex=2;	

					}else{
						Application.LoadLevel(5);
							
							}
			
							}		
			
			

			
			// Without the unlock, restart goes through an Android dialog, and its reply arrives in
			// billing_result. With the unlock, it reloads stage 1 directly.
			if(GUI.Button(new Rect(Screen.width*0.21f,Screen.height*0.86f,Screen.width*0.408f,Screen.height*0.088f),string.Empty,stRestart)){
				if (PlayerPrefs.GetInt ("key") != 1) {
					AndroidInternal.Instance.setNext (0, true);		
				} else {
					Application.LoadLevel(4);
					load01.stageIndex=1;		
				}
			}


					}



	}

	/// <summary>
	/// Any reply clears isKey. Only a success reply adds gold.
	/// </summary>
	void result(string msg){
				isKey = false;
		if (msg.Equals (AndroidInternal.Instance.getSuccess ())) {
			
			StartCoroutine (gotGold ());
		}
	}
	
	/// <summary>
	/// Handles the purchase-dialog replies. Left restarts stage 1, right opens the purchase view,
	/// success applies the purchase, and failure or cancel return to scene 0.
	/// </summary>
	void billing_result(string msg){
		if (msg.Equals (AndroidInternal.Instance.getBtnLeft())) {
			Application.LoadLevel (4);
			load01.stageIndex=1;
		}else if(msg.Equals(AndroidInternal.Instance.getBtnRight())){
			AndroidInternal.Instance.openAlixView(0);		
		}else if (msg.Equals (AndroidInternal.Instance.getSuccess ())) {
			StartCoroutine (billing_finish ());
		}else if (msg.Equals (AndroidInternal.Instance.getFailure ())) {
			Application.LoadLevel (0);
		}else if (msg.Equals (AndroidInternal.Instance.getCancel ())) {
			Application.LoadLevel (0);
		}
	}
	
	/// <summary>
	/// Grants the unlock plus 1000 gold and saves both before moving to scene 1.
	/// </summary>
	IEnumerator billing_finish(){
		PlayerPrefs.SetInt("cave1",0);			
		PlayerPrefs.SetInt("key",1);		
		Debug.Log("######################################################"+PlayerPrefs.GetInt("key"));
		allgold = allgold + 1000;
		PlayerPrefs.SetInt("mymoney",allgold);
		yield return null;
		PlayerPrefs.SetInt ("playerLV1", 1);
		Application.LoadLevel (1);
		
	}
	IEnumerator gotGold(){
		// A successful purchase adds 8000 gold, and the balance is written after one frame.
		allgold = allgold + 8000;
		Debug.Log("######################################################"+allgold);
		yield return null;
		PlayerPrefs.SetInt("mymoney",allgold);
		
	}
	
	/// <summary>
	/// Adds this run's distance, gold and score to the saved totals. Each best value is saved only
	/// if this run beats it.
	/// </summary>
	IEnumerator dateup(){

		if (finish) {
			PlayerPrefs.SetInt ("Exp2", Exp2);
			PlayerPrefs.SetInt ("Qfly1", Qfly1);
			PlayerPrefs.SetInt ("Qfly2", Qfly2);
			PlayerPrefs.SetInt ("Bskill", Bskill);
			PlayerPrefs.SetInt ("allfly", allfly + mydistan);
			PlayerPrefs.SetInt ("allgolds", allgolds + mygold);
			PlayerPrefs.SetInt ("allscore", allscore + myscore);
			
			if (mygold > bestgold) {
				PlayerPrefs.SetInt ("bestgold", mygold);
			}
			
			if (mydistan > bestfly) {
				PlayerPrefs.SetInt ("bestfly", mydistan);
			}
			
			if (myscore > bestscore) {
				PlayerPrefs.SetInt ("bestscore", myscore);
				
		}
			finish = false;
			print ("i'm finish fly,update fly info done");
			yield return null;
				}
	}  
	
	IEnumerator Rollbox1(){

		// b1 runs from 1 to 99. 1..9 pays b1 gold, 10..24 pays 3, 25..49 pays 4, 50..74 pays 7,
		// 75..76 gives one Bskill, 77..89 pays 11, and 90..99 pays 20. For example, b1 = 30 pays 4
		// gold.
		int b1 = Random.Range (1, 100);
		yield return null;
		if (b1<10) {
			allgold=allgold+b1;
			boxinfo1="恭喜你获得了"+b1+"G";
						}else if(b1<25){
				allgold=allgold+3;
			boxinfo1="恭喜你获得了3G";
		} else if(b1<50){
			boxinfo1="恭喜你获得了4G";
				allgold=allgold+4;
		}else if(b1<75){
				allgold=allgold+7;
			boxinfo1="恭喜你获得了7G";
		}else if(b1<77){
		
			boxinfo1="恭喜你获得了一个“神圣一击”";
			Bskill++;
		}
		else if(b1<90){
				allgold=allgold+11;
			boxinfo1="恭喜你获得了11G";
		}
		else if(b1<100){
				allgold=allgold+20;
			boxinfo1="恭喜你获得了20G";
		}
		yield return null;
		// Item counts are saved here. The gold is saved later, by the scene-change save in Update.
		PlayerPrefs.SetInt("Qfly1",Qfly1);
		PlayerPrefs.SetInt("Qfly2",Qfly2);
		PlayerPrefs.SetInt("Bskill",Bskill);
		
	}
	
	IEnumerator Rollbox2(){

		// b2 runs from 20 to 159. 20..139 pays b2 gold, 140..147 pays 200, 148..151 pays 100,
		// 152..156 pays 110, 157 gives one Bskill, and 158..159 give one Qfly1.
		int b2 = Random.Range (20, 160);
		yield return null;
		if (b2<140) {
				allgold=allgold+b2;
			boxinfo1="恭喜你获得了"+b2+"G";
				}else if(b2<148){
				allgold=allgold+200;
			boxinfo1="恭喜你获得了200G";
		} else if(b2<152){
			boxinfo1="恭喜你获得了100G";
				allgold=allgold+100;
		}else if(b2<157){
				allgold=allgold+110;
			boxinfo1="恭喜你获得了110G";
		}else if(b2<158){
			
			boxinfo1="恭喜你获得了一个“神圣一击”";
			Bskill++;
		}
		else if(b2<160){
			
			boxinfo1="恭喜你获得了一个“冲刺1”";
						Qfly1++;
		}
		
		yield return null;
		PlayerPrefs.SetInt("Qfly1",Qfly1);
		PlayerPrefs.SetInt("Qfly2",Qfly2);
		PlayerPrefs.SetInt("Bskill",Bskill);
		
	}
	IEnumerator Rollbox3(){
		
		// b3 runs from 500 to 1609. 500..1199 pays b3 gold, and higher values give fixed gold
		// amounts or items in bands. For example, b3 = 1420 falls in 1400..1499 and gives one
		// Qfly1.
		int b3 = Random.Range (500, 1610);
		yield return null;
		if (b3<1200) {
			allgold=allgold+b3;
			boxinfo1="恭喜你获得了"+b3+"G";
		}else if(b3<1250){
			
			boxinfo1="恭喜你获得了2000G";
			allgold=allgold+2000;
		} else if(b3<1280){
			boxinfo1="恭喜你获得了3000G";
			allgold=allgold+3000;
		}else if(b3<1300){
			allgold=allgold+5000;
			boxinfo1="恭喜你获得了5000G";
		}else if(b3<1400){
			
			boxinfo1="恭喜你获得了一个“神圣一击”";
			Bskill++;
		}
		
		else if(b3<1500){
			
			boxinfo1="恭喜你获得了一个“冲刺1”";
			Qfly1++;
		}
    		else if(b3<1550){
			
			boxinfo1="恭喜你获得了五个“神圣一击”";
			Bskill=Bskill+5;
		}
		else if(b3<1580){
			
			boxinfo1="恭喜你获得了五个“冲刺1”";
			Qfly1=Qfly1+5;
		}else if(b3<1600){
			
			boxinfo1="恭喜你获得了一个“冲刺2”";
			Qfly2++;
		}else if(b3<1610){
			allgold=allgold+100;
			boxinfo1="恭喜你获得了100G";
		}
		
		yield return null;
		PlayerPrefs.SetInt("Qfly1",Qfly1);
		PlayerPrefs.SetInt("Qfly2",Qfly2);
		PlayerPrefs.SetInt("Bskill",Bskill);
		
		
		
	}
	

}
