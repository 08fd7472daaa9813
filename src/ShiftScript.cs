using UnityEngine;

/// <summary>
/// Slides the message panel toward positionY while a message shows and toward positionY2 otherwise.
/// </summary>
public class ShiftScript : MonoBehaviour {

	public float positionY;
	public float positionY2;
	float targetY;

	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(WorldScript.ShiftON == true)
		{
			targetY = positionY;
		}
		else
		{
			targetY = positionY2;
		}

		// Both checks apply inside the 5-unit band below the target, so the panel jitters there
		// instead of stopping.
		if(transform.position.y <= targetY)
		{
			transform.Translate(0,speed,0);
		}

		if(transform.position.y >= targetY - 5)
		{
			transform.Translate(0,-speed,0);
		}
	}
}
