/*
 * Switch that fires when a goal, danger or neutral sphere enters it: it hides itself, turns off
 * its collider, and sends triggerMessage to one of two hierarchies.
 */
using UnityEngine;

public class switchScript : MonoBehaviour {

	public string triggerMessage;
	public bool multiTrigger;

	public GameObject switchParent;
    public GameObject open;

    void OnTriggerEnter(Collider other) {

		// A goal, danger or neutral sphere runs one block: multiTrigger picks which.
		if ((other.tag == "goal" || other.tag == "danger" || other.tag == "neutral") && multiTrigger == false) { 
			// With the collider off, no further entries fire the switch.
			GetComponent<SphereCollider>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
            Instantiate(open, transform.position, Quaternion.identity);
            // Reaches this object and its children; by default an error is logged when none has a
            // method of that name.
            BroadcastMessage(triggerMessage);
		}
		if ((other.tag == "goal" || other.tag == "danger" || other.tag == "neutral") && multiTrigger == true) {
			GetComponent<SphereCollider>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
		
			// The message goes to switchParent and its children, and no open effect is spawned.
			switchParent.BroadcastMessage(triggerMessage);
		
		}

	}

}
