/*
 * Plays the game through Player.Run, using the same text commands a player types, and checks
 * scenes, texts, saved preferences and engine state with xUnit. Level and Load jump straight to a
 * scene. Text, Get and Find read objects by name through GameObject.Find, which sees only objects
 * active in the hierarchy, so Assert.Null on a panel means it is hidden or gone. Waits are counted
 * in 0.02 s frames, and the timings below add the load's own frame to each wait.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, and the rules it rests on, played through the player's own scenes.
public class GameTests
{
    /// <summary>
    /// Erasing preferences and restarting the player puts every test on the menu with no saved
    /// progress; this engine state is static and shared, which is why the assembly turns off
    /// parallel test runs.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Player.Start();
    }

    static void Do(params string[] lines)
    {
        foreach (var line in lines) Player.Run(line);
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    static string Text(string name) => Get<TextMeshProUGUI>(name).text;

    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // One Step does the load: it builds the scene and runs its first frame, so Awake, Start
        // and one Update have happened before the test looks.
        Engine.Step();
    }

    static void Level(int level)
    {
        // Does what pressing a level button does, which stores the level in CurrentLevel and loads
        // scene 2.
        PlayerPrefs.SetInt("CurrentLevel", level);
        Load(2);
    }

    [Fact]
    public void ReturnOrPlayOpensTheLevelMap()
    {
        Do("key Return");
        Assert.Equal(1, Engine.scene);
        Player.Start();
        Do("press Play");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void EraseRemovesTheSavedProgress()
    {
        PlayerPrefs.SetInt("LvlWins", 4);
        Do("press Erase", "press Play");
        Assert.False(PlayerPrefs.HasKey("LvlWins"));
        Assert.True(Get<Button>("Level 1").enabled);
        Assert.False(Get<Button>("Level 2").enabled);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Do("press Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CreditsShowAndClose()
    {
        Assert.Null(Find("CreditsPanel"));
        Do("press Credits");
        Assert.NotNull(Find("CreditsPanel"));
        Do("press Close");
        Assert.Null(Find("CreditsPanel"));
    }

    [Fact]
    public void TutorialWalksTenPagesBetweenItsEnds()
    {
        Do("press Tutorial", "press Previous");
        Assert.Equal(4, Engine.scene);
        Assert.Equal("Vos cellules sont endommagées", Get<Text>("Caption").text);
        Assert.Equal("page 1", Get<Image>("Picture").sprite.name);
        for (int i = 0; i < 9; i++) Do("press Next");
        Assert.Equal("A vous de jouer !", Get<Text>("Caption").text);
        Assert.Equal("page 10", Get<Image>("Picture").sprite.name);
        Assert.Null(Find("Next"));
        Assert.Null(Find("Previous"));
        Assert.Equal(128, ((RectTransform)Find("Menu").transform).anchoredPosition.y);
        Do("press Menu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void MusicSurvivesSceneLoadsAndStaysAlone()
    {
        var music = Get<AudioSource>("Music");
        Do("press Play");
        Assert.Same(music, Get<AudioSource>("Music"));
        Do("press Back");
        // Going back to the menu builds a second Music object, and the test expects only the kept
        // one to remain.
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType<AudioSource>()));
    }

    [Fact]
    public void LevelMapOpensLevelsUpToTheLastWon()
    {
        PlayerPrefs.SetInt("LvlWins", 3);
        // Level 4 lies past the three won levels, so its button is disabled and the map stays
        // open.
        Do("press Play", "press Level 4");
        Assert.Equal(1, Engine.scene);
        Assert.Equal(Color.green, Get<Image>("Level 3").color);
        Assert.Equal(Color.black, Get<Image>("Level 4").color);
        var lines = Find("LR").transform;
        Assert.Equal(Color.green, lines.GetChild(1).GetComponent<LineRenderer>().material.color);
        Assert.Equal(Color.black, lines.GetChild(2).GetComponent<LineRenderer>().material.color);
        Do("press Back");
        Assert.Equal(0, Engine.scene);
        Do("press Play", "press Level 3");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(2, Engine.scene);
    }

    [Theory]
    [InlineData(1, 3, 3, 3f)]
    [InlineData(4, 4, 4, 2f)]
    [InlineData(7, 6, 5, 1.5f)]
    public void LevelSetsTheDifficulty(int level, int life, int whiteCells, float delay)
    {
        // Level 1 gives 3 lives, 3 white cells and a bacterium every 3 s, while level 7 gives 6, 5
        // and 1.5 s; active spots number 16 - whiteCells - 3, so 10 on level 1.
        Level(level);
        Assert.Equal($"Vie : {life}/{life}", Text("Life"));
        Assert.Equal($"{whiteCells}/ {whiteCells}", Text("WhiteCells"));
        Assert.Equal(delay, Get<Generate_Bacteria>("Generateur_Bacterie").delay);
        var spots = Find("3d_Creation_Point").transform;
        Assert.Equal(16 - whiteCells - 3, Enumerable.Range(0, 16).Count(i => spots.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void BacteriaComeOneEveryDelayAlongAPath()
    {
        Level(1);
        // The load's frame plus 155 gives 156 frames, or 3.12 s, just past level 1's 3 s delay.
        Do("wait 3.1");
        var bacterium = Assert.Single(GameObject.FindGameObjectsWithTag("bacterie"));
        var path = bacterium.GetComponent<Bacterie_Behaviour>().path;
        Assert.Equal("PATH", path.parent.gameObject.name);
        Do("wait 1");
        var toCell = (bacterium.transform.position - path.GetChild(2).position).magnitude;
        // Spawned near 3 s, 12 units out and moving 2 units a second, the bacterium has covered a
        // little over 2 units by 4.12 s, so it is just under 10 units from the cell.
        Assert.InRange(toCell, 9.5f, 10f);
        Assert.Equal(12, toCell + (bacterium.transform.position - path.GetChild(0).position).magnitude, 3);
        Do("wait 2");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("bacterie").Length);
    }

    [Fact]
    public void BacteriaHitTheCellUntilItIsLost()
    {
        Level(1);
        var face = Find("Cell").transform.GetChild(0).GetComponent<MeshRenderer>().material;
        var cells = Find("Cells").transform;
        // The first bacterium meets the cell when their centres are 1.5 + 0.5 = 2 apart, after 10
        // units, or 5 s, at about 8 s, between this wait ending at 7.92 s and the next at 8.52 s.
        Do("wait 7.9");
        var size = cells.localScale.x;
        Do("wait 0.6");
        Assert.Equal("Vie : 2/3", Text("Life"));
        Assert.Equal("cry", face.mainTexture.name);
        Assert.True(cells.localScale.x < size);
        Do("wait 1");
        Assert.Equal("happy", face.mainTexture.name);
        // Bacteria spawned near 6 s and 9 s hit at about 11 s and 14 s, before these waits end at
        // 15.52 s, so life goes from 2 to 0.
        Do("wait 5", "wait 1");
        Assert.Equal("Vie : 0/3", Text("Life"));
        Assert.NotNull(Find("LosePanel"));
        Assert.Equal(1, Get<AudioSource>("Perdu").plays);
        Assert.Equal(0, Time.timeScale);
        Do("press Retry");
        Assert.Equal("Vie : 3/3", Text("Life"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WhiteCellsAreMadeOnSpotsAndStopBacteria()
    {
        Level(1);
        var manager = Get<white_Cells_Manager>("3d_Creation_Point");
        // Level 1 stocks 3 white cells; clicks on Spots 1, 7 and 8 spend them, and the repeat
        // clicks on 7 and 8 make none.
        Do("click Spot 1", "click Spot 7", "click Spot 8", "click Spot 7", "click Spot 8");
        Assert.Equal(0, manager.currentWhiteCells);
        Assert.Equal(3, Object.FindObjectsOfType<White_Cells_Behaviour>().Length);
        Assert.True(manager.clock.fillAmount < 0.1f);
        Do("wait 5.1");
        Assert.Equal(1, manager.currentWhiteCells);
        // Spot 9 + p is 8 units out on the path p the bacterium took; by about 5.2 s it has come
        // some 4.4 of its 12 units, so it is near 7.6 units out, close to that spot.
        Do($"click Spot {9 + Get<Generate_Bacteria>("Generateur_Bacterie").pathChosen}", "wait 0.1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("bacterie"));
        Assert.Equal(3, Object.FindObjectsOfType<White_Cells_Behaviour>().Length);
        Assert.Equal(1, manager.currentWhiteCells);
        Assert.Equal(1, Get<AudioSource>("POP").plays);
    }

    [Fact]
    public void TimerRunsOutToTheWin()
    {
        Level(1);
        Do("wait 1");
        Assert.Equal("0 : 58.0", Text("Time"));
        Get<LevelTimer>("Timer").seconde = 2.5f;
        Do("wait 2.2");
        Assert.Single(GameObject.FindGameObjectsWithTag("bacterie"));
        Do("wait 1");
        Assert.Equal("Bravo, tu as saisi le truc !", Text("Message"));
        Assert.Equal("0 : 0.0", Text("Time"));
        Assert.Null(Find("Generateur_Bacterie"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("bacterie"));
        Assert.Equal(0, Time.timeScale);
        Do("press Next");
        Assert.Equal(2, PlayerPrefs.GetInt("LvlWins"));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void TimerRollsTheMinuteOver()
    {
        Level(1);
        // With 2 minutes and 0.01 s left, one 0.02 s frame passes zero and borrows a minute,
        // showing 1 : 59.0.
        Get<LevelTimer>("Timer").minute = 2;
        Get<LevelTimer>("Timer").seconde = 0.01f;
        Do("wait 0.02");
        Assert.Equal("1 : 59.0", Text("Time"));
    }

    [Theory]
    [InlineData(2, "Genial !", 1)]
    [InlineData(10, "Grace a toi, la cellule a pu se reconstituer", 3)]
    public void WinNeverLowersProgressAndTheLastLevelEnds(int level, string message, int scene)
    {
        // Five wins are saved, so winning level 2 must leave the count at 5; winning level 10 goes
        // to the ending, scene 3, instead of the map.
        PlayerPrefs.SetInt("LvlWins", 5);
        Level(level);
        Get<LevelTimer>("Timer").seconde = 0.01f;
        Do("wait 0.1");
        Assert.Equal(message, Text("Message"));
        Do("press Next");
        Assert.Equal(scene, Engine.scene);
        Assert.Equal(5, PlayerPrefs.GetInt("LvlWins"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Level(1);
        Do("key Escape");
        Assert.NotNull(Find("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Do("key Escape", "wait 0.02");
        Assert.Null(Find("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Do("key Escape", "press Continue");
        Assert.Null(Find("PausePanel"));
        Do("key Escape", "press Menu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void EndingRevealsTheFinalImage()
    {
        Load(3);
        var skin = Get<MeshRenderer>("Skin").material;
        Do("wait 1");
        Assert.InRange(skin.color.a, 0.25f, 0.35f);
        Assert.Equal("skin 1", skin.mainTexture.name);
        Do("wait 3");
        Assert.NotEqual("skin 1", skin.mainTexture.name);
        Do("wait 5");
        Assert.Null(Find("Skin"));
        Assert.Null(Find("Blood"));
        Assert.True(Find("FinalImage").transform.position == new Vector3(0, 0, 0));
        Assert.NotNull(Find("EndPanel"));
        Do("press Menu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void DecorAnimates()
    {
        Level(1);
        Do("wait 3.1");
        var body = GameObject.FindGameObjectsWithTag("bacterie")[0].transform.GetChild(0).GetComponent<MeshRenderer>().material;
        var texture = body.mainTexture;
        Do("wait 0.26");
        Assert.NotSame(texture, body.mainTexture);
        var orbit = Find("Orbit").transform.position;
        Assert.Equal(3, orbit.magnitude, 3);
        // Orbit starts 3 units above the cell at 90 degrees and turns about 30 degrees a second
        // for 169 frames (3.38 s), reaching about 191 degrees; Atan2 gives about -169 there, hence
        // the added 360.
        Assert.InRange(System.Math.Atan2(orbit.y, orbit.x) * 180 / System.Math.PI + 360, 190, 193);
        // The offset grows by 0.05 a second, so 3.38 s gives about 0.17.
        Assert.Equal(0.17, Get<MeshRenderer>("Background").material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void PathsDrawTheirGizmoLines()
    {
        Level(1);
        var output = new StringWriter();
        System.Console.SetOut(output);
        Do("show Path 2");
        // Path 2 is k = 1 in Scenes, so its points 6 and 12 units out at 45 degrees are (4.24,
        // 4.24) and (8.49, 8.49), and its colour channels are 1/7, 6/7 and 1.
        Assert.Contains("line (4.24, 4.24, 0.00) - (8.49, 8.49, 0.00) RGBA(0.14, 0.86, 1.00, 1.00)", output.ToString());
        Assert.Contains("line (0.00, 0.00, 0.00) - (4.24, 4.24, 0.00)", output.ToString());
    }
}
