/*
 * Each Reveal message activates the next zone in order, zone1 on the first call through zone5 on
 * the fifth; later calls only raise counter.
 */
using UnityEngine;

public class switch53 : MonoBehaviour {

	public int counter;
	public GameObject zone1;
	public GameObject zone2;
	public GameObject zone3;
	public GameObject zone4;
	public GameObject zone5;

	void Reveal () {

		counter++;

		if (counter == 1) {
			
			zone1.SetActive (true);

		}

		if (counter == 2) {

			zone2.SetActive (true);

		}

		if (counter == 3) {

			zone3.SetActive (true);

		}

		if (counter == 4) {

			zone4.SetActive (true);

		}

		if (counter == 5) {

			zone5.SetActive (true);

		}

	}

}
