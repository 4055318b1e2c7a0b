/*
 * Runs three steps over inspector-assigned objects: A shows NZ1 and T2 and removes NZ2, B removes
 * DZ1 and shows NP1 and T3, C removes DZ2 and shows SZ.
 */
using UnityEngine;

public class switch72 : MonoBehaviour {

	public GameObject NZ1;
	public GameObject NZ2;
	public GameObject T2;
	public GameObject DZ1;
	public GameObject NP1;
	public GameObject T3;
	public GameObject DZ2;
	public GameObject SZ;

	/// <summary>
	/// Each shown object needs the renderer and Collider used here, or the call fails.
	/// </summary>
	void A ()
	{
		NZ1.GetComponent<Renderer> ().enabled = true;
		NZ1.GetComponent<Collider> ().enabled = true;
		Destroy (NZ2);
		T2.GetComponent<SpriteRenderer> ().enabled = true;
		T2.GetComponent<Collider>().enabled = true;
	}
	
	void	B ()
	{
		Destroy (DZ1);
		NP1.GetComponent<SpriteRenderer> ().enabled = true;
		NP1.GetComponent<Collider> ().enabled = true;
		T3.GetComponent<SpriteRenderer> ().enabled = true;
		T3.GetComponent<Collider> ().enabled = true;
	}

	void	C ()
	{
		Destroy (DZ2);
		SZ.GetComponent<Renderer> ().enabled = true;
		SZ.GetComponent<Collider> ().enabled = true;
	}
}
