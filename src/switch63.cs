/*
 * On Hide, a danger-tagged object moves to layer 8 at the next Update; others are destroyed.
 */
using UnityEngine;

public class switch63 : MonoBehaviour {

	public bool gravOn;

	void Hide () {

		if (gameObject.tag == "danger") {
			gravOn = true;
		}
		else {		
			Destroy (gameObject);
		}

	}

	void Update () {

		if (gravOn == true) {
			gameObject.layer = 8;
			gravOn = false;
		}

	}
}
