/*
 * Launches a copy of monst from this object every fireRate seconds, moving along the object's
 * local down axis at 10 units per second.
 */
using UnityEngine;

public class enemyMana : MonoBehaviour {

	public float nextTime = 0;
	public float fireRate;
	public Rigidbody monst;
	void Start () {
	
	}
	
	void Update () {
		if(Time.time > nextTime){
			nextTime = Time.time + fireRate;
			Rigidbody clone = (Rigidbody)Instantiate(monst,transform.position,Quaternion.identity);
			clone.velocity =  transform.TransformDirection(Vector3.down * 10);
		}
	}
}
