/*
 * Builds each of the five scenes in code when Engine.Step calls Build with a build index: 0 the
 * menu, 1 the level map, 2 a level, 3 the ending and 4 the tutorial. Each builder creates named
 * game objects through Go and Button, adds the game's behaviours and fills their fields. The names
 * used here are the ones that Player commands and the tests look up. The bacterium and white-cell
 * templates are left inactive, so only their clones, which Instantiate activates, take part in
 * frames. Path points and white-cell spots are placed by Along in eight directions 45 degrees
 * apart.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The five scenes of the game, set up in code by build index, as the Unity editor had them.
public static class Scenes
{
    /// <summary>
    /// An index outside 0 to 4 throws IndexOutOfRangeException from the array.
    /// </summary>
    public static void Build(int index) => new Action[] { Menu, LevelMap, Level, Ending, Tutorial }[index]();

    static void Menu()
    {
        var music = Go("Music").AddComponent<AudioSource>();
        music.gameObject.AddComponent<DontDestroy>();
        music.Play();
        var menu = Go("Menu");
        var launch = menu.AddComponent<LaunchLevel>();
        launch.lvl = 1;
        var credit = menu.AddComponent<Menu_Credit>();
        credit.bgm = music;
        Button("Play", null, launch.changeLevel);
        Button("Tutorial", null, credit.Btn_Tuto);
        Button("Credits", null, credit.Btn_Credit);
        Button("Erase", null, launch.Erase_Data);
        Button("Quit", null, launch.OnApplicationQuit);
        credit.panelCredit = Go("CreditsPanel");
        Go("Text", credit.panelCredit).AddComponent<Text>().text = "Credits";
        Button("Close", credit.panelCredit, credit.Btn_Close);
    }

    static void LevelMap()
    {
        var lines = Go("LR");
        // Nine lines sit between the ten level buttons, and the tests read their colours by child
        // index.
        for (int i = 1; i <= 9; i++) Go("Line " + i, lines).AddComponent<LineRenderer>();
        var levels = Go("Levels");
        var manager = levels.AddComponent<Menu_Level_Manager>();
        var launch = levels.AddComponent<LaunchLevel>();
        launch.lvl = 2;
        for (int n = 1; n <= 10; n++)
        {
            // Copying n gives each click handler its own level; the for variable is shared, so a
            // lambda capturing it would see 11 after the loop.
            int level = n;
            var button = Button("Level " + n, levels, () => { manager.SetLevel(level); launch.changeLevel(); });
            button.AddComponent<Image>();
            Go("Text", button).AddComponent<Text>().text = n.ToString();
        }
        Button("Back", levels, manager.btnMenu);
    }

    static void Level()
    {
        var pause = Go("Pause").AddComponent<Pause>();
        pause.panelPause = Go("PausePanel");
        Button("Continue", pause.panelPause, pause.BtnContinue);
        Button("Menu", pause.panelPause, pause.BtnMenu);

        var cell = Go("Cell").AddComponent<Cell_Behaviour>();
        cell.gameObject.AddComponent<SphereCollider>().radius = 1.5f;
        cell.happy = Art("happy");
        cell.cry = Art("cry");
        Go("Body", cell.gameObject).AddComponent<MeshRenderer>().material.mainTexture = cell.happy;
        cell.cells = Go("Cells", cell.gameObject).transform;
        cell.perfectSize = new Vector3(4, 4, 4);
        cell.touch = Go("Touch", cell.gameObject).AddComponent<AudioSource>();
        cell.perdu = Go("Perdu", cell.gameObject).AddComponent<AudioSource>();
        cell.txt = Go("Life").AddComponent<TextMeshProUGUI>();
        cell.panelLose = Go("LosePanel");
        Button("Retry", cell.panelLose, cell.Lose);

        var paths = Go("PATH");
        for (int k = 0; k < 8; k++)
        {
            var path = Go("Path " + (k + 1), paths);
            path.AddComponent<Debug_Path>().color = new Color(k / 7f, 1 - k / 7f, 1, 0);
            // Points go from far to near, so child 0 is 12 units out and child 2 sits at the
            // origin, where the cell is. For Path 2 (k = 1) the points are (8.49, 8.49), (4.24,
            // 4.24) and (0, 0).
            foreach (var distance in new[] { 12, 6, 0 }) Go("Point " + distance, path, Along(k, distance));
        }

        var bacteria = Go("Bacteria");
        bacteria.tag = "bacterie";
        bacteria.AddComponent<Bacterie_Behaviour>().speed = 2;
        bacteria.AddComponent<SphereCollider>().radius = 0.5f;
        var animations = bacteria.AddComponent<Animations>();
        animations.textures = new[] { Art("bacteria 1"), Art("bacteria 2") };
        animations.delay = 0.25f;
        Go("Body", bacteria).AddComponent<MeshRenderer>();
        // The template stays inactive, so Engine.Step never runs its behaviours and tag searches
        // skip it; each clone made by Instantiate is active.
        bacteria.SetActive(false);
        Go("Generateur_Bacterie").AddComponent<Generate_Bacteria>().bacteria = bacteria.transform;

        var whiteCell = Go("WhiteCell");
        whiteCell.AddComponent<White_Cells_Behaviour>();
        whiteCell.AddComponent<SphereCollider>().radius = 0.7f;
        whiteCell.SetActive(false);
        var spots = Go("3d_Creation_Point");
        var manager = spots.AddComponent<white_Cells_Manager>();
        manager.txt = Go("WhiteCells").AddComponent<TextMeshProUGUI>();
        manager.clock = Go("Clock").AddComponent<Image>();
        manager.speedClock = 0.2f;
        // Spots 1 to 8 lie 4 units out and Spots 9 to 16 lie 8 units out, on paths 0 to 7 in turn;
        // Spot 9 is (8, 0, 0) and Spot 16 is on path 7.
        for (int k = 1; k <= 16; k++)
            Go("Spot " + k, spots, Along((k - 1) % 8, k <= 8 ? 4 : 8)).AddComponent<White_Cells_Generator>().whiteCell = whiteCell.transform;

        Go("POP").AddComponent<AudioSource>();
        var timer = Go("Timer").AddComponent<LevelTimer>();
        timer.txtTime = Go("Time").AddComponent<TextMeshProUGUI>();
        timer.minute = 1;
        timer.panelWin = Go("WinPanel");
        Go("Message", timer.panelWin).AddComponent<TextMeshProUGUI>();
        Button("Next", timer.panelWin, timer.Win);
        timer.gagner = Go("Gagner").AddComponent<AudioSource>();

        var background = Go("Background");
        var scroll = background.AddComponent<Scroll_Uv>();
        scroll.mat = background.AddComponent<MeshRenderer>().material;
        scroll.mat.mainTexture = Art("background");
        scroll.speed = new Vector2(0.05f, 0);
        var orbit = Go("Orbit", null, new Vector3(0, 3, 0)).AddComponent<Rotate_Around>();
        orbit.target = cell.transform;
        orbit.speed = 30;
    }

    static void Ending()
    {
        var ending = Go("Ending").AddComponent<Ending>();
        ending.skin = Go("Skin");
        ending.skin.AddComponent<MeshRenderer>();
        ending.blood = Go("Blood");
        ending.finalImage = Go("FinalImage");
        ending.textures = Enumerable.Range(1, 6).Select(i => Art("skin " + i)).ToArray();
        ending.startPos = new Vector3(0, -6, 0);
        ending.panelEnd = Go("EndPanel");
        Button("Menu", ending.panelEnd, ending.BtnMenu);
    }

    static void Tutorial()
    {
        var tuto = Go("Tuto").AddComponent<Tuto>();
        tuto.txt = Go("Caption").AddComponent<Text>();
        tuto.sprites = Enumerable.Range(1, 10).Select(i => new Sprite { name = "page " + i }).ToArray();
        tuto.img = Go("Picture").AddComponent<Image>();
        // In the stub, adding a RectTransform replaces the button's Transform, so this object's
        // transform is the RectTransform kept in btnMenu.
        tuto.btnMenu = Button("Menu", null, tuto.Btn_Menu).AddComponent<RectTransform>();
        tuto.droite = Button("Next", null, tuto.Btn_Next);
        tuto.gauche = Button("Previous", null, tuto.Btn_Previous);
    }

    static GameObject Go(string name, GameObject parent = null, Vector3 position = default)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        // Position is in world space, not relative to the parent, so points and spots get absolute
        // coordinates.
        o.transform.position = position;
        return o;
    }

    static GameObject Button(string name, GameObject parent, Action run)
    {
        var o = Go(name, parent);
        o.AddComponent<Button>().onClick = run;
        return o;
    }

    /// <summary>
    /// Textures are only named objects; the scenes and tests tell them apart by name.
    /// </summary>
    static Texture Art(string name) => new Texture { name = name };

    /// <summary>
    /// Gives a unit vector at path × 45 degrees in the x-y plane, scaled by distance: Along(1, 6)
    /// is (4.24, 4.24, 0) and Along(2, 4) is (0, 4, 0).
    /// </summary>
    static Vector3 Along(int path, float distance) => new Vector3(MathF.Cos(path * MathF.PI / 4), MathF.Sin(path * MathF.PI / 4), 0) * distance;
}
