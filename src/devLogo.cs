using UnityEngine;

public class devLogo : MonoBehaviour {
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.anyKey) {
			// Any key moves on to the next scene in build order.
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
