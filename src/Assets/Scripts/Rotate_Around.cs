using UnityEngine;

public class Rotate_Around : MonoBehaviour
{
	public Transform target;
	public float speed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Orbits target around the Z axis at speed degrees per second.
		transform.RotateAround (target.position, Vector3.forward, speed * Time.deltaTime);
	}
}
