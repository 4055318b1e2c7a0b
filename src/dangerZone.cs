/*
 * On a goal-tagged hit, the player's shield is spent if present; otherwise the goal is destroyed
 * and the levelManager restarts the scene. Unlike the sphere, this object survives the hit.
 */
using UnityEngine;

public class dangerZone : MonoBehaviour {
	
	GameObject player;
	playerControl otherScript;
	levelManager manager;
	public GameObject failure;
	public GameObject absorb;
	public GameObject shieldLose;
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindWithTag("Player");
		otherScript = player.GetComponent<playerControl>();
		manager = GameObject.Find("levelManager").GetComponent<levelManager>();
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (otherScript.shieldOn && (collision.gameObject.tag == "goal")) {
			Instantiate (shieldLose, transform.position, Quaternion.identity);
			otherScript.shieldOn = false;
		}
		else if (collision.gameObject.tag == "goal") {
			Instantiate (failure, transform.position, Quaternion.identity);
			StartCoroutine(manager.Reset());
			Destroy (collision.collider.gameObject);
		}
		
		if (collision.gameObject.tag == "danger") {
			// Danger-tagged objects are absorbed only while some goal-tagged object still exists.
			if (GameObject.FindWithTag("goal")!= null){
				Instantiate (absorb, transform.position, Quaternion.identity);
				Destroy (collision.gameObject);
			}
		}
	}
}
