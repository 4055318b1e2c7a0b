/*
 * Shield pickup: when goalSphere enters its trigger while the player has no shield, it spawns
 * shieldGet, turns the shield on and removes itself.
 */
using UnityEngine;

public class shieldParticle : MonoBehaviour 
{
	public GameObject player;
	public playerControl otherScript;

    public GameObject shieldGet;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag ("Player");
		otherScript = player.GetComponent<playerControl> ();
	}

	void OnTriggerEnter(Collider other){

        if (other.gameObject.name == "goalSphere" && otherScript.shieldOn == false)
		{
            Instantiate(shieldGet, transform.position, Quaternion.identity);
			otherScript.shieldOn = true;

            Destroy(gameObject);
		}
	}
}
