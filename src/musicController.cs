/*
 * Holds clips, a source and two transition times; no methods.
 */
using UnityEngine;

public class musicController : MonoBehaviour {
	
	public AudioClip[] chapMusic;    
    public AudioSource chapSource;
    float m_TransitionOut = 0f;
    float m_TransitionIn = 4f;
	
}
