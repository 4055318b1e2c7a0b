/*
 * On Reveal, destroys NeutralZone1 and NeutralZone2 and makes destructiveParticle1 harmless: no
 * dangerSphere, tagged neutral, coloured black.
 */
using UnityEngine;

public class switch61 : MonoBehaviour {

	void Reveal () {

		if (gameObject.name == "NeutralZone1" || gameObject.name == "NeutralZone2") {
			Destroy (gameObject);	
		}
		if (gameObject.name == "destructiveParticle1") {
			Destroy(GetComponent<dangerSphere>());
			gameObject.tag = "neutral";
			GetComponent<SpriteRenderer>().color = Color.black;
		
		}
	
	}
	
}
