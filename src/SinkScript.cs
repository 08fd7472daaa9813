/*
 * Prompts for and plays this object's sink sound with F while the player is in the trigger; the
 * prompt hides while the sound plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class SinkScript : MonoBehaviour {
	public Text infoText;
	
	void OnTriggerStay (Collider other)
	{
		if(other.tag == "Player")
		{


		    if(!audio.isPlaying)
			{	
				infoText.text = "Press F to use sink";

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
