/*
 * Handles a one-time E interaction while the player is in this trigger: it plays girlScream on the
 * Janitor's AudioSource, destroys this object and replaces bed with a madeBed copy at the same
 * position and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class GirlScript : MonoBehaviour {
	public Text infoText;

	public AudioClip girlScream;

	public bool wokenUp = false;

    public GameObject bed;
    public GameObject madeBed;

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
			infoText.text = "Press E to Wake Up";
			
			if(Input.GetKey(KeyCode.E) && !wokenUp)
			{
				// wokenUp blocks a second swap if another stay call arrives before the deferred
				// Destroy completes.
				wokenUp = true;
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", true);
				GameObject.Find("Janitor").GetComponent<AudioSource>().clip = girlScream;
				GameObject.Find("Janitor").GetComponent<AudioSource>().Play();

				Destroy(gameObject);
                Instantiate(madeBed,bed.transform.position,bed.transform.rotation);
                Destroy(bed);
				GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
				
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
