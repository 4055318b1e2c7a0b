/*
 * On Reveal, NeutralZone is queued for destruction, and in every case the collider and any sprite
 * or mesh renderer are enabled.
 */
using UnityEngine;

public class switch54 : MonoBehaviour {

	void Reveal () {

		if (gameObject.name == "NeutralZone") {
			Destroy (gameObject);
		}

		gameObject.GetComponent<Collider> ().enabled = true;
			
		if (gameObject.GetComponent<SpriteRenderer> () != null) {

			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
	
		}
	
		if (gameObject.GetComponent<MeshRenderer> () != null) {

			gameObject.GetComponent<MeshRenderer> ().enabled = true;

		}
	
	}

}
