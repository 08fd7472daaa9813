/*
 * Sends a message through WorldScript when the player enters, then lets the player clean the spa
 * once with E: it swaps this renderer's material, recolours the splash particles, activates check
 * and hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpaScript : MonoBehaviour {
    public Text infoText;

    public ParticleSystem splashes;

    public Material mat;

    public GameObject check;

    /// <summary>
    /// hasBeenCleaned stops the prompt and the cleaning steps after the first time, since this
    /// object stays in the scene.
    /// </summary>
    bool hasBeenCleaned = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // OnTriggerEnter fires on each entry, so the message repeats every time the player
            // walks back in.
            GameObject.Find("World").GetComponent<WorldScript>().CustomNewMessage("Don't get too comfy.... remember you have work to do.", "Sender: Q");
          
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
            if (hasBeenCleaned == false)
            {
                infoText.text = "Press E to Clean Spa";

                if (Input.GetKey(KeyCode.E) )
                {
                    GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", true);
                    renderer.material = mat;
                    splashes.startColor = new Color32(0, 92, 137, 255);
                    infoText.text = string.Empty;

                    check.SetActive(true);
                    hasBeenCleaned = true;
                    
                }
            }

            if (Input.GetKeyUp(KeyCode.E))
            {
                GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            infoText.text = string.Empty;
            GameObject.Find("Janitor").GetComponent<Animator>().SetBool("Action", false);
        }
    }
}
