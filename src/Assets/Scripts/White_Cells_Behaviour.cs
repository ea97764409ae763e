/*
 * Destroys a white cell, and the bacteria it touches, when they collide. It plays the shared pop
 * sound and hands one cell back to the manager.
 */
using UnityEngine;

public class White_Cells_Behaviour : MonoBehaviour
{

	#region variables
	private white_Cells_Manager wcm;
	public AudioSource pop;
	#endregion
	// Use this for initialization
	void Start ()
	{
		// Both objects are found by name, so the scene must contain 3d_Creation_Point and POP.
		wcm = GameObject.Find ("3d_Creation_Point").GetComponent<white_Cells_Manager>();
		pop = GameObject.Find ("POP").GetComponent<AudioSource> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.name.Contains ("Bacteria" )) {
			Destroy(collision.gameObject);
			wcm.AddWhiteCells ();
			pop.Play ();
			Destroy (gameObject);
        }
    }
}
