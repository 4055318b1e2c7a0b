/*
 * On a Reveal message, shows this object and enables its collider.
 */
using UnityEngine;

public class switch73 : MonoBehaviour {

	void Reveal () {

		GetComponent<Renderer> ().enabled = true;
		GetComponent<Collider> ().enabled = true;

	}
	
}
