using UnityEngine;

/// <summary>
/// Shows the shield sprite only while the player's shieldOn flag is set.
/// </summary>
public class shieldSprite : MonoBehaviour 
{
	private GameObject player;
	private playerControl otherScript;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag ("Player");
		otherScript = player.GetComponent<playerControl> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (otherScript.shieldOn == true) 
		{
			GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (otherScript.shieldOn == false) 
		{
			GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}
