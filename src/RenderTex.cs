using UnityEngine;

/// <summary>
/// Holds a render texture reference to be assigned in the Inspector.
/// </summary>
public class RenderTex : MonoBehaviour {

	public RenderTexture movie;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
