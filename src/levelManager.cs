/*
 * A single persistent manager handles full-screen fades, scene loads, restarts and music. Awake
 * keeps the first instance across scene loads, destroys later copies and fades in from white.
 * Other scripts call LevelFadeOut to advance a scene and Reset to reload one; both tint a
 * screen-sized GUITexture and chain into a fade-in that runs after the load. playMusic picks a
 * clip by scene index range.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

public class levelManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake; a copy in a later scene finds it set and destroys itself.
	/// </summary>
	public static levelManager Instance;
	
	public GUITexture texturecomp;
	public float fadeSpeed = 4f;
	public Color chapterColor = Color.white;
	/// <summary>
	/// True while a Reset fade runs; a second Reset in that time takes the immediate-reload branch.
	/// </summary>
	public bool cRRunning;
	public bool devMode = true;
	public AudioSource mus;
	public AudioClip[] music;
	public AudioMixerSnapshot musicFull;
	public AudioMixerSnapshot musicOff;
	bool restart;

	void Awake()
	{
		if (Instance)
		{
			// The copy is removed during Awake, so its Start never runs and it does not call
			// playMusic.
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			texturecomp = GetComponent<GUITexture>();
			texturecomp.pixelInset = new Rect(0,0,Screen.width,Screen.height);
			StartCoroutine(FirstFade());
		}
	}

	void Start()
    {
		mus = GetComponent<AudioSource>();
		playMusic ();
    }
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.R))
        {
			// R cancels any running fade, including LevelFadeOut, and starts Reset by name so the
			// name-based StopCoroutine calls inside it can find it.
			StopAllCoroutines();
			StartCoroutine("Reset");
        }
		// devMode keys step one scene either way or, on keys 1 to 7, jump to fixed scene indexes.
		if (devMode) {
			if (Input.GetKeyDown (KeyCode.RightArrow)){
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			else if (Input.GetKeyDown(KeyCode.LeftArrow)){
				Application.LoadLevel(Application.loadedLevel - 1);
			}

			if (Input.GetKeyDown(KeyCode.Alpha1)){
				Application.LoadLevel(0);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha2)){
				Application.LoadLevel(8);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha3)){
				Application.LoadLevel(15);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha4)){
				Application.LoadLevel(20);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha5)){
				Application.LoadLevel(27);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha6)){
				Application.LoadLevel(35);
			}
			else if (Input.GetKeyDown(KeyCode.Alpha7)){
				Application.LoadLevel(40);
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	public IEnumerator FirstFade()
    {
        texturecomp.enabled = true;
        // Lerp moves alpha a fixed fraction of the remaining way each step, so it never reaches 0
        // and the loop stops below 0.02; fadeSpeed 4 with deltaTime 0.016 gives about 6% per step.
        while (texturecomp.color.a >= 0.02f)
        {
            texturecomp.color = Color.Lerp(texturecomp.color, new Color(1f, 1f, 1f, 0f), fadeSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        texturecomp.enabled = false;
		texturecomp.color = new Color (0f, 0f, 0f, 0f);
    }
	
	public IEnumerator LevelFadeOut()
    {
        texturecomp.enabled = true;
		texturecomp.color = new Color(1f, 1f, 1f, 0f);
        // Eases from transparent white toward chapterColor until alpha passes 0.95, then loads the
        // next scene index.
        while (texturecomp.color.a <= 0.95f)
        {
            texturecomp.color = Color.Lerp(texturecomp.color, chapterColor, fadeSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
		Application.LoadLevel(Application.loadedLevel + 1);
		// Runs on this persistent object, so the fade-in carries on after the scene change.
		StartCoroutine(LevelFadeIn());
    }
	
	public IEnumerator LevelFadeIn()
    {
		// Waits one frame for the load to complete, so loadedLevel gives the new scene's index.
		yield return null;
		playMusic();
        while (texturecomp.color.a >= 0.02f)
        {
            texturecomp.color = Color.Lerp(texturecomp.color, new Color(1f, 1f, 1f, 0f), fadeSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        texturecomp.enabled = false;
		texturecomp.color = new Color (0f, 0f, 0f, 0f);
    }
	
	public IEnumerator Reset()
	{
		// A first call fades to black, starts BlackFadeIn and reloads; a call while one is running
		// reloads at once and clears the overlay.
		if (!cRRunning)
		{
			cRRunning = true;
			
			texturecomp.color = new Color(0f, 0f, 0f, 0f);
	        texturecomp.enabled = true;
	        while (texturecomp.color.a <= 0.95f)
	        {
	            texturecomp.color = Color.Lerp(texturecomp.color, Color.black, fadeSpeed * Time.deltaTime);
	            yield return new WaitForSeconds(0.01f);
	        }
	        StartCoroutine("BlackFadeIn");
			// The scene named fin loops back to index 0 and restores a fade rate of 4, undoing any
			// rate set elsewhere.
			if (Application.loadedLevelName == "fin")
			{
				Application.LoadLevel(0);
				fadeSpeed = 4f;
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel);    
			}
		}
		else // Crude force-stop of any ability to hit R3 times quickly
		{
			Application.LoadLevel(Application.loadedLevel);    
			
			texturecomp.color = new Color(0f,0f,0f,0f);
			texturecomp.enabled = false;
			cRRunning = false;
			StopCoroutine("BlackFadeIn");
			StopCoroutine("Reset");
		}
	}
	
	public IEnumerator BlackFadeIn()
    {
        texturecomp.enabled = true;
        while (texturecomp.color.a >= 0.02f)
        {
            texturecomp.color = Color.Lerp(texturecomp.color, new Color(0f, 0f, 0f, 0f), fadeSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        texturecomp.enabled = false;
		texturecomp.color = new Color (0f, 0f, 0f, 0f);
		// The flag clears only here, so a Reset counts as running until the fade-in after the
		// reload ends.
		cRRunning = false;
    }
	
	public void playSound (AudioClip clip)
	{
    }
	
	public void playMusic()
    {        
        // Scene index ranges map to clips: 0 to 6 use music[0], 7 to 13 music[1], up to 39 and
        // above for music[6]. The clip check skips a restart within the same range.
        if (Application.loadedLevel <= 6 && mus.clip != music[0]){
			mus.clip = music[0];
        	mus.Play();
		}
		else if (Application.loadedLevel >= 7 && Application.loadedLevel <= 13 && mus.clip != music[1]){
			// Mutes through the off snapshot and swaps the clip; 0.5 s later changeSong plays it
			// and brings music back over 2 s.
			musicOff.TransitionTo(0.5f);
			mus.clip = music[1];
			Invoke("changeSong", 0.5f);
		}
		else if (Application.loadedLevel >= 14 && Application.loadedLevel <= 18 && mus.clip != music[2]){
			musicOff.TransitionTo(0.5f);
			mus.clip = music[2];
			Invoke("changeSong", 0.5f);
		}
		else if (Application.loadedLevel >= 19 && Application.loadedLevel <= 25 && mus.clip != music[3]){
			musicOff.TransitionTo(0.5f);
			mus.clip = music[3];
			Invoke("changeSong", 0.5f);
		}
		else if (Application.loadedLevel >= 26 && Application.loadedLevel <= 33 && mus.clip != music[4]){
			musicOff.TransitionTo(0.5f);
			mus.clip = music[4];
			Invoke("changeSong", 0.5f);
		}
		else if (Application.loadedLevel >= 34 && Application.loadedLevel <= 38 && mus.clip != music[5]){
			musicOff.TransitionTo(0.5f);
			mus.clip = music[5];
			Invoke("changeSong", 0.5f);
		}
		else if (Application.loadedLevel >= 39 && mus.clip != music[6]){
			musicOff.TransitionTo(0.5f);
			mus.clip = music[6];
			Invoke("changeSong", 0.5f);
		}
    }
	
	public void changeSong()
	{
		mus.Play();
		musicFull.TransitionTo(2f);
	}
}
