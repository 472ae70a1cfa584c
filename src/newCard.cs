/*
 * Shows a card-reward screen. In Start it claims the next card by raising stagedate.count unless
 * the collection is full, then animates the card. Update then shows that card and saves it to
 * PlayerPrefs every frame. A button leaves for scene 2.
 */
using UnityEngine;

public class newCard : MonoBehaviour {
	public static int cardid;
	public Texture2D[] cardImage;
	public GUIStyle btShop;
	public GUIStyle lab;
	public GUIStyle sttitle;
	public Texture2D titleImage;
	public GameObject shop;
	public Texture2D cardbg;
	public bool isfull;
	
	void Awake(){

	}
	// Use this for initialization
	void Start () {
		// The table holds twelve cards (0-11); with all of them owned there is no new one to give.
		isfull = stagedate.count >= 11;
		if(!isfull){stagedate.count++;}
		iTween.MoveTo(gameObject,iTween.Hash("x",0,"time",2));
		iTween.RotateTo(gameObject,iTween.Hash("Z",180,"time",3));
	}

	// Update is called once per frame
	void Update () {
		if(isfull){return;}
		// count has already been raised in Start, so this shows the newly won card.
		renderer.material.mainTexture = cardImage[stagedate.count];
		
		PlayerPrefs.SetInt("cardcount", stagedate.count);
		// Saved as "id|3*id+1|1|0". For example, count 4 stores "cardinfo_4" = "4|13|1|0". The
		// in-memory table gets only the first three fields.
		PlayerPrefs.SetString("cardinfo_"+stagedate.count, "" + stagedate.count + "|" + (stagedate.count*3+1) + "|1|0");
		stagedate.cardinfo[stagedate.count,0]=stagedate.count.ToString();
		stagedate.cardinfo[stagedate.count,1]=(stagedate.count*3+1).ToString();
		stagedate.cardinfo[stagedate.count,2]="1";
		
	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),cardbg,ScaleMode.StretchToFill,true,10.0f);	
		
		
		GUI.Box(new Rect(0,0,Screen.width,Screen.height*0.1f),titleImage,sttitle);
		
		lab.fontSize = 20;
		GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.72f,Screen.width*0.8f,Screen.height*0.13f),"恭喜您获得了一张新的卡牌。",lab);
		if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.85f,Screen.width*0.6f,Screen.height*0.08f),"",btShop)){
			
			Application.LoadLevel(2);
			Destroy(gameObject);
			
		}
		
	}
}
