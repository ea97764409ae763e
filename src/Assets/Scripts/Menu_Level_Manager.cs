/*
 * Builds the level select. Each child of this object except the last is a level button, and each
 * child of LR is a connecting line. Every frame, buttons and lines up to the furthest unlocked
 * level turn green, with buttons enabled, and those beyond turn black.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_Level_Manager : MonoBehaviour
{
    public LineRenderer[] lr;
    public Color[] color;
    public Material[] mat;
    public int lvlWins;
    public Image[] imgLvl;
    public Button[] btn;


    void Start()
    {
        lr = new LineRenderer[GameObject.Find("LR").transform.childCount];
        color = new Color[lr.Length];
        mat = new Material[lr.Length];
        // The last child is left out of the buttons, so it must come after them in the hierarchy.
        imgLvl = new Image[transform.childCount - 1];
        btn = new Button[transform.childCount - 1];
        for (int i = 0; i < lr.Length; i++)
        {
            lr[i] = GameObject.Find("LR").transform.GetChild(i).GetComponent<LineRenderer>();
            color[i].a = 1;
            mat[i] = lr[i].material;
        }

        for (int i = 0; i < imgLvl.Length; i++)
        {

            imgLvl[i] = transform.GetChild(i).GetComponent<Image>();
            btn[i] = transform.GetChild(i).GetComponent<Button>();

        }

        if (PlayerPrefs.HasKey("LvlWins"))
        {
            lvlWins = PlayerPrefs.GetInt("LvlWins") - 1;
        }
    }

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < imgLvl.Length; i++)
        {
            if (lvlWins <= i - 1)
            {
                imgLvl[i].color = Color.black;
                imgLvl[i].transform.GetChild(0).GetComponent<Text>().color = Color.white;
                btn[i].enabled = false;
            }
            else
            {
                imgLvl[i].color = Color.green;
                imgLvl[i].transform.GetChild(0).GetComponent<Text>().color = Color.black;
                btn[i].enabled = true;
            }
        }

        for (int j = 0; j < lr.Length; j++)
        {
            if (lvlWins <= j)
            {
                color[j] = Color.black;
            }
            else
            {
                color[j] = Color.green;

            }
            mat[j].color = color[j];
        }
    }
    #region buttons
    /// <summary>
    /// Stores the picked level under CurrentLevel, which the level scene's scripts read in their
    /// Start.
    /// </summary>
    public void SetLevel(int clvl)
    {
        PlayerPrefs.SetInt("CurrentLevel", clvl);
    }

    public void btnMenu()
    {
        SceneManager.LoadScene(0);
    }
    #endregion
}
