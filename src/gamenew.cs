/*
 * Seeds PlayerPrefs with starting values on first launch, detected by the absence of "cardcount";
 * later launches change nothing.
 */
using UnityEngine;
using System.Collections;

public class gamenew : MonoBehaviour {

	void Start () {
		StartCoroutine(newgame());
	}

	void Update () {

	}

	IEnumerator newgame(){

		if(!PlayerPrefs.HasKey("cardcount")){
			PlayerPrefs.SetInt("cardcount",0);
			PlayerPrefs.SetFloat("speed",0.14f);
			
			// set playercard
			for(int i =1 ;i<12 ;i++){
				// Cards 1–11 get types 4 through 34 in steps of 3; e.g. i = 1 stores "1|4|0|0".
				PlayerPrefs.SetString("cardinfo_"+i,""+i+"|"+(i*3+1)+"|0|0"); //num|type|lv|xp
			}
			PlayerPrefs.SetString("cardinfo_0","0|1|10|0");
			PlayerPrefs.SetInt("key",0);
			// 已经装备能力槽中的 id
			PlayerPrefs.SetInt("cave1",0);
			PlayerPrefs.SetInt("cave2",20);
			PlayerPrefs.SetInt("playerNO",1);
			PlayerPrefs.SetInt("playerLV1",15);
			PlayerPrefs.SetInt("playerLV2",0);
			PlayerPrefs.SetInt("playerLV3",0);
			PlayerPrefs.SetInt("mymoney",100);
			PlayerPrefs.SetInt("Bskill",5);

		}
		yield return null;
	}
}
