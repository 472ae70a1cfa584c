/*
 * Spawns enemy groups as the travelled distance (myGame.mydistan) grows. Each frame Update picks
 * five slot prefabs from mon by distance tier and queues random spawn layouts through
 * creatmonsters. Once the distance passes nextDistan, Update hands the oldest layout to
 * monstersgo, which builds the group. A release may also drop bigboom objects above the player,
 * either singly or as the four-drop dopentakill sequence; Start sets the first release distance
 * and may run the guide sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemyCreation : MonoBehaviour {
	
	/// <summary>
	/// Spawn points: the random picks use indices 0–4 and the group parent uses index 3, so at
	/// least five entries are needed.
	/// </summary>
	public GameObject[] creatpoints;
	private GameObject m1;
	private GameObject m2;
	private GameObject m3;
	private GameObject m4;
	private GameObject m5;
	/// <summary>
	/// Enemy prefabs by tier; the table in Update reads indices up to 8, so nine entries are
	/// needed.
	/// </summary>
	public GameObject[] mon;
	/// <summary>
	/// Seconds between queued layouts; at 0 a layout is queued every frame until the queue holds
	/// ten.
	/// </summary>
	public float rateTime = 0;
	public float nextTime;
	public int rateDistan;
	/// <summary>
	/// Distance at which the next group is released; Start seeds it, and each release moves it to
	/// the current distance plus rateDistan.
	/// </summary>
	public int nextDistan;
	public GameObject Monster;
	public GameObject bigboom;
	public Transform player;
	public GameObject guide1;
	public GameObject guide2;
	public GameObject guide3;
	public bool pentaKill;
	/// <summary>
	/// Queue of spawn layouts, each an ordering of point indices 0–4; creatmonsters appends to the
	/// back and monstersgo reads from the front.
	/// </summary>
	private List<int[]> bigWave = new List<int[]>();
	
	void Start () {
		pentaKill = false;
		// Unless key is 1, the first release waits until distance 120 and the guide sequence runs;
		// otherwise it comes at 10.
		if(PlayerPrefs.GetInt("key")!=1){
			nextDistan = 120;
			StartCoroutine(guide());
		}
		else{nextDistan = 10;}
		
	}
	/// <summary>
	/// Shows guide1 and guide3 together, removes only the guide1 copy after three seconds, then
	/// shows guide2 for three more. It then records PlayerPrefs "new" as 1 and sets the player's
	/// fire value to 32.
	/// </summary>
	IEnumerator guide(){
		GameObject clone1 = (GameObject)Instantiate(guide1, Vector3.zero, Quaternion.identity);
		Instantiate(guide3, new Vector3(0.5f,0.8f,0f), Quaternion.identity);
		yield return new WaitForSeconds (3);
		Destroy (clone1);
		
		GameObject clone2 =(GameObject)Instantiate(guide2,Vector3.zero,Quaternion.identity);
		yield return new WaitForSeconds (3);
		PlayerPrefs.SetInt("new",1);
		Destroy (clone2);
		player.GetComponent<playerContro>().fire = 32;
	}
	/// <summary>
	/// Drops four bigboom objects, the first after one second and the rest 0.8 s apart; myGame.end
	/// is checked only at the start, so a sequence already running finishes.
	/// </summary>
	IEnumerator dopentakill(){
		if(!myGame.end){
			GameObject[] big = new GameObject[4];
			nextDistan += 80;
			yield return new WaitForSeconds (1);
			// Each drop takes its height and depth from a random spawn point, then its x is moved
			// to the player's current x.
			big[0] = (GameObject) (Instantiate(bigboom,creatpoints[Random.Range(0,5)].transform.position,Quaternion.identity));
			big[0].transform.position = new Vector3(player.position.x,big[0].transform.position.y,big[0].transform.position.z);
			yield return new WaitForSeconds (0.8f);
			big[1] = (GameObject) (Instantiate(bigboom,creatpoints[Random.Range(0,5)].transform.position,Quaternion.identity));
			// Integer Random.Range excludes its maximum, so this offset is -3..4 and the next two
			// are -5..2.
			big[1].transform.position = new Vector3(player.position.x+Random.Range(-3,5),big[1].transform.position.y,big[1].transform.position.z);
			yield return new WaitForSeconds (0.8f);
			big[2] = (GameObject) (Instantiate(bigboom,creatpoints[Random.Range(0,5)].transform.position,Quaternion.identity));
			big[2].transform.position = new Vector3(player.position.x+Random.Range(-5,3),big[2].transform.position.y,big[2].transform.position.z);
			yield return new WaitForSeconds (0.8f);
			big[3] = (GameObject) (Instantiate(bigboom,creatpoints[Random.Range(0,5)].transform.position,Quaternion.identity));
			big[3].transform.position = new Vector3(player.position.x+Random.Range(-5,3),big[3].transform.position.y,big[3].transform.position.z);

		}
	}
	
	void Update () {

		// K starts the four-drop sequence at once, whatever the distance.
		if(Input.GetKeyDown(KeyCode.K)){
			pentaKill = true;
			StartCoroutine("dopentakill");
			Debug.Log(pentaKill);
		}
		if(playerContro.quick){rateDistan = 240;}
		else{rateDistan = 60;}
		// Picks the five slot prefabs by distance. A new prefab enters at m2 and spreads through
		// m3–m5 in later tiers, and several neighbouring tiers are identical. Example: distance
		// 2000 falls in the <2100 tier, giving mon[0], mon[2], mon[2], mon[1], mon[1].
		if (myGame.mydistan < 300) {
			m1 = mon[0];m2 = mon[1];m3 = mon[0];m4 = mon[0];m5 = mon[0];
		} else if (myGame.mydistan < 600) {
			m1 = mon[0];m2 = mon[1];m3 = mon[1];m4 = mon[0];m5 = mon[0];
		} else if (myGame.mydistan < 900) {
			m1 = mon[0];m2 = mon[1];m3 = mon[1];m4 = mon[1];m5 = mon[0];
		} else if (myGame.mydistan < 1000) {
			m1 = mon[0];m2 = mon[1];m3 = mon[1];m4 = mon[1];m5 = mon[1];
		} else if (myGame.mydistan < 1200) {
			m1 = mon[0];m2 = mon[1];m3 = mon[1];m4 = mon[1];m5 = mon[1];
		} else if (myGame.mydistan < 1500) {
			m1 = mon[0];m2 = mon[1];m3 = mon[1];m4 = mon[1];m5 = mon[1];
		} else if (myGame.mydistan < 1800) {
			m1 = mon[0];m2 = mon[2];m3 = mon[1];m4 = mon[1];m5 = mon[1];
		} else if (myGame.mydistan < 2100) {
			m1 = mon[0];m2 = mon[2];m3 = mon[2];m4 = mon[1];m5 = mon[1];
		} else if (myGame.mydistan < 2400) {
			m1 = mon[0];m2 = mon[2];m3 = mon[2];m4 = mon[2];m5 = mon[1];
		} else if (myGame.mydistan < 2700) {
			m1 = mon[0];m2 = mon[2];m3 = mon[2];m4 = mon[2];m5 = mon[2];
		} else if (myGame.mydistan < 3000) {
			m1 = mon[0];m2 = mon[2];m3 = mon[2];m4 = mon[2];m5 = mon[2];
		} else if (myGame.mydistan < 3300) {
			m1 = mon[2];m2 = mon[2];m3 = mon[2];m4 = mon[2];m5 = mon[0];
		} else if (myGame.mydistan < 3600) {
			m1 = mon[0];m2 = mon[3];m3 = mon[2];m4 = mon[2];m5 = mon[2];
		} else if (myGame.mydistan < 3900) {
			m1 = mon[0];m2 = mon[3];m3 = mon[3];m4 = mon[2];m5 = mon[2];
		} else if (myGame.mydistan < 4200) {
			m1 = mon[3];m2 = mon[3];m3 = mon[3];m4 = mon[2];m5 = mon[0];
		} else if (myGame.mydistan < 4500) {
			m1 = mon[3];m2 = mon[3];m3 = mon[3];m4 = mon[3];m5 = mon[0];
		} else if (myGame.mydistan < 4800) {
			m1 = mon[0];m2 = mon[3];m3 = mon[3];m4 = mon[3];m5 = mon[3];
		} else if (myGame.mydistan < 5100) {
			m1 = mon[0];m2 = mon[4];m3 = mon[3];m4 = mon[3];m5 = mon[3];
		} else if (myGame.mydistan < 5400) {
			m1 = mon[0];m2 = mon[4];m3 = mon[4];m4 = mon[3];m5 = mon[3];
		} else if (myGame.mydistan < 5700) {
			m1 = mon[0];m2 = mon[4];m3 = mon[4];m4 = mon[4];m5 = mon[3];
		} else if (myGame.mydistan < 6000) {
			m1 = mon[0];m2 = mon[4];m3 = mon[4];m4 = mon[4];m5 = mon[4];
		} else if (myGame.mydistan < 6500) {
			m1 = mon[0];m2 = mon[4];m3 = mon[4];m4 = mon[4];m5 = mon[4];
		} else if (myGame.mydistan < 7000) {
			m1 = mon[0];m2 = mon[5];m3 = mon[4];m4 = mon[4];m5 = mon[4];
		} else if (myGame.mydistan < 8000) {
			m1 = mon[0];m2 = mon[5];m3 = mon[5];m4 = mon[4];m5 = mon[4];
		} else if (myGame.mydistan < 8500) {
			m1 = mon[0];m2 = mon[5];m3 = mon[5];m4 = mon[5];m5 = mon[4];
		} else if (myGame.mydistan < 9000) {
			m1 = mon[0];m2 = mon[5];m3 = mon[5];m4 = mon[5];m5 = mon[5];
		} else if (myGame.mydistan < 9500) {
			m1 = mon[0];m2 = mon[5];m3 = mon[5];m4 = mon[5];m5 = mon[5];
		} else if (myGame.mydistan < 10000) {
			m1 = mon[0];m2 = mon[6];m3 = mon[5];m4 = mon[5];m5 = mon[5];
		} else if (myGame.mydistan < 10500) {
			m1 = mon[0];m2 = mon[6];m3 = mon[6];m4 = mon[5];m5 = mon[5];
		} else if (myGame.mydistan < 11000) {
			m1 = mon[0];m2 = mon[6];m3 = mon[6];m4 = mon[6];m5 = mon[5];
		} else if (myGame.mydistan < 11500) {
			m1 = mon[0];m2 = mon[6];m3 = mon[6];m4 = mon[6];m5 = mon[6];
		} else if (myGame.mydistan < 12000) {
			m1 = mon[0];m2 = mon[6];m3 = mon[6];m4 = mon[6];m5 = mon[6];
		} else if (myGame.mydistan < 12500) {
			m1 = mon[0];m2 = mon[7];m3 = mon[6];m4 = mon[6];m5 = mon[6];
		} else if (myGame.mydistan < 13000) {
			m1 = mon[0];m2 = mon[7];m3 = mon[7];m4 = mon[6];m5 = mon[6];
		} else if (myGame.mydistan < 13500) {
			m1 = mon[0];m2 = mon[7];m3 = mon[7];m4 = mon[7];m5 = mon[6];
		} else if (myGame.mydistan < 14000) {
			m1 = mon[0];m2 = mon[7];m3 = mon[7];m4 = mon[7];m5 = mon[7];
		} else if (myGame.mydistan < 14500) {
			m1 = mon[0];m2 = mon[7];m3 = mon[7];m4 = mon[7];m5 = mon[7];
		} else if (myGame.mydistan < 15000) {
			m1 = mon[0];m2 = mon[8];m3 = mon[7];m4 = mon[7];m5 = mon[7];
		} else if (myGame.mydistan < 15500) {
			m1 = mon[0];m2 = mon[8];m3 = mon[8];m4 = mon[7];m5 = mon[7];
		} else if (myGame.mydistan < 16000) {
			m1 = mon[0];m2 = mon[8];m3 = mon[8];m4 = mon[8];m5 = mon[7];
		} else if (myGame.mydistan < 16500) {
			m1 = mon[0];m2 = mon[8];m3 = mon[8];m4 = mon[8];m5 = mon[8];
		} else {
			m1 = mon[1];m2 = mon[8];m3 = mon[8];m4 = mon[8];m5 = mon[8];
		}
		// Keeps up to ten layouts queued; pausing stops queuing but not releases.
		if (bigWave.Count < 10 && !myGame.ispause && Time.time > nextTime) {
			nextTime = Time.time + rateTime;
			StartCoroutine (creatmonsters());
		}
		// A release needs at least two queued layouts, so releases alone leave one behind.
		if (myGame.mydistan > nextDistan && bigWave.Count > 1) {
			// One chance in three (0, 1 or 2) of a single bigboom above the player, skipped while
			// playerContro.sf is set.
			if(Random.Range(0,3)==1 && !playerContro.sf){
				GameObject boom =(GameObject) (Instantiate(bigboom,creatpoints[Random.Range(0,5)].transform.position,Quaternion.identity));
				boom.transform.position = new Vector3(player.position.x,boom.transform.position.y,boom.transform.position.z);
			}
			// One chance in seven past distance 200 outside quick mode. The coroutine runs to its
			// first yield during StartCoroutine, so the assignment below replaces its 80 bump.
			if(Random.Range(0,7)==1 && myGame.mydistan >200 && !playerContro.quick){
				StartCoroutine(dopentakill());
			}
			// Example: at distance 500 without quick mode, the next release comes at 560.
			nextDistan = myGame.mydistan + rateDistan;
			StartCoroutine (monstersgo());
		}
	}
	
	/// <summary>
	/// Captures the slot prefabs current at call time and places slot i at creatpoints[wave[i]]
	/// under a shared parent made from Monster at point 3; the layout leaves the queue one frame
	/// later.
	/// </summary>
	IEnumerator monstersgo(){
		GameObject[] curmonster = new GameObject[5];
		curmonster[0] =m1; curmonster[1] =m2; curmonster[2] =m3;curmonster[3] =m4; curmonster[4] = m5;
		int[] wave = bigWave[0];
		GameObject group =(GameObject) (Instantiate (Monster, creatpoints[3].transform.position, Quaternion.identity));
		for(int i =0 ;i<5;i++){
			GameObject clone =(GameObject) (Instantiate (curmonster[i], creatpoints[wave[i]].transform.position, Quaternion.identity));
			clone.transform.parent = group.transform;
		}
		yield return null;
		bigWave.RemoveAt (0);
	}
	/// <summary>
	/// Draws indices 0–4 until five distinct ones are found, giving a random ordering of all five
	/// points, and queues it after one frame.
	/// </summary>
	IEnumerator creatmonsters(){
		List<int> curWave = new List<int>();
		while(curWave.Count<5){
            int pointNO = Random.Range(0, 5);
			if(!curWave.Contains(pointNO)) { curWave.Add(pointNO); }
		}
		yield return null;
		bigWave.Add (curWave.ToArray ());
	}
}
