// The start: a short host that does the engine's part. It builds the three scenes the way the editor would
// (objects, serialized fields, tags, blank placeholder sprites), runs frames, and turns the lines typed on
// standard input into the player's taps, printing after each one line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static List<(string name, GameObject shownBy, Action tap)> taps = new List<(string, GameObject, Action)>();
    static List<GameObject> ui = new List<GameObject>();
    static GameObject rider, view;

    public static void Main()
    {
        Start();
        Console.WriteLine(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }
    public static void Start()
    {
        SceneManager.scenes["mainMenu"] = MainMenu;
        SceneManager.scenes["settingsScene"] = Settings;
        SceneManager.scenes["main"] = Game;
        SceneManager.LoadScene("mainMenu");
    }
    // "step N" runs N frames; any other word taps the button of that name while it is shown.
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return Show();
        if (words[0] == "step")
        {
            int frames = 1;
            if (words.Length > 1)
                int.TryParse(words[1], out frames);
            for (int i = 0; i < frames; i++)
                Engine.Frame();
            return Show();
        }
        Action tap = taps.FirstOrDefault(t => t.name == words[0] && t.shownBy.activeInHierarchy).tap;
        if (tap == null)
            return words[0] + " is not shown";
        tap();
        return Show();
    }
    public static string Show()
    {
        string screen = SceneManager.GetActiveScene().name + (Time.timeScale == 0 ? " frozen" : "");
        if (rider != null)
            screen += " | rider " + Position(rider) + " | camera " + Position(view);
        screen += " | shown: " + string.Join(", ", ui.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>() == null ? o.name : o.name + " \"" + o.GetComponent<Text>().text + "\""));
        return screen + " | sounding: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name));
    }

    static void MainMenu()
    {
        Clear();
        Text best = Label("best", null, "");
        GameObject leaderboard = Ui("leaderboard", null, true);
        mainmenu menu = Add<mainmenu>(Make("menu"), "leaderboardButton", leaderboard, "bestScore", best);
        GameObject music = Make("music");
        Add<AudioSource>(music);
        Add<musiccontroller>(music, "music", Clip("menuMusic"));
        GoogleplayGS playGames = Add<GoogleplayGS>(Make("playGames"));
        Button("play", null, menu.startgame);
        Button("settings", null, menu.gotosettengs);
        Button("quit", null, menu.quitgame);
        taps.Add(("leaderboard", leaderboard, playGames.showLD));
    }
    static void Settings()
    {
        Clear();
        GameObject noMusic = Ui("noMusicSign", null, true), noSound = Ui("noSoundSign", null, true);
        settingsmenu settings = Add<settingsmenu>(Make("settings"), "notplaysign", noMusic, "noSoundEffectsSign", noSound);
        Button("music", null, settings.music);
        Button("sound", null, settings.soundEffects);
        Button("back", null, settings.backtomain);
    }
    static void Game()
    {
        Clear();
        Text score = Label("score", null, "0");
        GameObject pausePanel = Ui("pausePanel", null, false), gameOver = Ui("gameOver", null, false);
        Text finalScore = Label("finalScore", gameOver, "");
        GameObject outText = Label("outText", null, "out").gameObject;
        outText.SetActive(false);
        GameObject music = Make("gameMusic");
        Add<AudioSource>(music, "clip", Clip("gameMusic"), "playOnAwake", true);
        GameObject controller = Make("controller");
        Add<AudioSource>(controller);
        gameplayController game = Add<gameplayController>(controller, "mainSceneMusic_gb", music, "outsound", Clip("out"),
            "missballsound", Clip("miss"), "extnoiseSound", Clip("record"), "pusePanel", pausePanel);
        GameObject pause = Button("pause", null, game.puseGame);
        Button("resume", pausePanel, game.resumeGame);
        Button("menu", pausePanel, game.gotoMainmenu);
        Button("restart", gameOver, game.startgame);
        Button("menu", gameOver, game.gotoMainmenu);

        // The rider, with what its scripts place at the end of a run.
        rider = Make("rider", "forward");
        PlayerMovement movement = Add<PlayerMovement>(rider);
        Add<AudioSource>(rider, "clip", Clip("run"), "playOnAwake", true);
        Blank(rider, 1, 1);
        Add<renderSortingByYValue>(rider);
        Add<Collider2D>(rider, "size", new Vector2(0.5f, 0.5f));
        GameObject tackle = Make("tackle", "Untagged", null, -100, 0), tackle2 = Make("tackle2", "Untagged", tackle, 0, 0);
        Blank(tackle, 1, 1);
        Blank(tackle2, 1, 1);
        Blank(Make("ball", "loseball", null, -100, 0), 1, 1);
        Add<ballColide>(rider, "lb", tackle, "lb1", tackle2, "score", finalScore, "gameOverPanel", gameOver, "puseButton", pause);
        Add<outControler>(rider, "forward", rider, "score", finalScore, "gameOverPanel", gameOver, "puseButton", pause, "outText", outText);
        bool right = false;
        taps.Add(("right", rider, () => { right = true; movement.moveR(); }));
        taps.Add(("left", rider, () => { right = false; movement.moveL(); }));
        taps.Add(("release", rider, () => { if (right) movement.notmoveR(); else movement.notmoveL(); }));

        // The camera, and what moves with the view: the spawner above it, the collectors below it.
        view = Make("camera", "MainCamera");
        view.transform.localPosition = new Vector3(0, 2, -10);
        Add<Camera>(view);
        Add<camera>(view, "forward", rider);
        Make("spawner", "spawner", view, 0, 8);
        GameObject bgCollector = Make("bgCollector", "Untagged", view, 0, -13.825f);
        Add<Collider2D>(bgCollector, "size", new Vector2(1, 1));
        Add<bgCollector>(bgCollector);
        for (int i = 1; i <= 2; i++)
        {
            GameObject tile = Make("bg" + i, "bg" + i, null, 0, (i - 1) * 17.650602f);
            Blank(tile, 1, 17.650602f);
            Add<background>(tile);
            Add<Collider2D>(tile, "size", new Vector2(1, 0.1f));
        }

        // Five rows of four defenders; a row that reaches the collector goes to the spawner with its defenders.
        GameObject[][] forms = new GameObject[5][];
        for (int r = 1; r <= 5; r++)
        {
            GameObject row = Make("row" + r, "row" + r, null, 0, -22 + 6.4f * r);
            Add<rowh>(row);
            Add<Collider2D>(row, "size", new Vector2(1, 0.1f));
            forms[r - 1] = new GameObject[4];
            for (int d = 0; d < 4; d++)
            {
                GameObject defender = forms[r - 1][d] = Make("row" + r + " def" + (d + 1), "def", null, 100, 0);
                Add<defSrand>(defender, "forward", rider);
                Add<Animator>(defender);
                Blank(defender, 1, 1);
                Add<renderSortingByYValue>(defender);
                Add<Collider2D>(defender, "size", new Vector2(0.5f, 0.5f));
            }
        }
        GameObject collector = Make("collector", "Untagged", view, 0, -24);
        Add<Collider2D>(collector, "size", new Vector2(1, 2));
        Add<collector>(collector, "form11", forms[0], "form12", forms[1], "form13", forms[2], "form14", forms[3], "form15", forms[4]);

        // The sidelines follow the rider's y; the score line under the rider spans the field.
        GameObject sidelines = Make("sidelines");
        Add<outYposition>(sidelines, "forward", rider);
        foreach (float x in new[] { -2.8125f, 2.8125f })
            Add<Collider2D>(Make("sideline", "out", sidelines, x, 0), "size", new Vector2(0.2f, 10));
        GameObject line = Make("scoreLine", "Untagged", sidelines, 0, -1);
        Add<Collider2D>(line, "size", new Vector2(5.625f, 0.2f));
        Add<scoreCounter>(line, "score", score);
    }

    static void Clear()
    {
        taps.Clear();
        ui.Clear();
        rider = view = null;
    }
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        if (parent != null)
            o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }
    // Adds a component and sets its fields by name, private [SerializeField] ones included, as the scene would.
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        T c = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }
    static void Blank(GameObject o, float width, float height)
    {
        Add<SpriteRenderer>(o, "sprite", new Sprite { name = "blank", bounds = new Bounds { size = new Vector3(width, height, 0) } });
    }
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
    static GameObject Ui(string name, GameObject parent, bool shown)
    {
        GameObject o = Make(name, "Untagged", parent);
        o.SetActive(shown);
        ui.Add(o);
        return o;
    }
    static Text Label(string name, GameObject parent, string text)
    {
        return Add<Text>(Ui(name, parent, true), "text", text);
    }
    static GameObject Button(string name, GameObject parent, Action tap)
    {
        GameObject button = Ui(name, parent, true);
        taps.Add((name, button, tap));
        return button;
    }
    static string Position(GameObject o)
    {
        Vector3 p = o.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
    }
}
