/*
 * Loads the scene at build index lvl from its button or the Return key. It also offers buttons
 * that clear all saved progress and quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LaunchLevel : MonoBehaviour
{

    public int lvl;



    void Awake()
    {
        // Awake resets timeScale, which the pause, win and lose screens leave at zero.
        Time.timeScale = 1;

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            changeLevel();
        }

    }
    
    #region buttons

    public void changeLevel()
    {
        SceneManager.LoadScene(lvl);
    }

    public void Erase_Data()
    {
        PlayerPrefs.DeleteAll();
    }
    public void OnApplicationQuit()
    {
        Application.Quit();
    }
    #endregion
}
