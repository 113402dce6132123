/*
 * Tests for the game rules that the jobs depend on: speed per score range, defender chasing,
 * keeping the best score and one-time defaults with their toggles. Each test sets up a scene
 * through the statically imported JobTests helpers and the host, drives it with commands, then
 * checks what the host shows or prints and the values stored in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

// The rules of src/ that the jobs rest on, through the scenes that the host builds.
public class RuleTests
{
    [Fact]
    public void EachScoreRangeGivesItsSpeedAndTheScoreCounterAsksOnlyAtTheListedScores()
    {
        Play();
        // Speeds pair with scores by index, so each range edge is checked on both sides: score 14
        // must give 0.075 and 15 must give 0.0805.
        float[] speeds = { 0.075f, 0.0805f, 0.0805f, 0.085f, 0.085f, 0.0905f, 0.0905f, 0.095f, 0.095f, 0.105f, 0.105f, 0.115f, 0.115f };
        int[] scores = { 14, 15, 24, 25, 44, 45, 84, 85, 124, 125, 254, 255, 1000 };
        for (int i = 0; i < scores.Length; i++)
        {
            gameplayController.instance.levelController(scores[i]);
            Assert.Equal(speeds[i], PlayerPrefs.GetFloat("defspeed"));
        }
        Play();
        for (int i = 0; i < 3; i++)
            Cross(20);
        // After three crossings the speed is still 0.0805, so the counter set the speed at a
        // listed score and did not change it again.
        Assert.Equal(0.0805f, PlayerPrefs.GetFloat("defspeed"));
        Cross(3);
        // Overwriting the speed checks that the next crossings, which end at a shown score of 20,
        // leave it alone.
        PlayerPrefs.SetFloat("defspeed", 0.075f);
        Cross(20);
        Assert.Contains("score \"20\"", Host.Show());
        Assert.Equal(0.075f, PlayerPrefs.GetFloat("defspeed"));
    }

    [Fact]
    public void ADefenderChasesOnlyARiderInRangeBelowItAndKeepsItsTarget()
    {
        Play();
        Transform rider = Find("rider"), defender = Find("row5 def1");
        // The defender must stay still when it is below the rider, 15 units to the side, or 20
        // units above.
        foreach (Vector3 offset in new[] { new Vector3(1, -1, 0), new Vector3(15, 5, 0), new Vector3(1, 20, 0) })
        {
            defender.position = rider.position + offset;
            Vector3 before = defender.position;
            Host.Command("step");
            Assert.Equal(before, defender.position);
        }
        defender.position = rider.position + new Vector3(1, 12, 0);
        Host.Command("step");
        Vector3 first = defender.position;
        // Equal steps after the rider moves show the defender keeps its first heading rather than
        // aiming again, to 4 decimal places.
        rider.position += new Vector3(-2, 0, 0);
        Host.Command("step");
        Vector3 second = defender.position;
        Host.Command("step");
        Assert.Equal(second.x - first.x, defender.position.x - second.x, 4);
        Assert.Equal(second.y - first.y, defender.position.y - second.y, 4);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestAndNothingIsReportedWhileSignedOut()
    {
        Play(("best", 5));
        // A null Social.Active stands for a signed-out player.
        Social.Active = null;
        string printed = Printed("right", "step 3");
        Assert.Contains("finalScore \"0\"", printed);
        Assert.DoesNotContain("reported", printed);
        Assert.Equal(5, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void DefaultsAreSetOnlyOnceAndTogglesFlipOnlyZeroAndOne()
    {
        Host.Start();
        PlayerPrefs.SetInt("best", 9);
        // A second start must not reset the stored best of 9.
        Host.Start();
        Assert.Contains("best \"9\"", Host.Show());
        Host.Command("settings");
        // A value of 2 is neither 0 nor 1, so both toggles must leave the screen and the stored
        // values unchanged.
        PlayerPrefs.SetInt("music", 2);
        PlayerPrefs.SetInt("soundeffect", 2);
        string before = Host.Show();
        Host.Command("music");
        Assert.Equal(before, Host.Command("sound"));
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("soundeffect")));
        PlayerPrefs.SetInt("music", 1);
    }
}
