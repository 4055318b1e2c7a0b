/*
 * Spins the cursor's rigidbody and tints its sprite from mouse input, and switches audio mixer
 * snapshots. FixedUpdate acts only while the player script reports awoken and clickOn; otherwise
 * the spin stops dead. lastPulled remembers the last button held, so the idle drift keeps turning
 * the same way. Update drives only the snapshots.
 */
using UnityEngine;
using UnityEngine.Audio;

public class cursorAnim : MonoBehaviour {
	
    public float baseRate;
    public float pushRate;
	public float maxRate;
	public float currentVel;
	public float colorRate;
    Rigidbody rb;
    playerControl playerScript;
    SpriteRenderer spriteRenderer;
	public bool lastPulled = true;
	public AudioMixerSnapshot off;
	public AudioMixerSnapshot pull;
	public AudioMixerSnapshot push;
	public AudioSource audioSource;

    void Start()
    {
        GameObject player = GameObject.FindWithTag("Player");
        playerScript = player.GetComponent<playerControl>();
        rb = gameObject.GetComponent<Rigidbody>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
		// Read-out only, taken before this step's torque is added.
		currentVel = rb.angularVelocity.magnitude;
        if (Input.GetButton("Fire1") && playerScript.awoken && playerScript.clickOn)
        {
            rb.AddTorque(transform.forward * pushRate);
            // Rotates the object about the Z axis at a speed defined by the rate variable

			spriteRenderer.color = Color.Lerp(spriteRenderer.color, Color.black, colorRate * Time.deltaTime);
			// Fire1 adds positive forward torque and Fire2 negative; lastPulled records which, and
			// the idle branches below turn the same way.
			lastPulled = true;
        }
		else if (Input.GetButton("Fire2") && playerScript.awoken && playerScript.clickOn)
        {
            rb.AddTorque(transform.forward * -pushRate);
            
			spriteRenderer.color = Color.Lerp(spriteRenderer.color, Color.white, colorRate * Time.deltaTime);
			lastPulled = false;
        }
        else if (playerScript.awoken && playerScript.clickOn && lastPulled)
        {
			// Damps spin by 1.5% each physics step before adding the base torque, so speed settles
			// near a steady rate instead of keeping what the button gave it.
			rb.angularVelocity *= 0.985f;
			rb.AddTorque(transform.forward * baseRate);
            // Eases toward white at 60% alpha.
            spriteRenderer.color = Color.Lerp(spriteRenderer.color, new Color(1f, 1f, 1f, 0.6f), colorRate * Time.deltaTime);
        }
		
		else if (playerScript.awoken && playerScript.clickOn && !lastPulled)
        {
			rb.angularVelocity *= 0.985f;
			rb.AddTorque(-transform.forward * baseRate);
            spriteRenderer.color = Color.Lerp(spriteRenderer.color, new Color(1f, 1f, 1f, 0.6f), colorRate * Time.deltaTime);
        }
        else
        {
            // Not awoken, or clicks disabled: spin stops at once and the sprite fades toward 40%
            // alpha.
            rb.angularVelocity = new Vector3(0f, 0f, 0f);
            spriteRenderer.color = Color.Lerp(spriteRenderer.color, new Color(1f, 1f, 1f, 0.4f), colorRate * Time.deltaTime);
        }

        if (rb.angularVelocity.magnitude > maxRate)
        {
			// When over the cap, the spin is cut to maxRate in the direction it has.
			rb.angularVelocity = rb.angularVelocity.normalized * maxRate;
        }
		
    }
	
	void Update()
	{
		if (Input.GetButtonDown ("Fire1")) {
			// Press frames pick pull or push; with neither button held, off is requested again
			// every frame.
			pull.TransitionTo(0.1f);
		}
		else if (Input.GetButtonDown("Fire2")){
			push.TransitionTo(0.1f);
		}
		else if (!Input.GetButton("Fire1") && !Input.GetButton("Fire2")){
			off.TransitionTo(1.5f);
		}
	}
}
