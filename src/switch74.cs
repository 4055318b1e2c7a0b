/*
 * A, B, C and D each destroy one inspector-assigned object, DZ1 to DZ4 respectively.
 */
using UnityEngine;

public class switch74 : MonoBehaviour {

	public GameObject DZ1;
	public GameObject DZ2;
	public GameObject DZ3;
	public GameObject DZ4;

	void A ()
	{
		Destroy (DZ1);
	}

	void	B ()
	{
		Destroy (DZ2);
	}

	void	C ()
	{
		Destroy (DZ3);
	}

	void	D ()
	{
		Destroy (DZ4);
	}

}
