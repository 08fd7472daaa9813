using UnityEngine;

public class ButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loads the scene at build index i, for use from UI button events.
	/// </summary>
	public void LoadLeve (int i)
	{
		Application.LoadLevel(i);
	}

	public void ExitGame ()
	{
		Application.Quit();
	}
}
