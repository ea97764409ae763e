using UnityEngine;

public class White_Cells_Generator : MonoBehaviour
{
	public Transform whiteCell;
	private white_Cells_Manager wcm;
	// Use this for initialization
	void Start ()
	{
		wcm = transform.parent.GetComponent<white_Cells_Manager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Spawning costs one cell and restarts the regeneration clock. The manager is on the parent.
	/// </summary>
	void OnMouseDown(){
		if(wcm.currentWhiteCells > 0){
			Instantiate (whiteCell, transform.position, transform.rotation);
			wcm.currentWhiteCells--;
			wcm.clock.fillAmount = 0;

		}
        
    }
}
