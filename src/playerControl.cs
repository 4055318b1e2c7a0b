/*
 * Moves the player object to the mouse each physics step and, while a button is held, pushes or
 * pulls nearby layer-8 rigidbodies. The first click sets awoken, which other scripts check before
 * acting. Other scripts clear and restore clickOn, pushOn and pullOn to switch input off.
 */
using UnityEngine;

public class playerControl : MonoBehaviour {

	public bool awoken;
    public bool shieldOn;
    public GameObject shieldSprite;
    SpriteRenderer shieldRenderer;
	bool shieldPresent;
	public int goals;
	    
	public float pushRadius = 5f;
    public float pushForce = 100f;
    public float pullRadius = 2f;
    public float pullForce = 75f;

	public bool clickOn = true;
	public bool pullOn = true;
	public bool pushOn = true;

	// Use this for initialization
	void Start ()
	{
		Cursor.visible = false;
		// Counted once when the scene starts.
		goals = GameObject.FindGameObjectsWithTag("goal").Length;
	}

	void FixedUpdate ()
	{
		Vector3 mouse = Input.mousePosition; 
		// z is the camera-to-player depth, so ScreenToWorldPoint keeps the player on its own
		// plane.
		mouse.z = transform.position.z - Camera.main.transform.position.z;
		transform.position = Camera.main.ScreenToWorldPoint(mouse);

		if (Input.GetMouseButton(1)||	Input.GetMouseButton(0)){
			if (!awoken){
				Initialize();
			}
		}

		// The right button has priority; when both are held only the push runs.
		if (Input.GetMouseButton(1) && clickOn && pushOn)
        {
            foreach (Collider col in Physics.OverlapSphere(transform.position, pushRadius))
            {
                if (col.gameObject.layer == 8)
                {
                    Vector3 diff = transform.position - col.transform.position;
                    // Force points away from the player and is the same at any distance within the
                    // radius: 100 times a 0.02 s step gives 2 per step.
                    col.GetComponent<Rigidbody>().AddForce(-diff.normalized * pushForce * Time.fixedDeltaTime);
                }
            }
        }
		else if (Input.GetMouseButton(0) && clickOn && pullOn)
        {
            foreach (Collider col in Physics.OverlapSphere(transform.position, pullRadius))
            {
                if (col.gameObject.layer == 8)
                {
                    Vector3 diff = transform.position - col.transform.position;
                    col.GetComponent<Rigidbody>().AddForce(diff.normalized * pullForce * Time.fixedDeltaTime);
                }
            }
        }
   }

	void Initialize()
	{
		awoken = true;
	}
	
	void LevelEnd()
	{
		awoken = false;
	}
   
}
