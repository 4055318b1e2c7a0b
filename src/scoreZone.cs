/*
 * Counts goal-tagged spheres that collide with this zone against the player's goals and ends the
 * level on the last one. Start caches the Player-tagged playerControl and the levelManager, so
 * both must exist before any collision.
 */
using UnityEngine;

public class scoreZone : MonoBehaviour {
	private GameObject player;
	private playerControl otherScript;
	private levelManager manager;
	public GameObject success;
	public GameObject absorb;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		otherScript = player.GetComponent<playerControl>();
		manager = GameObject.Find("levelManager").GetComponent<levelManager>();
	}
	
	void OnCollisionEnter (Collision other) {
		if(other.collider.gameObject.tag == "goal" && otherScript.goals <= 1)
		{
			Destroy(other.collider.gameObject);
			Instantiate(success, transform.position, Quaternion.identity);
			Instantiate(absorb, transform.position, Quaternion.identity);
			
			StartCoroutine(manager.LevelFadeOut());
		}
		else if(other.collider.gameObject.tag == "goal" && otherScript.goals >= 1)
		{
			Destroy(other.gameObject);
			Instantiate(absorb, transform.position, Quaternion.identity);
			otherScript.goals--;
		}
	}
}
