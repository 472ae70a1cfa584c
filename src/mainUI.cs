/*
 * Runs the main menu: it scales the background and logo to the screen, scrolls the background
 * texture, and slides the player image in and then bobs it. OnGUI turns button presses into scene
 * loads, with load01.stageIndex telling scene 4 which stage to open. Bag and option buttons appear
 * only when the saved "key" value is 1. The Android bridge is registered in Start so its reply
 * reaches result, which pays out the spree gift.
 */
using UnityEngine;

public class mainUI : MonoBehaviour {

	public GUIStyle st_bag;
	public GUIStyle st_option;
	public GUIStyle st_rank;
	public GUIStyle st_start;
	public GUIStyle st_startb;
	public GUIStyle st_quit;
	public Texture mainImage;
	public float offset;
	public GameObject playerimage;
	public GUITexture playerT;
	public GUITexture logo;
	public int mykey;
	public GUIStyle st_spree;

	// Use this for initialization
	void Start () {
		// Sizes come from a 480x800 reference layout. For example, on a 960x1600 screen the player
		// texture gets a 2048x1536 inset.
		playerT.guiTexture.pixelInset=new Rect(0,0,(1024f*Screen.width/480f),(768f*Screen.height/800f));
		logo.guiTexture.pixelInset=new Rect(0,0,(350f*Screen.width/480f),(200f*Screen.height/800f));
		// Read once here, so a key unlocked later only shows the bag and option buttons after this
		// scene reloads.
		mykey = PlayerPrefs.GetInt ("key");
		
		// Sends Android replies to the "BGimag" object's result method. Without this, result never
		// runs.
		AndroidInternal.Instance.initResult ("BGimag", "result");
	}
	
	// Update is called once per frame
	void Update () {
		// Grows by 0.05 per second, so the background scrolls at the same speed at any frame rate.
		offset+=0.05f*Time.deltaTime;
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0,offset));


		// Slides the image in to x = -0.8. Past that point it bobs, and its y stays close to -0.2
		// because the 0..0.2 PingPong value is scaled by deltaTime.
		if(playerimage.transform.position.x < -0.8f){
			iTween.MoveTo(playerimage,iTween.Hash("x",-0.8,"time",1.5));
		}else{
			float ping=Mathf.PingPong(Time.time,0.2f);
			playerimage.transform.position=new Vector3(playerimage.transform.position.x,-0.2f+ping*Time.deltaTime,playerimage.transform.position.z);
		}
	}

	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.7f,Screen.height*0.75f),string.Empty,st_start)){

			// Application.LoadLevel takes effect after the current frame, so the stageIndex set on
			// the next line is ready when scene 4 starts.
			Application.LoadLevel(4);
			load01.stageIndex=1;

		}

		if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.62f,Screen.width*0.45f,Screen.height*0.05f),string.Empty,st_startb)){
			
			Application.LoadLevel(4);
			load01.stageIndex=1;
			
		}
		if (mykey == 1) {
						if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.926f, Screen.width * 0.25f, Screen.height * 0.074f), string.Empty, st_bag)) {
				
								Application.LoadLevel (4);
								load01.stageIndex = 3;
						}
			
						if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.926f, Screen.width * 0.25f, Screen.height * 0.074f), string.Empty, st_option)) {
				
								Application.LoadLevel (4);
								load01.stageIndex = 2;
						}
				
				}
	
		if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.926f,Screen.width*0.25f,Screen.height*0.074f),string.Empty,st_rank)){
			
		}
		if(GUI.Button(new Rect(Screen.width*0.75f,Screen.height*0.926f,Screen.width*0.25f,Screen.height*0.074f),string.Empty,st_quit)){
			
			AndroidInternal.Instance.gameExit();
			
		}

		if (GUI.Button (new Rect(Screen.width * 0.68f,Screen.height * 0.68f,Screen.width*0.32f,Screen.height*0.25f),string.Empty,st_spree)) {
			// Calls hadSpree when the stored date equals today's date. Otherwise it asks for a
			// spree dialog.
			if(AndroidInternal.Instance.getDate().Equals(AndroidInternal.Instance.readRQ()))
				AndroidInternal.Instance.hadSpree();
			else{
				AndroidInternal.Instance.setSpree(1,false);
			}
		}
	}

	void result(string msg) {
		if (msg.Equals (AndroidInternal.Instance.getBtnLeft ())) {
			// The gift is between 500 and 999 because the int maximum is exclusive. The saved
			// balance is added to it, and the total is written back at once.
			int gift = Random.Range (500, 1000);
			stagedate.mymoney = PlayerPrefs.GetInt ("mymoney") + gift;
			PlayerPrefs.SetInt ("mymoney", stagedate.mymoney);
			AndroidInternal.Instance.saveRQ();
			AndroidInternal.Instance.sumSpree(gift);
		}
	}
}
