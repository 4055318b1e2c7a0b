/*
 * When a goal-tagged object hits it, a player shield absorbs the hit and this sphere is destroyed;
 * with no shield the failure prefab spawns, the goal object is destroyed and the levelManager
 * restarts the scene.
 */
using UnityEngine;

public class dangerSphere : MonoBehaviour {

	GameObject player;
	playerControl otherScript;
	levelManager manager;
	public GameObject failure;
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
		if (collision.collider.gameObject.tag == "goal") {
			if (otherScript.shieldOn){
				otherScript.shieldOn = false;
				Instantiate (shieldLose, transform.position, Quaternion.identity);
				Destroy (gameObject);
			}
			else {
				Instantiate (failure, transform.position, Quaternion.identity);
				StartCoroutine(manager.Reset());
				Destroy (collision.collider.gameObject);
			}
		}
	}
}
