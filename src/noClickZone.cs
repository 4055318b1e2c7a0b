/*
 * While the mouse is over this collider, clears the player's click, push or pull flags chosen by
 * the three switches and restores them on exit; the click case also spawns err.
 */
using UnityEngine;

public class noClickZone : MonoBehaviour {
    
    public GameObject player;
    public playerControl otherScript;
	public bool noClick;
	public bool noPush;
	public bool noPull;
	public GameObject err;

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        otherScript = player.GetComponent<playerControl>();
    }
	
	void OnMouseEnter()
	{
		if (noClick) {
			// clickOn false also halts the cursor spin, not just the forces.
			otherScript.clickOn = false;
			Instantiate (err, transform.position, Quaternion.identity);
		}
		if (noPush) {
			otherScript.pushOn = false;
		}
		if (noPull) {
			otherScript.pullOn = false;
		}
	}
	
	void OnMouseExit()
	{
		if (noClick) {
			otherScript.clickOn = true;
		}
		if (noPush) {
			otherScript.pushOn = true;
		}
		if (noPull) {
			otherScript.pullOn = true;
		}
	}
	
	void OnLevelWasLoaded()
	{
	}
}
