/*
 * Counts down from minute:seconde. At zero it shows the win panel with a message picked by the
 * saved level, plays the win sound once, removes the spawner and every bacterie-tagged object, and
 * freezes time. Win advances lvl, records the furthest unlocked level and returns to scene 1, or
 * goes to scene 3 after level 10.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelTimer : MonoBehaviour
{
    #region variables
    public float seconde;
    public float minute;
    public TextMeshProUGUI txtTime;
    public int lvl;
    public GameObject panelWin;
    public AudioSource gagner;
    private int idPlay;
    private TextMeshProUGUI txtWin;
    #endregion
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.HasKey("CurrentLevel"))
        {
            lvl = PlayerPrefs.GetInt("CurrentLevel");
        }

        txtWin = panelWin.transform.GetChild(0).GetComponent<TextMeshProUGUI>();

        panelWin.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // This block runs every frame once time is up. Snapping both values to zero keeps the
        // display at 0 : 0.0.
        if (minute <= 0 && seconde <= 0)
        {
			seconde = 0;
			minute = 0;
            panelWin.SetActive(true);

            switch (lvl)
            {

                case 1:
                    {
                        txtWin.text = "Bravo, tu as saisi le truc !";
                    }
                    break;
                case 2:
                    {
                        txtWin.text = "Genial !";
                    }
                    break;
                case 3:
                    {
                        txtWin.text = "Tu es trop fort !";
                    }
                    break;
                case 4:
                    {
                        txtWin.text = "Tu geres comme un pro !";
                    }
                    break;
                case 5:
                    {
                        txtWin.text = "Tu es inarretable !";
                    }
                    break;
                case 6:
                    {
                        txtWin.text = "Felicitations !";
                    }
                    break;
                case 7:
                    {
                        txtWin.text = "Les bacteries n'ont qu'a bien se tenir";
                    }
                    break;
                case 8:
                    {
                        txtWin.text = "Tu fais apparaitre les globules blancs à la vitesse de la lumiere !";
                    }
                    break;
                case 9:
                    {
                        txtWin.text = "Encore une etape et tu decouvriras la fin du jeu !";
                    }
                    break;
                case 10:
                    {
                        txtWin.text = "Grace a toi, la cellule a pu se reconstituer";
                    }
                    break;
            }

            // idPlay limits the sound and cleanup to the first frame of the win.
            if (idPlay == 0)
            {
                gagner.Play();
                GameObject spawner = GameObject.Find("Generateur_Bacterie");
                GameObject[] bacteries = GameObject.FindGameObjectsWithTag("bacterie");
                Destroy(spawner);
                for (int i = 0; i < bacteries.Length; i++)
                {
                    Destroy(bacteries[i]);
                }
                idPlay++;

            }


            Time.timeScale = 0;

        }

        // In the last minute seconde runs down alone. The zero check above catches it on the next
        // frame, even if it goes slightly negative.
        if (minute == 0 && seconde != 0)
        {
            seconde -= 1 * Time.deltaTime;
        }

        // While minutes remain, seconde resets to 59 and minute drops by one each time seconde
        // hits zero. For example, 1:00 becomes 0:59.0 on the next frame.
        if (minute != 0)
        {

            seconde -= 1 * Time.deltaTime;

            if (seconde <= 0)
            {
                seconde = 59;
                minute -= 1;
            }
        }


        // Seconds show one decimal place, for example "0 : 12.3".
        txtTime.text = Mathf.Ceil(minute) + " : " + seconde.ToString("0.0");



    }
    #region buttons
    public void Win()
    {
        txtWin.gameObject.SetActive(false);
        lvl++;
        // Finishing level 10 makes lvl 11, which goes to scene 3 instead of the level menu.
        if (lvl < 11)
        {
            // LvlWins is only ever raised, so replaying an earlier level never locks later ones.
            // GetInt returns 0 when the key is missing.
            if (PlayerPrefs.GetInt("LvlWins") < lvl)
            {
                PlayerPrefs.SetInt("LvlWins", lvl);
            }

            SceneManager.LoadScene(1);
        }
        else
        {
            SceneManager.LoadScene(3);
        }
    }
    #endregion
}
