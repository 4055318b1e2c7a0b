/*
 * Destroys neutral-tagged objects that touch it, spawning the absorb prefab; goal-tagged objects
 * only spawn the bump prefab.
 */
using UnityEngine;

public class neutralZone : MonoBehaviour {

	public GameObject absorb;
	public GameObject bump;
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "neutral") {
			Instantiate (absorb, transform.position, Quaternion.identity);
			Destroy (collision.gameObject);
		}
		else if (collision.gameObject.tag == "goal") {
			Instantiate (bump, transform.position, Quaternion.identity);
		}
	}
}
