/*
 * Toggles pause with the Cancel input. id counts presses, and 1 means paused, with the panel shown
 * and time frozen. Continue or a second press sets it back to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    #region variables
    public bool pause;
    public int id;
    public GameObject panelPause;
    #endregion
    // Use this for initialization
    void Start()
    {

        panelPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetButtonDown("Cancel"))
        {
            id++;
        }

        if (id == 0)
        {
            pause = false;
        }

        if (id == 1)
        {
            pause = true;
        }

        // A second press makes id 2, which is reset here. pause stays true for this frame and
        // clears on the next.
        if (id > 1)
        {
            id = 0;
        }



        if (pause)
        {
            panelPause.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            panelPause.SetActive(false);
            Time.timeScale = 1;


        }
    }

    #region buttons
    public void BtnContinue()
    {
        id = 0;
    }

    public void BtnMenu()
    {
        SceneManager.LoadScene(0);
    }


    #endregion
}
