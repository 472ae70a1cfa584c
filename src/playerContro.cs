/*
 * Counts one unit of distance and score for each unpaused frame until the flight ends, pulls the
 * player toward a held tap, and ends the flight on touching an M-tagged collider unless sf is set.
 */
using UnityEngine;

public class playerContro : MonoBehaviour {

	public int fire;
	public static bool quick;
	public static bool sf;
	public static float speed;

	void Start () {
		speed = PlayerPrefs.GetFloat("speed");
		myGame.mydistan = 0;
	}

	void Update () {
		if(!myGame.end && Time.timeScale > 0){
			myGame.mydistan++;
			myGame.myscore++;
			// follow a held tap by the fraction speed of the gap
			if(Input.GetMouseButton(0)){
				Vector3 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// With a tap at world x 2.4 and a speed of 0.14, a player at 0 moves to 0.336.
				transform.position = new Vector3(transform.position.x+(tap.x-transform.position.x)*speed,transform.position.y,transform.position.z);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "M" && !sf){
			myGame.end = true;
			myGame.finish = true;
		}
	}
}
