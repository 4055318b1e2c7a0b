using System.Collections;
using UnityEngine;

public class switch57 : MonoBehaviour {

    public Renderer renderComp;
    public float fadeRate;

	// Use this for initialization
	void Start () {

        renderComp = GetComponent<Renderer>();

	}
	
	/// <summary>
	/// Run as a coroutine: a broadcast of "Reveal" starts it, as the engine starts an IEnumerator
	/// message handler.
	/// </summary>
	IEnumerator	Reveal ()
	{
		if (gameObject.name == "destructiveZone") {

			if (GameObject.FindWithTag ("Player").GetComponent<playerControl> ().shieldOn == false) {
				// Without a shield the zone waits 2 seconds before it is removed.
				yield return new WaitForSeconds (2);
			}

			// Removing the zone uses up the shield either way.
			GameObject.FindWithTag ("Player").GetComponent<playerControl> ().shieldOn = false;
			Destroy (gameObject);	
		}
		if (gameObject.name == "endZoneCube") {
			// The end zone appears after a 0.1 second delay.
			yield return new WaitForSeconds (0.1f);
			gameObject.GetComponent<Renderer> ().enabled = true;
			gameObject.GetComponent<Collider> ().enabled = true;	
		}
	}

}
