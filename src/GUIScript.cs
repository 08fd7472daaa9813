/*
 * Wires this Button to load scene 2, 1 or 0, or to quit, depending on which Inspector flags are
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIScript : MonoBehaviour {

	public bool playButton;
	public bool howToButton;
	public bool exitButton;
	public bool mainMenuButton;

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(() => ButtonPressed());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ButtonPressed ()
	{
		// The checks are separate ifs, so each set flag acts.
		if(playButton)
		{
			Application.LoadLevel(2);
		}

		if(howToButton)
		{
			Application.LoadLevel(1);
		}

		if(exitButton)
		{
			Application.Quit();
		}

		if(mainMenuButton)
		{
			Application.LoadLevel(0);
		}
	}
}
