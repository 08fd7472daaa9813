/*
 * Replaces the parent object with a tableFixed copy at the same position and rotation when the
 * player in this trigger holds F.
 */
using UnityEngine;
using UnityEngine.UI;

public class TableScript : MonoBehaviour {
    public Text infoText;

    public GameObject tableFixed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
            infoText.text = "Press F to fix Table";

            if(Input.GetKey(KeyCode.F) )
            {
                Instantiate(tableFixed, transform.parent.position, transform.parent.rotation);
                // This collider is disabled before its parent is destroyed, so later stay calls
                // cannot repeat the swap.
                collider.enabled = false;
                Destroy(transform.parent.gameObject);
                infoText.text = string.Empty;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.tag == "Player")
        {
            infoText.text = string.Empty;
        }
    }
}
