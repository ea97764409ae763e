/*
 * Cycles a material's main texture through the textures array. It advances one frame each time
 * delay seconds pass and wraps to the first frame after the last.
 */
using UnityEngine;

public class Animations : MonoBehaviour
{

	public Texture [] textures;
	public Material mat;

	public float tps;
	public int idTexture;
	public float delay;

	// Use this for initialization
	void Start ()
	{
		mat =transform.GetChild(0).GetComponent<MeshRenderer> ().material;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		tps += 1 * Time.deltaTime;
		if (tps >= delay) {
			idTexture++;
			tps = 0;
		} 

		if (idTexture >= textures.Length) {
			idTexture = 0;
		} 

		mat.mainTexture = textures [idTexture];


	}


}
