using UnityEngine;
using UnityEngine.UI;

public class sceneName : MonoBehaviour {
		
	Text someText;  

	void Start()
	{
		someText = GetComponent<Text>();
		// Shows the scene name; needs a Text component on the same object.
		someText.text = Application.loadedLevelName;
	}
}
