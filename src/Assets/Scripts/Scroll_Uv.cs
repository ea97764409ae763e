using UnityEngine;

public class Scroll_Uv : MonoBehaviour
{
	public Material mat;
	public Vector2 speed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Scrolls by speed texture units per second. The offset accumulates and is never wrapped
		// here.
		mat.mainTextureOffset += speed * Time.deltaTime;
    }
}
