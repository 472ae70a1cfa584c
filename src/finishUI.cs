/*
 * Reads the equipped card id from "cave1" and parses its "cardinfo_" record as id|type|lv|exp. At
 * game end it adds the run's experience (the score, doubled while myGame.Exp2 is positive) and
 * saves the record once through lvup, which sets islvup. When key is 1, OnGUI shows the card's
 * level and type image.
 */
using UnityEngine;
using System.Collections;

public class finishUI : MonoBehaviour {
	
	public GUISkin dran;
	public GUIStyle stdran01;
	public GUIStyle stdran02;
	public GUIStyle stlv;
	public int id1;
	public int typ1;
	public int lv1;
	public int exp1;
	public Texture2D[] images;
	public bool islvup;
	public GUIStyle stnew;
	public GUIStyle stfinger;
	public int mykey;
	
	void Awake(){
		id1 = PlayerPrefs.GetInt("cave1");
	}

	void Start () {
		mykey = PlayerPrefs.GetInt("key");
		islvup= false;
		string[] arrResult = PlayerPrefs.GetString("cardinfo_"+id1).Split('|');
		typ1 = int.Parse(arrResult[1]);
		lv1 =int.Parse(arrResult[2]);
		exp1 =int.Parse(arrResult[3]);
	}
	
	void Update () {
		int exp;
		if(myGame.Exp2>0){exp = myGame.myscore*2;}
		else{exp = myGame.myscore;}
		if(myGame.end && islvup == false){
			print("exp"+exp1);
			// Example: at level 2 with 10001 stored, 10001 > 10000 raises the level to 3 and the
			// stored value restarts at this run's gain; level 10 only accumulates.
			if(exp1 > 5000*lv1 && lv1<10){ lv1 ++;exp1=exp;}
			else{exp1 += exp;}
			StartCoroutine(lvup());
		}
	}

	void OnGUI() {
		GUI.depth = -2;
		if(mykey == 1){
			if(myGame.end){
				// Type 1 maps to images[0].
				GUI.Label(new Rect(Screen.width*0.006f,Screen.height*0.559f,Screen.width*0.38f,Screen.height*0.13f), new GUIContent(""+lv1,images[typ1-1]), stdran01);
				GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.659f,Screen.width*0.28f,Screen.height*0.13f), new GUIContent(""+lv1), stlv);
			}
		}

	}

	IEnumerator lvup(){
		PlayerPrefs.SetString("cardinfo_"+id1, id1+"|"+typ1+"|"+lv1+"|"+exp1);
		islvup = true;
		yield return null;
		print("cave1 update");
	}
}
