/*
 * Scrolls this object upward at 50 units per second until its y reaches 185, then loads scene 0
 * after five seconds.
 */
using UnityEngine;
using System.Collections;

public class CreditsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (transform.position.y < 185)
        {
            // Scaling by Time.deltaTime keeps the speed independent of frame rate.
            transform.position = new Vector3(transform.position.x, transform.position.y + 50 * Time.deltaTime, transform.position.z);
        }
        else
        {
            StartCoroutine(timer());
        }

	}

    IEnumerator timer()
    {
        yield return new WaitForSeconds(5);

        Application.LoadLevel(0);
    }
}
