/*
 * Handles the main menu buttons: opening and closing the credits panel, which starts hidden, and
 * loading scene 4 for the tutorial. bgm and audios are not read here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Credit : MonoBehaviour
{

    public GameObject panelCredit;
    public AudioSource bgm;
    public GameObject[] audios;

    // Use this for initialization
    void Start()
    {
        panelCredit.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {




    }

    #region buttons
    public void Btn_Credit()
    {
        panelCredit.SetActive(true);
    }

    public void Btn_Close()
    {
        panelCredit.SetActive(false);
    }
    public void Btn_Tuto()
    {
        SceneManager.LoadScene(4);
    }
    #endregion
}
