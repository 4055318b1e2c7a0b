/*
 * A shows this object and enables its collider; B destroys it only when it is named
 * destructiveZone; C always destroys it.
 */
using UnityEngine;

public class switch66 : MonoBehaviour {

	void A () {

		if (gameObject.GetComponent<SpriteRenderer> () != null) {

			gameObject.GetComponent<SpriteRenderer> ().enabled = true;

		}

		if (gameObject.GetComponent<Renderer> () != null) {

			gameObject.GetComponent<Renderer> ().enabled = true;

		}

		gameObject.GetComponent<Collider> ().enabled = true;

	}

	void B () {

		if (gameObject.name == "destructiveZone") {

			Destroy (gameObject);

		}

	}

	void C () {

		Destroy (gameObject);

	}

}
