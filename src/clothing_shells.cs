using UnityEngine;

public class clothing_shells : MonoBehaviour {
	
	public bool mop = false;
	
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {

		if(mop && Input.GetKey(KeyCode.E))
		{			
			Destroy(gameObject);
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
