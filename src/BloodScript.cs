/*
 * Fades and removes a blood patch while the player is in its trigger and holds E, driving the mop
 * animation and clean sound on the object named Janitor.
 */
using UnityEngine;

public class BloodScript : MonoBehaviour {

	public float Blood = 1.0f;
	public AudioClip bloodClean;
	public bool mop = false;


	Texture material;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Blood is written to the alpha each frame, so the patch fades as Blood drops from 1.
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,Blood);

		if(mop && (Blood >= 0.0f) && Input.GetKey(KeyCode.E))
		{
			GameObject.Find("Janitor").GetComponent<Animator>().SetBool("mopNow", true);

			if(!GameObject.Find("Janitor").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("Janitor").GetComponent<AudioSource>().clip = bloodClean;
				GameObject.Find("Janitor").GetComponent<AudioSource>().Play();
			}

			// At 0.01 per frame, a patch starting at 1.0 needs about 100 held frames to reach 0
			// and be destroyed.
			Blood -= 0.01f;
		}

		if(Blood <= 0.0f)
		{
			Destroy(gameObject);
		}

		if(Input.GetKeyUp(KeyCode.E) && GameObject.Find("Janitor").GetComponent<Animator>().GetBool("mopNow"))
		{
			GameObject.Find("Janitor").GetComponent<Animator>().SetBool("mopNow", false);
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.tag == "Player")
		{
			mop = true;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.tag == "Player")
		{
			mop = false;
		}
	}
}
