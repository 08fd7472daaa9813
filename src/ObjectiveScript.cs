/*
 * Marks one checklist entry done: each frame it pairs this entry's Inspector flags with
 * WorldScript's static task flags, and when both of a pair are true it activates the child named
 * Checkmark and plays the AdditionalSound source once.
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {

	/// <summary>
	/// Set only the flag for the task this entry shows; if several are set, any one of those tasks
	/// will tick it.
	/// </summary>
	public bool Blood;
	public bool Girl;
	public bool Shells;
	public bool Clothing;
	public bool Enemy;
	public bool Broken;
	public bool Spa;

	/// <summary>
	/// hasPlayed is shared by all seven checks, so the sound plays at most once per entry even if
	/// more than one matching task completes.
	/// </summary>
	bool hasPlayed = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The checkmark is re-activated on every frame the condition holds; the static flags go
		// back to false only in WorldScript.Start, so an entry stays ticked once its task is done.
		if(WorldScript.Blood && Blood == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);
			
			if(hasPlayed == false)
			{
				GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
				hasPlayed = true;
			}
		}
		
		if(WorldScript.Girl && Girl == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);

			if(hasPlayed == false)
			{
				GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
				hasPlayed = true;
			}
		}
		
		if(WorldScript.Shells && Shells == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);

			if(hasPlayed == false)
			{
				GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
				hasPlayed = true;
			}
		}
		
		if(WorldScript.Clothing && Clothing == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);

            if (hasPlayed == false)
            {
                GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
                hasPlayed = true;
            }
		}
		
		if(WorldScript.Enemy && Enemy == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);

			if(hasPlayed == false)
			{
				GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
				hasPlayed = true;
			}
		}
		
		if(WorldScript.Broken && Broken == true)
		{
			transform.FindChild("Checkmark").gameObject.SetActive(true);

			if(hasPlayed == false)
			{
				GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
				hasPlayed = true;
			}
		}

        if (WorldScript.Spa && Spa == true)
        {
            transform.FindChild("Checkmark").gameObject.SetActive(true);

            if (hasPlayed == false)
            {
                GameObject.Find("AdditionalSound").GetComponent<AudioSource>().Play();
                hasPlayed = true;
            }
        }
	}
}
