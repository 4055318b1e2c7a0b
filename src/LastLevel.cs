/*
 * On touching the object named goalSphere, spawns the fuse prefab, removes that sphere, hides its
 * own sprite and starts the levelManager fade to the next scene.
 */
using UnityEngine;

public class LastLevel : MonoBehaviour {

	private GameObject player;
	private playerControl otherScript;
	private levelManager manager;
	public GameObject fuse;
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindWithTag("Player");
		otherScript = player.GetComponent<playerControl>();
		manager = GameObject.Find("levelManager").GetComponent<levelManager>();
		// Sets the fade rate; the manager persists across scene loads, so later fades keep this
		// rate until something resets it.
		manager.fadeSpeed = 1.5f;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.name == "goalSphere") {
			Instantiate(fuse, transform.position, Quaternion.identity);
			Destroy (other.collider.gameObject);
			StartCoroutine(manager.LevelFadeOut());
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
