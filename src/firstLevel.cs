/*
 * Runs a click-driven tutorial through an integer stage: title elements fade out, the left-click
 * hint appears and fades, then the right-click hint, then the score zone appears. Update starts
 * fades for the current stage and the coroutines advance stage when they end. Stage 2 needs the
 * left button and stage 4 the right; others take either.
 */
using UnityEngine;
using System.Collections;

public class firstLevel : MonoBehaviour {

	public int stage;
	public GameObject logo;
	public GameObject ty;
	public GameObject i;
	public GameObject mouseIcon;
	public GameObject rightClick;
	public GameObject leftClick;
	public GameObject scoreZone;
	public float fadeTime = 0.5f;

	void Update(){
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
			if (stage == 0){
				StartCoroutine(FadeOut(logo));
				StartCoroutine(FadeOut(i));
				StartCoroutine(FadeOut(mouseIcon));
				StartCoroutine(FadeOut(ty));
			}
			if (stage == 1){
				StartCoroutine(FadeIn(leftClick));
			}
			if (stage == 3){
				StartCoroutine(FadeIn(rightClick));
			}
			if (stage == 5){
				StartCoroutine(FadeIn(scoreZone));
			}
		}
		if (Input.GetMouseButtonDown(0) && stage == 2){
			StartCoroutine(FadeOut(leftClick));
		}
		if (Input.GetMouseButtonDown(1) && stage == 4){
			StartCoroutine(FadeOut(rightClick));
		}
	}

	IEnumerator FadeOut(GameObject target){
		float alpha = target.transform.GetComponent<Renderer>().material.color.a;
		
		// t goes from 0 to 1 over fadeTime seconds, lerping from the starting alpha to 0; the
		// colour is forced to white.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / fadeTime) {
			Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, 0, t));
			target.transform.GetComponent<Renderer>().material.color = newColor;
			yield return null;
		}		
		yield return new WaitForSeconds (1);
		target.GetComponent<Renderer>().enabled = false;
		// Moves 0 to 1, 2 to 3 or 4 to 5 only after the fade and a one-second pause.
		if (stage == 0) {
			stage = 1;
		}
		if (stage == 2) {
			stage = 3;
		}
		if (stage == 4) {
			stage = 5;
		}
	}
	
	IEnumerator FadeIn(GameObject target){
		target.GetComponent<Renderer>().enabled = true;
		if (target.GetComponent<Collider>() != null) {
			target.GetComponent<Collider>().enabled = true;
		}
		yield return new WaitForSeconds (1);
		// Moves 1 to 2 or 3 to 4 one second after the target is shown.
		if (stage == 1) {
			stage = 2;
		}
		if (stage == 3) {
			stage = 4;
		}
	}
}
