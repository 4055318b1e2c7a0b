/*
 * Objects inside are put on layer 2, out of the layer-8 push and pull checks.
 */
using UnityEngine;
 
public class noGrav : MonoBehaviour {    
	
	void OnTriggerStay(Collider other)
    {
		other.gameObject.layer = 2;// Ignore Raycast
    }
	
	void OnTriggerExit(Collider other)
    {
		other.gameObject.layer = 8; // Clickable Items
    }
}
