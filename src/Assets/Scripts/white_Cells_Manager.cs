/*
 * Holds the stock of white cells the player can spawn, with the maximum set by the saved level.
 * While the stock is below the maximum, a clock image fills at speedClock per second and adds a
 * cell each time it is full. Generators spend cells and reset the clock, and white cells that hit
 * a bacteria add one back.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class white_Cells_Manager : MonoBehaviour
{
    public TextMeshProUGUI txt;
    public int currentWhiteCells;
    public int maxWhiteCells;
    public float speedClock;
    public Image clock;
    private int lvl;
    // Use this for initialization
    void Start()
    {

        if (PlayerPrefs.HasKey("CurrentLevel"))
        {
            lvl = PlayerPrefs.GetInt("CurrentLevel");
        }

        // Levels up to 3 allow 3 cells, levels 4 to 6 allow 4, and level 7 and up allow 5.
        if (lvl <= 1)
        {
            maxWhiteCells = 3;
        }
        if (lvl == 2)
        {
            maxWhiteCells = 3;

        }
        if (lvl == 3)
        {
            maxWhiteCells = 3;

        }
        if (lvl == 4)
        {
            maxWhiteCells = 4;

        }
        if (lvl == 5)
        {
            maxWhiteCells = 4;

        }
        if (lvl == 6)
        {
            maxWhiteCells = 4;
        }
        if (lvl == 7)
        {
            maxWhiteCells = 5;
        }
        if (lvl == 8)
        {
            maxWhiteCells = 5;
        }
        if (lvl >= 9)
        {
            maxWhiteCells = 5;
        }

        currentWhiteCells = maxWhiteCells;

        // Deactivates the first maxWhiteCells + 3 children, so at least that many must exist. For
        // example, level 4 hides children 0 to 6.
        for(int i = 0; i < maxWhiteCells+3; i++)
        {
            int random = Random.Range(0, transform.childCount);
            transform.GetChild(i).gameObject.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {
        txt.text = currentWhiteCells + "/ " + maxWhiteCells;

        if (currentWhiteCells != maxWhiteCells)
        {
            // With speedClock 0.5, one cell comes back every two seconds.
            clock.fillAmount += speedClock * Time.deltaTime;
            if (clock.fillAmount >= 1)
            {

                clock.fillAmount = 0;
                currentWhiteCells++;
            }
        }

        else
        {
            clock.fillAmount = 1;
        }


        // Caps the count after AddWhiteCells, which can raise it past the maximum when the stock
        // is already full.
        if (currentWhiteCells >= maxWhiteCells)
        {
            currentWhiteCells = maxWhiteCells;
        }

    }

    public void AddWhiteCells()
    {
        currentWhiteCells += 1;
    }




}
