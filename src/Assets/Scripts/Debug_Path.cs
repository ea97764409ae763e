using UnityEngine;

public class Debug_Path : MonoBehaviour
{

	public Color color;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDrawGizmos ()
	{
		// Forced opaque. Each line joins a child to the previous one in order.
		color.a = 1;
		Gizmos.color = color;
		for (int i = 1; i < transform.childCount; i++) {
			Gizmos.DrawLine (transform.GetChild (i).position, transform.GetChild (i - 1).position);
		}
	}
}
