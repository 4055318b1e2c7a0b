/*
 * A fixed field that, once the player is awoken, pushes or pulls every layer-8 rigidbody within
 * its radius each physics step. Exactly one of pushZone and pullZone is expected; Start logs an
 * error otherwise but keeps running, and with both set both forces apply.
 */
using UnityEngine;

public class pushPullForce : MonoBehaviour {

	public bool pushZone;
	public bool pullZone;
	public GameObject player;
	public playerControl otherScript;
	public float pushRadius = 15;
    public float pushForce = 100f;
    public float pullRadius = 15;
    public float pullForce = 100f;

	void Start()
    {
		if (!pushZone && !pullZone){
			Debug.LogError(gameObject.name + " has not been configured correctly");
		}
		else if (pushZone && pullZone){
			Debug.LogError(gameObject.name + " has not been configured correctly");
		}
        player = GameObject.FindWithTag("Player");
        otherScript = player.GetComponent<playerControl>();
    }
	
	void FixedUpdate ()
    {
		if (otherScript.awoken && pushZone)
        {
            foreach (Collider col in Physics.OverlapSphere(transform.position, pushRadius))
            {
                if (col.gameObject.layer == 8)
                {
                    Vector3 diff = transform.position - col.transform.position;
                    // Force is measured from the zone's own position and ignores distance inside
                    // the radius: pushForce 100 times a 0.02 s step gives 2 per step.
                    col.GetComponent<Rigidbody>().AddForce(-diff.normalized * pushForce * Time.fixedDeltaTime);
                }
            }
        }
		
		if (otherScript.awoken && pullZone)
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
}
