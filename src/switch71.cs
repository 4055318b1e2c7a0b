/*
 * A destroys NoGravZone and, a tenth of a second later, moves this object to layer 8; B removes
 * destructiveZone and reveals endZoneCube.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class switch71 : MonoBehaviour {

	IEnumerator A ()
	{
		if (gameObject.name == "NoGravZone") {
			Destroy (gameObject);	
		}

		yield return new WaitForSeconds (.1f);
		gameObject.layer = 8;
	}
	
	void	B ()
	{
		if (gameObject.name == "destructiveZone") {
			Destroy (gameObject);
		}
		if (gameObject.name == "endZoneCube") {
			GetComponent<Collider>().enabled = true;
			GetComponent<Renderer>().enabled = true;
		}
	}
}
