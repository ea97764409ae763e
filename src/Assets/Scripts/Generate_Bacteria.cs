/*
 * Spawns a bacteria on a random route every delay seconds, with delay shrinking as the saved level
 * rises. The new instance gets its route through SendMessage.
 */
using UnityEngine;

public class Generate_Bacteria : MonoBehaviour
{
    public Transform bacteria;
    public float delay;
    public float tps;
    public int pathChosen;
    public Transform[] Path;
    public int lvl;
    // Use this for initialization
    void Start()
    {
        // Each child of the PATH object is one route, and its first child is the spawn point.
        Path = new Transform[GameObject.Find("PATH").transform.childCount];
        for(int i=0; i < Path.Length;i++)
        {
            Path[i] = GameObject.Find("PATH").transform.GetChild(i);
        }

        if (PlayerPrefs.HasKey("CurrentLevel"))
        {
            lvl = PlayerPrefs.GetInt("CurrentLevel");
        }

        // Level 1 or below waits 3 seconds and level 6 and up waits 1.5. With no saved level, lvl
        // keeps its Inspector value.
        if(lvl <= 1)
        {
            delay = 3;
        }
        if (lvl == 2)
        {
            delay = 2.5f;
        }
        if (lvl == 3)
        {
            delay = 2.3f;
        }
        if (lvl == 4)
        {
            delay = 2;
        }
        if (lvl == 5)
        {
            delay = 1.7f;
        }
        if (lvl >= 6)
        {
            delay = 1.5f;
        }


    }

    // Update is called once per frame
    void Update()
    {
        tps += 1 * Time.deltaTime;

        if (tps >= delay)
        {
            tps = 0;
            // Integer Random.Range excludes 8, so only routes 0 to 7 are picked and PATH needs at
            // least eight children.
            pathChosen = Random.Range(0,8);
            Instantiate(bacteria, Path[pathChosen].GetChild(0).position, Path[pathChosen].GetChild(0).rotation).SendMessage("GetPath",Path[pathChosen]);


        }
    }

}
