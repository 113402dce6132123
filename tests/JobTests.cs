using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job of the game, each driving the host in example/: as a program of its own in a new
// folder where a fresh start matters, else in this process.
public class JobTests
{
    // Starts the program in the folder, types the commands and returns the lines it printed.
    internal static string[] Run(string folder, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(string.Join("\n", commands) + "\n");
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }
    }
    internal static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }
    // In this process: from the menu, where the player prefs are set, into the game.
    internal static void Play(params (string key, int value)[] prefs)
    {
        Time.timeScale = 1;
        Host.Start();
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Host.Command("play");
    }
    // What the program prints while the commands run, the screen lines included.
    internal static string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
                printed.WriteLine(Host.Command(command));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
    internal static Transform Find(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.gameObject.name == name);
    }
    // Puts the first n defenders on the score line for one frame, then takes them away.
    internal static void Cross(int n)
    {
        defSrand[] defenders = UnityEngine.Object.FindObjectsOfType<defSrand>().Take(n).ToArray();
        foreach (defSrand d in defenders)
            d.transform.position = Find("scoreLine").position;
        Host.Command("step");
        foreach (defSrand d in defenders)
            d.transform.position = new Vector3(100, 0, 0);
        Host.Command("step");
    }

    [Fact]
    public void MenuSetsTheDefaultsShowsTheBestAndTheLeaderboardOnlyOnTheFirstLoad()
    {
        string folder = NewFolder();
        string[] lines = Run(folder, "settings", "back", "quit");
        Assert.Equal("mainMenu | shown: best \"0\", leaderboard, play, settings, quit | sounding: ", lines[0]);
        Assert.StartsWith("mainMenu | shown: best \"0\", play, settings, quit", lines[2]);
        string[] prefs = File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt"));
        Assert.Equal(new[] { "best\t0", "music\t1", "soundeffect\t1" }, prefs.Where(p => !p.StartsWith("aaa")));
    }

    [Fact]
    public void MenuButtonsOpenTheScenesAndQuitEndsSavingThePrefs()
    {
        string folder = NewFolder();
        string[] lines = Run(folder, "settings", "back", "play", "quit", "pause", "menu", "quit", "step");
        Assert.Equal(new[] { "settingsScene", "mainMenu", "main", "quit is not shown", "main frozen", "mainMenu" }, lines.Skip(1).Select(l => l.Split(" |")[0]));
        Assert.True(File.Exists(Path.Combine(folder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void MenuMusicLastsIntoTheSettingsAndBackAndGivesWayToTheGame()
    {
        string folder = NewFolder();
        Run(folder, "quit");
        string[] lines = Run(folder, "settings", "back", "play", "step", "pause", "menu");
        Assert.All(lines.Take(3), l => Assert.EndsWith("sounding: menuMusic", l));
        Assert.EndsWith("sounding: gameMusic, run", lines[4]);
        Assert.EndsWith("mainMenu | shown: best \"0\", play, settings, quit | sounding: menuMusic", lines[6]);
    }

    [Fact]
    public void SettingsShowTheStoredStateAndToggleMusicAndSoundEffects()
    {
        string folder = NewFolder();
        Run(folder, "quit");
        string[] lines = Run(folder, "settings", "music", "sound", "back", "settings", "music", "back", "quit");
        Assert.StartsWith("settingsScene | shown: music, sound, back | sounding: menuMusic", lines[1]);
        Assert.StartsWith("settingsScene | shown: noMusicSign, music, sound, back | sounding: ", lines[2]);
        Assert.StartsWith("mainMenu", lines[4]);
        Assert.StartsWith("settingsScene | shown: noMusicSign, noSoundSign, music", lines[5]);
        Assert.StartsWith("settingsScene | shown: noSoundSign, music, sound, back | sounding: menuMusic", lines[6]);
        string[] prefs = File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt"));
        Assert.Contains("music\t1", prefs);
        Assert.Contains("soundeffect\t0", prefs);
    }

    [Fact]
    public void SteeringMovesAndTiltsTheRunningRiderAndItsSoundFollowsTheSetting()
    {
        Play(("soundeffect", 0));
        Assert.DoesNotContain("run", Host.Show().Split("sounding:")[1]);
        Transform rider = GameObject.FindGameObjectWithTag("forward").transform;
        Host.Command("right");
        Assert.Contains("rider (1, 1, 0)", Host.Command("step"));
        Assert.Equal(3, rider.eulerAngles.z);
        Host.Command("release");
        Assert.Contains("rider (1, 1.5, 0)", Host.Command("step"));
        Assert.Equal(0, rider.eulerAngles.z);
    }

    [Fact]
    public void CameraSidelinesAndBackgroundFollowTheRider()
    {
        Play();
        foreach (defSrand d in UnityEngine.Object.FindObjectsOfType<defSrand>())
            d.gameObject.SetActive(false);
        Host.Command("right");
        Host.Command("step 2");
        Host.Command("release");
        Assert.Contains("rider (2, 14, 0) | camera (0, 16, -10)", Host.Command("step 24"));
        Assert.Equal(new Vector3(0, 14, 0), Find("sidelines").position);
        Transform bg1 = Find("bg1"), bg2 = Find("bg2");
        Assert.Equal(5.625f, bg1.localScale.x * bg1.GetComponent<SpriteRenderer>().sprite.bounds.size.x, 3);
        Assert.Equal(bg2.position.y + 17.650602f, bg1.position.y, 3);
    }

    [Fact]
    public void RowsScrollDownAndGoToTheSpawnerWithADefenderInEachCellKeepingTheGapInTheRowsDirection()
    {
        Play();
        Transform row1 = GameObject.FindGameObjectWithTag("row1").transform;
        float start = row1.position.y;
        Host.Command("step");
        Assert.Equal(start - 0.5f, row1.position.y, 3);
        foreach ((string row, bool leftToRight) in new[] { ("row1", true), ("row2", false) })
        {
            Transform t = GameObject.FindGameObjectWithTag(row).transform;
            for (float y = float.MaxValue; t.position.y <= y; Host.Command("step"))
                y = t.position.y;
            Assert.Equal(Find("spawner").position, t.position);
            Vector3[] placed = UnityEngine.Object.FindObjectsOfType<defSrand>().Where(d => d.gameObject.name.StartsWith(row + " ")).Select(d => d.transform.position).ToArray();
            float gap = 0;
            for (int k = 0; k < 4; k++)
            {
                int i = leftToRight ? k : 3 - k;
                float low = -2.3125f + 1.15625f * i, high = low + 1.15625f, x = placed[i].x;
                Assert.InRange(x, low + (leftToRight ? gap : 0) - 0.001f, high - (leftToRight ? 0 : gap) + 0.001f);
                Assert.InRange(placed[i].y, t.position.y, t.position.y + 1.875f);
                gap = leftToRight ? high - x : x - low;
                if (gap <= 0.5625f)
                    gap = 0;
            }
        }
    }

    [Fact]
    public void DefendersChaseTheRiderBelowThemAtTheLevelSpeed()
    {
        Play();
        gameplayController.instance.levelController(45);
        Transform rider = GameObject.FindGameObjectWithTag("forward").transform, defender = Find("row5 def1");
        defender.position = rider.position + new Vector3(1, 12, 0);
        Vector3 before = defender.position;
        Host.Command("step");
        Assert.Equal(0.0905f, Vector2.Distance(before, defender.position), 4);
        Assert.True(defender.position.y < before.y);
    }

    [Fact]
    public void FourDefendersPassedMakeAPointAndANewRecordSoundsOnceARunButNeverForOne()
    {
        Play(("best", 0), ("soundeffect", 1));
        AudioSource effects = Find("controller").GetComponent<AudioSource>();
        Cross(3);
        Assert.Contains("score \"0\"", Host.Show());
        Cross(1);
        Assert.Contains("score \"1\"", Host.Show());
        Assert.False(effects.isPlaying);
        Cross(4);
        Assert.Equal((true, "record"), (effects.isPlaying, effects.clip.name));
        effects.Stop();
        Cross(4);
        Assert.Contains("score \"3\"", Host.Show());
        Assert.False(effects.isPlaying);
    }

    [Fact]
    public void TouchingADefenderEndsTheRun()
    {
        Play(("best", 0), ("soundeffect", 1));
        Cross(8);
        Transform rider = GameObject.FindGameObjectWithTag("forward").transform, defender = Find("row5 def1");
        defender.position = rider.position + new Vector3(0.2f, 0.5f, 0);
        Assert.StartsWith("score has been reported by state :True", Printed("step"));
        Assert.StartsWith("main frozen", Host.Show());
        Assert.Contains("gameOver, finalScore \"2\", restart, menu | sounding: ", Host.Show());
        Assert.EndsWith("miss", Host.Show());
        Assert.Equal(2, PlayerPrefs.GetInt("best"));
        Assert.Equal(defender.position, Find("tackle").position);
    }

    [Fact]
    public void CrossingASidelineEndsTheRun()
    {
        Play(("best", 0), ("soundeffect", 1));
        Cross(4);
        Host.Command("right");
        string ended = Host.Command("step 3");
        Assert.StartsWith("main frozen | rider (3, 4, 0)", ended);
        Assert.Contains("gameOver, finalScore \"1\", outText \"out\", restart, menu | sounding: ", ended);
        Assert.EndsWith("out", ended);
        Assert.Equal(1, PlayerPrefs.GetInt("best"));
        Assert.Equal(new Vector3(3, 4, 0), Find("ball").position);
        Assert.Equal(15, Find("ball").eulerAngles.z);
    }

    [Fact]
    public void TheGamePausesResumesRestartsAndGoesBackToTheMenu()
    {
        Play();
        Host.Command("step");
        Transform defender = Find("row5 def1"), row = Find("row1");
        defender.position = Find("rider").position + new Vector3(1, 12, 0);
        Host.Command("step");
        Vector3 chasing = defender.position, scrolling = row.position;
        Assert.Contains("main frozen | rider (0, 1, 0) | camera (0, 3, -10) | shown: score \"0\", pausePanel, pause, resume, menu", Host.Command("pause"));
        Assert.Contains("main frozen | rider (0, 1, 0)", Host.Command("step 5"));
        Assert.Equal((chasing, scrolling), (defender.position, row.position));
        Host.Command("resume");
        Assert.Contains("main | rider (0, 1.5, 0)", Host.Command("step"));
        Host.Command("right");
        Host.Command("step 3");
        Assert.StartsWith("main | rider (0, 0, 0)", Host.Command("restart"));
        Host.Command("pause");
        Assert.StartsWith("mainMenu | ", Host.Command("menu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpritesHigherUpDrawBehind()
    {
        Play();
        Find("row5 def1").position = new Vector3(2, 10, 0);
        Host.Command("step 3");
        Assert.Equal(-150, Find("rider").GetComponent<SpriteRenderer>().sortingOrder);
        Transform defender = Find("row5 def1");
        Assert.Equal(-(int)(defender.position.y * 100), defender.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(defender.GetComponent<SpriteRenderer>().sortingOrder < -150);
    }

    [Fact]
    public void AScoreReportedWhileSignedInShowsOnTheBoardOfGPGdriff()
    {
        string folder = NewFolder();
        Run(folder, "play", "right", "step 3", "menu", "quit");
        string[] lines = Run(folder, "leaderboard");
        Assert.Equal("leaderboards: " + GPGdriff.leaderboard_score + " 0", lines[1]);
    }

    [Fact]
    public void EffectsPlayOnlyWhenOnAndAnAdIsDueAfterThreeEndedRuns()
    {
        Play(("soundeffect", 0));
        gameplayController.instance.setIzero();
        for (int run = 1; run <= 3; run++)
        {
            Host.Command("right");
            Assert.DoesNotContain("out", Host.Command("step 3").Split("sounding:")[1]);
            Assert.Equal(run == 3, gameplayController.instance.timeToAd);
            if (run < 3)
                Host.Command("restart");
        }
        gameplayController.instance.setIzero();
        Assert.False(gameplayController.instance.timeToAd);
    }
}
