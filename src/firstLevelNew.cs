/*
 * Timed version of the tutorial: the first click starts Intro, which fades out the title elements,
 * shows and hides the right-click hint, then the left-click hint, then reveals the score zone.
 * started makes later clicks do nothing.
 */
using UnityEngine;
using System.Collections;

public class firstLevelNew : MonoBehaviour {
	
	public GameObject logo;
	public GameObject ty;
	public GameObject i;
	public GameObject mouseIcon;
	public GameObject rightClick;
	public GameObject leftClick;
	public GameObject scoreZone;
	private bool started;
	public float fadeTime = 0.5f;
	public float fadeDelay = 2.0f;
	public float phaseDelay = 2.5f;
	
	void Update(){
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
			if (!started){
			started = true;
			StartCoroutine(Intro());
			}
		}
	}
	
	IEnumerator FadeOut(GameObject target){
		float alpha = target.transform.GetComponent<Renderer>().material.color.a;
		
		// t grows by deltaTime/fadeTime each frame: fadeTime 0.5 at 60 fps gives steps of about
		// 0.033, so the fade lasts about 30 frames.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / fadeTime) {
			Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, 0, t));
			target.transform.GetComponent<Renderer>().material.color = newColor;
			yield return null;
		}		
		yield return new WaitForSeconds (1);
		target.GetComponent<Renderer>().enabled = false;
	}
	
	IEnumerator FadeIn(GameObject target){
		target.GetComponent<Renderer>().enabled = true;
		if (target.GetComponent<Collider>() != null) {
			target.GetComponent<Collider>().enabled = true;
		}
		yield return new WaitForSeconds (1);
	}
	
	IEnumerator Intro(){
		StartCoroutine(FadeOut(logo));
		StartCoroutine(FadeOut(ty));
		StartCoroutine(FadeOut(i));
		StartCoroutine(FadeOut(mouseIcon));
		// Fades are started, not awaited, so timing comes only from the delays: with defaults, the
		// right-click hint appears 2 s after the click and starts fading 2.5 s later.
		yield return new WaitForSeconds (fadeDelay);
		StartCoroutine(FadeIn(rightClick));
		yield return new WaitForSeconds(phaseDelay);
		StartCoroutine(FadeOut(rightClick));
		yield return new WaitForSeconds (fadeDelay);
		StartCoroutine(FadeIn(leftClick));
		yield return new WaitForSeconds(phaseDelay);
		StartCoroutine(FadeOut(leftClick));
		yield return new WaitForSeconds (fadeDelay);
		StartCoroutine(FadeIn(scoreZone));
	}
}
