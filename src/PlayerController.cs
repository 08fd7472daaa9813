/*
 * Moves the player rigidbody from axis input, tracks the ground and its surface material, and
 * drives the walk animation and footstep audio. Once all six watched objects are active, it sends
 * a message through WorldScript and enables the exit. MovementCalculation runs before AudioLooper,
 * so footsteps use the grounded and currentSurface values it has just set.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed;
	public float jumpForce;
	public GameObject exitTrigger;

	public AudioClip floorBoardSteps;
	public AudioClip carpetSteps;
    public AudioClip tileSteps;
	public string currentSurface;

	/// <summary>
	/// Completion is read from these six objects' activeSelf, not from WorldScript's static flags.
	/// </summary>
	public GameObject chk1,chk2,chk3,chk4,chk5,chk6;

	bool hasJumped;

	bool hasFinishedAllTasks = false;

	public bool grounded;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasFinishedAllTasks)
		{
			if(chk1.activeSelf && chk2.activeSelf && chk3.activeSelf && chk4.activeSelf && chk5.activeSelf && chk6.activeSelf)
			{
				GameObject.Find("World").GetComponent<WorldScript>().CustomNewMessage("Well Done! Now get out of there.","Sender: M");
				exitTrigger.SetActive(true);
                hasFinishedAllTasks = true;
			}
		}

		MovementCalculation();

		AudioLooper();
	}

	void AudioLooper ()
	{
		audio.pitch = 1.25f;
		
		if(!audio.isPlaying && grounded)
		{
			if(rigidbody.velocity.magnitude != 0.0f)
			{
				// Unity names a renderer.material copy with an " (Instance)" suffix, which is why
				// these names carry it; any other surface falls back to carpet steps.
				if(currentSurface == "Floorboard (Instance)")
				{
					audio.clip = floorBoardSteps;
					audio.Play();
				}
                else if (currentSurface == "Tiles (Instance)")
                {
                    audio.clip = tileSteps;
                    audio.Play();
                }
				else
				{
					audio.clip = carpetSteps;
					audio.Play();
				}
			}
		}

        

        if (rigidbody.velocity.magnitude == 0.0f && audio.clip == floorBoardSteps || rigidbody.velocity.magnitude == 0.0f && audio.clip == tileSteps || rigidbody.velocity.magnitude == 0.0f && audio.clip == carpetSteps)
        {
			audio.Stop();
		}
	}

	void MovementCalculation ()
	{
		if(Input.GetKeyUp(KeyCode.E))
		{
			if(GetComponent<Animator>().GetBool("mopNow"))
			{
				GetComponent<Animator>().SetBool("mopNow", false);
			}
			else if(GetComponent<Animator>().GetBool("Action"))
			{
				GetComponent<Animator>().SetBool("Action", false);
			}
		}

		// LookAt a point offset by the input axes turns the player to face the input direction on
		// the XZ plane.
		transform.LookAt(new Vector3(transform.position.x + Input.GetAxis("Horizontal"),transform.position.y,transform.position.z + Input.GetAxis("Vertical")));

		if(grounded)
		{
			if(rigidbody.velocity.magnitude > 0.2f)
			{
				GetComponent<Animator>().SetBool("canWalk", true);
			}
			else
			{
				GetComponent<Animator>().SetBool("canWalk", false);
			}
		}
		else
		{
			GetComponent<Animator>().SetBool("canWalk", false);
		}

		RaycastHit rayFloor;
		// The 0.1-unit downward ray sets grounded only for hits tagged ground; a hit on anything
		// else leaves grounded at its previous value.
		if(Physics.Raycast(transform.position, -transform.up, out rayFloor, 0.1f))
		{
			if(rayFloor.transform.tag == "ground")
			{
				currentSurface = rayFloor.transform.renderer.material.name;
				grounded = true;
			}
		}
		else
		{
			grounded = false;
		}

		if(grounded == true)
		{
			// Lerp with t = 1 returns Vector3.zero, so all velocity, vertical included, is cleared
			// on each grounded frame before input is added.
			rigidbody.velocity = Vector3.Lerp(rigidbody.velocity,Vector3.zero,1.0f);
		}

		if(Input.GetAxis("Horizontal") != 0.0f || Input.GetAxis("Vertical") != 0.0f)
		{
			// New input velocity is added only while both the x and z speeds are under 2.
			if(Mathf.Abs(rigidbody.velocity.x) < 2.0f)
			{
				if(Mathf.Abs(rigidbody.velocity.z) < 2.0f)
				{
					rigidbody.velocity = new Vector3(rigidbody.velocity.x + speed * Input.GetAxis("Horizontal"),rigidbody.velocity.y,rigidbody.velocity.z + speed * Input.GetAxis("Vertical"));
				}
			}
		}

		if(Input.GetKeyDown(KeyCode.Space))
		{
			if(grounded)
			{
				rigidbody.AddForce(Vector3.up * jumpForce);
			}
		}


	}
}
