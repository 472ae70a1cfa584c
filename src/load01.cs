/*
 * Builds the scene name from stageIndex and loads it asynchronously while Update shows the
 * progress as a percentage.
 */
using UnityEngine;
using System.Collections;

public class load01 : MonoBehaviour {

	public static int stageIndex = 1;
	public float percentageLoaded = 0;
	public GUIText lab;
	public AsyncOperation async;
	public int prog;
	public string stageName;
	
	void Awake(){
		// Example: stageIndex 1 gives "stage01"; 10 would give "stage010".
		stageName = "stage0"+stageIndex;
	}
	
	void Start () {
		StartCoroutine(loading());
	}

	void Update () {
		// progress runs 0–1, so 0.45 shows as "loading 45%".
		prog = (int)(async.progress * 100);
		lab.guiText.text = "loading "+prog+"%";
	}

	IEnumerator loading(){

		async = Application.LoadLevelAsync(stageName);
		yield return async;
	}
}
