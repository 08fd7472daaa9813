/*
 * Removes a shell pickup when the player in its trigger holds E, playing shellAudio on the
 * Janitor's AudioSource only if that source is idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunShellScript : MonoBehaviour {
	public Text infoText;
	
	public AudioClip shellAudio;
	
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
			infoText.text = "Press E to Pick Up Shells";
			
			if(Input.GetKey(KeyCode.E))
			{
				// Skipping while the source is busy keeps a clip already playing on that shared
				// source from being cut off.
				if(!GameObject.Find("Janitor").GetComponent<AudioSource>().isPlaying)
				{
					GameObject.Find("Janitor").GetComponent<AudioSource>().clip = shellAudio;
					GameObject.Find("Janitor").GetComponent<AudioSource>().Play();
				}
				
				Destroy(gameObject);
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
