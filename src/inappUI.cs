/*
 * Presents six purchase buttons and a back button. A purchase opens the native view with its id
 * and sets isKey, which hides every button until result is called. On a success message, gotGold
 * credits stagedate.mymoney by the amount tied to the billing id and saves it. The back button
 * creates the shop object and destroys this one.
 */
using UnityEngine;
using System.Collections;

public class inappUI : MonoBehaviour {

	public GameObject shop;
	public bool isKey ;
	public Texture2D bg;
	public GUIStyle lab;
	public GUIStyle bt1;
	public GUIStyle bt2;
	public GUIStyle bt3;
	public GUIStyle bt4;
	public GUIStyle bt5;
	public GUIStyle bt6;
	public GUIStyle bt7;

	
	void Start () {
		// Passes this object's clone name and the name of the result method below.
		AndroidInternal.Instance.initResult("inapp(Clone)", "result");
		isKey = false;
	}

	void Update () {
	
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg,ScaleMode.StretchToFill,true,10.0F);
		GUI.Label (new Rect (Screen.width * 0.339f, Screen.height * 0.07f, Screen.width * 0.346f, Screen.height * 0.064f), "", lab);
		// The buttons differ only in vertical position (steps of 0.126 of the screen height) and
		// purchase id.
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.161f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt1)){isKey = true;AndroidInternal.Instance.openAlixView(1);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.287f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt2)){isKey = true;AndroidInternal.Instance.openAlixView(2);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.413f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt3)){isKey = true;AndroidInternal.Instance.openAlixView(3);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.539f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt4)){isKey = true;AndroidInternal.Instance.openAlixView(4);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.665f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt5)){isKey = true;AndroidInternal.Instance.openAlixView(5);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.138f, Screen.height * 0.791f, Screen.width * 0.737f, Screen.height * 0.111f), "", bt6)){isKey = true;AndroidInternal.Instance.openAlixView(6);}
		if(!isKey && GUI.Button(new Rect (Screen.width * 0.000f, Screen.height * 0.000f, Screen.width * 0.247f, Screen.height * 0.186f), "", bt7)){
			isKey = true;
			Instantiate (shop, Vector3.zero, Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Any reply re-enables the buttons; only the success message leads to a credit.
	/// </summary>
	void result(string msg) {
		isKey = false;
		if(msg.Equals(AndroidInternal.Instance.getSuccess())) {

			StartCoroutine(gotGold(AndroidInternal.Instance.getBillingId()));
		}
	}

	/// <summary>
	/// An id outside 1–6 adds nothing, but the balance is still saved.
	/// </summary>
	IEnumerator gotGold(int id){
		switch(id){
		case 1 : stagedate.mymoney += 8000; break;
		case 2 : stagedate.mymoney += 16000; break;
		case 3 : stagedate.mymoney += 38000; break;
		case 4 : stagedate.mymoney += 96000; break;
		case 5 : stagedate.mymoney += 268000; break;
		case 6 : stagedate.mymoney += 528000; break;
		}
		Debug.Log("######################################################"+id);
		yield return null;
		PlayerPrefs.SetInt("mymoney", stagedate.mymoney);
	}
	
	
}
