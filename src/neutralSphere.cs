/*
 * Spawns the bump prefab at its own position each time a goal-tagged object collides with it.
 */
using UnityEngine;

public class neutralSphere : MonoBehaviour {

	public GameObject bump;
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "goal") {
			Instantiate (bump, transform.position, Quaternion.identity);
		}
	}
}
