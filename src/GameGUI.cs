/*
 * Switches between the main GUI, a pause menu and a controls menu using Escape and four buttons
 * wired in Start; each path activates one panel and deactivates the one it leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameGUI : MonoBehaviour {
	
	public GameObject pauseMenu;
	public GameObject mainGUI;
	public GameObject cntrlMenu;
	
	public Button resumeButton;
	public Button controlsButton;
	public Button quitButton;
	
	public Button returnButton;
	
	// Use this for initialization
	void Start () 
	{	
		resumeButton.onClick.AddListener(() => Resume());
		controlsButton.onClick.AddListener(() => Controls());
		quitButton.onClick.AddListener(() => QuitGame());
		returnButton.onClick.AddListener(() => ReturnMenu());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// From play, with neither menu open, Escape pauses; from pause, it resumes; from
			// controls, it goes back to pause, as ReturnMenu does.
			if(!pauseMenu.activeSelf && !cntrlMenu.activeSelf)
			{
				pauseMenu.SetActive(true);
				mainGUI.SetActive(false);
			}
			else if(!cntrlMenu.activeSelf && !mainGUI.activeSelf)
			{
				pauseMenu.SetActive(false);
				mainGUI.SetActive(true);
			}
			else
			{
				pauseMenu.SetActive(true);
				cntrlMenu.SetActive(false);
			}
		}
	}
	
	public void Resume()
	{
		pauseMenu.SetActive(false);
		mainGUI.SetActive(true);
	}
	
	public void Controls ()
	{
		pauseMenu.SetActive(false);
		cntrlMenu.SetActive(true);
	}
	
	public void QuitGame ()
	{
		// Quitting loads scene 0 rather than closing the application.
		Application.LoadLevel(0);
	}
	
	public void ReturnMenu ()
	{
		pauseMenu.SetActive(true);
		cntrlMenu.SetActive(false);
	}
}
