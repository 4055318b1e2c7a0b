/*
 * Switches this zone among three modes, each message setting the noClickZone and dangerZone
 * components, the collider's trigger flag and the sprite together.
 */
using UnityEngine;

public class switch64 : MonoBehaviour {

	public Sprite massSprite;
	public Sprite noClickSprite;
	public Sprite dangerSprite;

	void A () {

		GetComponent<noClickZone>().enabled = false;
		GetComponent<dangerZone>().enabled = false;
		// As a trigger the collider lets objects pass through instead of blocking them.
		GetComponent<Collider>().isTrigger = true;
		GetComponent<SpriteRenderer>().sprite = massSprite;

	}

	void B () {

		GetComponent<noClickZone>().enabled = true;
		GetComponent<dangerZone>().enabled = false;
		GetComponent<Collider>().isTrigger = false;
		GetComponent<SpriteRenderer>().sprite = noClickSprite;

	}

	void C () {

		// neutralZone2 is simply removed; any other object becomes a solid danger zone.
		if (gameObject.name == "neutralZone2") {
			
			Destroy (gameObject);
		}

		else {
		
			GetComponent<noClickZone>().enabled = false;
			GetComponent<dangerZone>().enabled = true;
			GetComponent<Collider>().isTrigger = false;
			GetComponent<SpriteRenderer>().sprite = dangerSprite;

		}
	
	}

}
