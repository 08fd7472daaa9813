/*
 * Removes a body object when the player in its trigger holds E, setting the Janitor Animator's
 * Action flag and playing the zipper clip on its AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyScript : MonoBehaviour {
	public Text infoText;

	public AudioClip zipper;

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
			infoText.text = "Press E to Dispose of Body";
			
			if(Input.GetKey(KeyCode.E))
			{
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", true);
				GameObject.Find("Janitor").GetComponent<AudioSource>().clip = zipper;
				GameObject.Find("Janitor").GetComponent<AudioSource>().Play();

				// Destroy takes effect at the end of the frame, so the remaining lines in this
				// block still run.
				Destroy(gameObject);
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
				infoText.text = string.Empty;
				
			}
			
			if(Input.GetKeyUp(KeyCode.E))
			{
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
			}
		}
	}
	
	/// <summary>
	/// Exiting clears the prompt and the Action flag.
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
