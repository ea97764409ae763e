/*
 * Moves this object toward each child waypoint of path in turn, at speed units per second, and
 * destroys it on any collision.
 */
using UnityEngine;

public class Bacterie_Behaviour : MonoBehaviour
{
	#region variables
	public Transform path;
	public Transform [] pointPath;
	public int id;
	public float speed;
	#endregion
	// Use this for initialization
	void Awake ()
	{
	}
	void Start ()
	{
		// Waypoints are copied only once, in Start, so path must already be set by then. The
		// spawner sends GetPath right after Instantiate, which is before this Start runs.
		pointPath = new Transform[path.childCount];
		for (int i = 0; i < pointPath.Length; i++) {
			pointPath [i] = path.GetChild (i);
		} 


	}
	
	// Update is called once per frame
	void Update ()
	{
		if (path != null) {
			// Clamping id holds the object at the last waypoint once the route is finished.
			if (id >= pointPath.Length) {
				id = pointPath.Length - 1;
			}
			transform.position =
				Vector3.MoveTowards (transform.position, pointPath [id].position, speed * Time.deltaTime);

			if (transform.position == pointPath [id].position) {
				id++;
			}
		}


	}

	public void GetPath (Transform p)
	{
		path = p;
   
	}

	void OnCollisionEnter (Collision collision)
	{
		Destroy (gameObject);
	}


}
