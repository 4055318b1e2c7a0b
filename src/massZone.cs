/*
 * On trigger entry sets the entering rigidbody's mass to 0.5 plus targetMass and rescales the
 * object; a non-zone copy is destroyed after one use.
 */
using UnityEngine;

public class massZone : MonoBehaviour {
   
    public float targetMass;
	public GameObject grow;
	public bool isZone = true;
	
	void OnTriggerEnter(Collider other)
	{
		other.attachedRigidbody.mass = 0.5f + targetMass;
		if (targetMass < 0){
			other.gameObject.transform.localScale = new Vector3 (targetMass, targetMass, targetMass) * 20f;
		}
		if (targetMass > 0){
			// For example, targetMass 1.5 gives scale 1 on every axis.
			other.gameObject.transform.localScale = new Vector3 (targetMass/1.5f, targetMass/1.5f, targetMass/1.5f);
			Instantiate (grow, transform.position, Quaternion.identity);
		}
		if (!isZone){
			Destroy(gameObject);			
		}
	}
}
