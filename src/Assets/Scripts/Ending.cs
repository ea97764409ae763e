/*
 * Plays the ending sequence. The skin texture fades in, then the remaining textures step by every
 * 0.3 seconds. After the last one, skin and blood are hidden and finalImage slides from startPos
 * to endPos, which shows panelEnd on arrival.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
    #region variables
    public GameObject skin;
    public GameObject blood;
    public GameObject finalImage;
    public Material mat;
    public Texture[] textures;
    public int id;
    public float alpha;
    public float tps;
    public Vector3 startPos;
    public Vector3 endPos;
    public GameObject panelEnd;
    #endregion
    // Use this for initialization
    void Start()
    {
        // Restores normal time, since the win screen that leads here sets timeScale to zero.
        Time.timeScale = 1;
        finalImage.transform.position = startPos;
        finalImage.SetActive(false);
        panelEnd.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        mat = skin.GetComponent<MeshRenderer>().material;

        mat.mainTexture = textures[id];

        if (id == 0)
        {
            // At 0.3 per second, alpha reaches 1 after about 3.3 seconds, which moves on to
            // texture 1.
            alpha += 0.3f * Time.deltaTime;
            if (alpha >= 1)
            {
                id++;
            }
        }
        else
        {
            if (id < textures.Length - 1)
            {
                tps += 1 * Time.deltaTime;
                if (tps >= 0.3f)
                {
                    id++;
                    tps = 0;
                }
            }
            else
            {
                blood.SetActive(false);
                skin.SetActive(false);
                finalImage.SetActive(true);
            }

        }



        if (finalImage.activeSelf)
        {
            finalImage.transform.position = Vector3.MoveTowards(finalImage.transform.position, endPos, 2f * Time.deltaTime);
            if (finalImage.transform.position == endPos)
            {
                panelEnd.SetActive(true);
            }

        }




        // alpha stops rising after the fade, so every later texture is drawn at the last alpha
        // value, at least 1.
        mat.color = new Color(1, 1, 1, alpha);

    }

    #region buttons
    public void BtnMenu()
    {
        SceneManager.LoadScene(0);
    }
    #endregion
}
