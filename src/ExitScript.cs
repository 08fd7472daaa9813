/*
 * Shows an exit prompt while the player is in this trigger and loads scene 3 when E is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitScript : MonoBehaviour {
	public Text infoText;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void OnTriggerStay (Collider other)
	{
		if(other.tag == "Player")
		{
			infoText.text = "Press E to Exit";
			
			if(Input.GetKey(KeyCode.E))
			{
				Application.LoadLevel(3);
			}
		}
		else
		{
			// Any other collider staying in the trigger blanks the prompt.
			infoText.text = string.Empty;
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if(other.tag == "Player")
		{
			infoText.text = string.Empty;
		}
	}
}
