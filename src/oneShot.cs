using UnityEngine;

public class oneShot : MonoBehaviour {
	
	AudioSource a;

	void Awake()
	{
		// Kept across scene loads so a sound played on reset or level end is not cut off.
		DontDestroyOnLoad(transform.gameObject);
	}
	 
	void Start()
	{
		a = GetComponent<AudioSource>();
		// Lasts as long as its clip; needs an AudioSource with a clip set.
		Destroy(gameObject, a.clip.length);
	}
}
