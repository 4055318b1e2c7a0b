/*
 * Swaps the goal-tagged object found at Start between goal and danger roles. Start saves its
 * sprite; Convert retags it danger, shows the destructive sprite and reveals switchb, and
 * ConvertBack restores tag and sprite.
 */
using UnityEngine;

public class switch62a : MonoBehaviour {

	public GameObject player;
	public Sprite destructive;
	public Sprite original;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("goal");
		original = player.GetComponent<SpriteRenderer> ().sprite;
	}
	
	void Convert () 
	{
		player.tag = "danger";
		player.GetComponent<SpriteRenderer> ().sprite = destructive;
        GameObject.Find("switchb").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("switchb").GetComponent<Collider> ().enabled = true;
	}

	void ConvertBack () {

		player.tag = "goal";
		player.GetComponent<SpriteRenderer> ().sprite = original;
	}
}
