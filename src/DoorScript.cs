/*
 * Opens a door while the player stands in this trigger and holds E: it plays the sound and the
 * parent's animation, turns off both colliders and swaps the parent's material.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorScript : MonoBehaviour {
	public Text infoText;
    public Material transparentMat;
	public bool doorOpen;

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
			infoText.text = "Press E to Open";
			
			if(Input.GetKey(KeyCode.E))
			{
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", true);

				if(doorOpen == false)
				{
					audio.Play();
					transform.parent.animation.Play();
					GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
					
					// With this collider off, OnTriggerStay no longer fires, so the opening steps
					// do not repeat on later frames.
					collider.enabled = false;
					transform.parent.collider.enabled = false;
					transform.parent.renderer.material = transparentMat;
					infoText.text = string.Empty;
				}
				

			}
			
			if(Input.GetKeyUp(KeyCode.E))
			{
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
			}
		}
	}
	
	/// <summary>
	/// Leaving the trigger clears the prompt and the Action flag, so neither stays set after the
	/// player walks away.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if(other.tag == "Player")
		{
			infoText.text = string.Empty;
			GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
		}
	}
}
