/*
 * Spawns the bump prefab at its own position each time a goal-tagged object hits it.
 */
using UnityEngine;

public class bearier : MonoBehaviour {

	public GameObject bump;
	
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.gameObject.tag == "goal") {
			Instantiate(bump, transform.position, Quaternion.identity);
		}
	}
}
