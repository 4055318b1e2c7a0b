/*
 * Once a Fade message disables its noClickZone and sets fading, each Update keeps the player's
 * click, push and pull flags on and lowers the material alpha until the object is destroyed.
 */
using UnityEngine;

public class switch52 : MonoBehaviour {

    public bool fading;
    public float fadeRate;

    public Renderer renderComp;

	public GameObject player;
	public playerControl otherScript;

	// Use this for initialization
	void Start ()
	{
        renderComp = GetComponent<Renderer>();
		player = GameObject.FindWithTag ("Player");
		otherScript = player.GetComponent<playerControl> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Color alphaCol = renderComp.material.color;

        if (fading == true) {

			otherScript.clickOn = true;
			otherScript.pushOn = true;
			otherScript.pullOn = true;

            // Lerping by frame time gives exponential decay: at fadeRate 2 with 0.02 s frames,
            // each frame removes 4% of the remaining alpha.
            alphaCol.a = Mathf.Lerp (renderComp.material.color.a, 0, Time.deltaTime * fadeRate);
			renderComp.material.color = alphaCol;
			}

        // Decay never reaches zero, so this threshold ends the fade.
        if (renderComp.material.color.a < .001) {

			Destroy(gameObject);

		}

	}

	void Fade () {

        GetComponent<noClickZone> ().enabled = false;
        fading = true;
	
	}

}
