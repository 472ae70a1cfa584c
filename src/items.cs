/*
 * Pickup that adds myvalue to myGame.mygold and disappears on touching a collider tagged N or SF;
 * a D-tagged collider removes it without reward.
 */
using UnityEngine;

public class items : MonoBehaviour {

	public int myvalue;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "N" || other.tag == "SF"){
			myGame.mygold+= myvalue;
			Destroy(gameObject);
		}
		if(other.tag == "D"){
			Destroy(gameObject);
		}
	}
}
