/*
 * On Reveal, makes this object visible and solid by enabling its sprite or other renderer and its
 * collider.
 */
using UnityEngine;

public class switch55 : MonoBehaviour {

	void Reveal () {

		if (gameObject.GetComponent<SpriteRenderer> () != null) {

			gameObject.GetComponent<SpriteRenderer> ().enabled = true;

		}

		if (gameObject.GetComponent<Renderer> () != null) {

			gameObject.GetComponent<Renderer> ().enabled = true;

		}

		gameObject.GetComponent<Collider> ().enabled = true;

	}

}
