/*
 * Destroys its monster once it holds five children, releasing them first, or on pause.
 */
using UnityEngine;

public class monsterMove : MonoBehaviour {

	void Update () {
		if(transform.childCount == 5){
			transform.DetachChildren();

			Destroy(gameObject);
		}

		if(myGame.ispause){
			Destroy(gameObject);
		}

	}
}
