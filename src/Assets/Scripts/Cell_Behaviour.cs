/*
 * Tracks the protected cell's life, with the maximum set by the saved level. Each bacteria hit
 * costs one point, shrinks the cell and shows a crying texture for a second. At zero life the lose
 * panel opens and time freezes.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class Cell_Behaviour : MonoBehaviour
{

	#region variables
	public int life;
	public int maxLife;

	private int currentLevel;
	public TextMeshProUGUI txt;
	public GameObject panelLose;
	public AudioSource touch;
	public AudioSource perdu;
	private int idPlay;
	public Transform cells;
	public Vector3 perfectSize;

	public Texture happy;
	public Texture cry;
	public Material mat;
	public float tps;
	#endregion
	// Use this for initialization
	void Start ()
	{

		if (PlayerPrefs.HasKey ("CurrentLevel")) {
			currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		}else{
			currentLevel = 1; 
		}

		// Levels 1 and 2 give 3 life, levels 3 to 5 give 4, and level 6 and up give 6; level 4,
		// for example, gives maxLife 4.
		if (currentLevel < 3) {
			maxLife = 3;
		} 
		if (currentLevel >= 3 && currentLevel < 6) {
			maxLife = 4;
		}
		if (currentLevel >= 6){
			maxLife = 6;
		}


		life = maxLife;
		panelLose.SetActive (false);
		mat =transform.GetChild(0).GetComponent<MeshRenderer> ().material;


	}
	
	// Update is called once per frame
	void Update ()
	{
	
		txt.text = "Vie : " + life + "/" + maxLife;
		if (life <= 0) {
			panelLose.SetActive (true);
			Time.timeScale = 0;
			// idPlay makes the lose sound play once, although this block runs every frame while
			// life stays at zero.
			if (idPlay == 0) {
				perdu.PlayOneShot (perdu.clip);
				idPlay++;
			}
		}

		cells.localScale = Vector3.Lerp (cells.localScale, perfectSize, 0.3f * Time.deltaTime);

		if (mat.mainTexture == cry) {
			tps += 1 * Time.deltaTime;
			if (tps >= 1) {
				tps = 0;
				mat.mainTexture = happy;
			}

		} 



	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name.Contains ("Bacteria")) {
			touch.Play ();
			life--;
			// Each hit shrinks cells by one unit on every axis, and the Lerp in Update eases it
			// back toward perfectSize.
			cells.localScale -= Vector3.one;

			Destroy (collision.gameObject);
			mat.mainTexture = cry;
		}

	}

	#region buttons
	public void Lose ()
	{
		SceneManager.LoadScene (2);
	}

	#endregion
}
