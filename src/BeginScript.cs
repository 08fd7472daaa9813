/*
 * Waits for this object's audio to stop, then runs a one-time sequence that briefly shows penny,
 * activates M2 and loads scene 2.
 */
using UnityEngine;
using System.Collections;

public class BeginScript : MonoBehaviour {

    public GameObject penny;
    public GameObject M;
    public GameObject M2;

    bool hasPlay = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // hasPlay stops the sequence from restarting on later silent frames.
        if(!audio.isPlaying && !hasPlay)
        {
            StartCoroutine(Sequence());
            hasPlay = true;
        }
        

	}

    /// <summary>
    /// Scene 2 loads 11 seconds after the start: 3 + 2 + 3 + 3.
    /// </summary>
    IEnumerator Sequence()
    {
        yield return new WaitForSeconds(3);

        penny.SetActive(true);
        yield return new WaitForSeconds(2);
        penny.SetActive(false);
        yield return new WaitForSeconds(3);
        M2.SetActive(true);

        yield return new WaitForSeconds(3);
        Application.LoadLevel(2);
    }


}
