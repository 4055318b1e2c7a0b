/*
 * Shows the loaded scene's name in the attached UI Text once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class sceneName : MonoBehaviour {
		
	Text nameText;  

	void Start()
	{
		nameText = GetComponent<Text>();
		nameText.text = Application.loadedLevelName;
	}
}
