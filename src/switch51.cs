/*
 * Removes its own object when a Move message reaches it.
 */
using UnityEngine;

public class switch51 : MonoBehaviour {

	void Move () 
	{
		Destroy (gameObject);
	}
	
}
