/*
 * Persists across scene loads and destroys itself after its clip's length.
 */
using UnityEngine;

public class oneShot : MonoBehaviour {
	
	AudioSource audioSource;

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	 
	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		Destroy(gameObject, audioSource.clip.length);
	}
}
