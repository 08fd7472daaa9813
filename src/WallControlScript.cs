/*
 * Casts a ray from this object toward playerPos; a wall hit along the way gets otherMat, and once
 * the ray reaches the player directly, every wall tagged at Start is reset to mainMat.
 */
using UnityEngine;

public class WallControlScript : MonoBehaviour {

	public Transform playerPos;

	public Material mainMat;
	public Material otherMat;

	public GameObject[] walls;

	bool hasReTextured = false;

	// Use this for initialization
	void Start () 
	{
		walls = GameObject.FindGameObjectsWithTag("wall");
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 heading = transform.position - playerPos.position;
		float distance = heading.magnitude;
		Vector3 direction = heading / distance;

		RaycastHit hit;
		if(Physics.Raycast(transform.position,-direction,out hit, 100))
		{
			if(hit.transform.tag == "Player")
			{
				if(hasReTextured == false)
				{
					foreach(GameObject w in walls)
					{
						w.renderer.material = mainMat;
					}
					hasReTextured = true;
				}
			}
			else if(hit.transform.tag == "wall")
			{
				hit.transform.gameObject.renderer.material = otherMat;
				// Clearing hasReTextured makes the next clear view restore all walls once rather
				// than every frame.
				hasReTextured = false;
			}
		}
	}
}
