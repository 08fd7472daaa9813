/*
 * Prompts for and plays this object's flush sound with F while the player is in the trigger,
 * hiding the prompt during playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToiletScript : MonoBehaviour {
	public Text infoText;
	
	void OnTriggerStay (Collider other)
	{
		if(other.tag == "Player")
		{

		    if(!audio.isPlaying)
			{
				infoText.text = "Press F to flush toilet";

				if(Input.GetKeyDown(KeyCode.F))
				{
					audio.Play();
				}
			}
			else
			{
				infoText.text = string.Empty;	
			}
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
