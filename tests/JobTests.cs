using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job played from the main menu through the host's commands, as a player types them.
public class JobTests
{
    StringWriter printed;

    // Kills the two monsters in the upper lane; the lower one passes by. Ends on the clear screen.
    static readonly string[] RoundKillingTwo = { "wait 160", "click", "wait 13", "click", "wait 129", "click", "wait 13", "click", "wait 120" };
    // Takes a hit in the upper lane, one in the lower lane, then the last one back up.
    static readonly string[] ThreeHits = { "press Start", "wait 200", "space", "wait 60", "space", "wait 65" };

    // Starts the host, runs the commands and returns the last screen.
    string Play(params string[] commands)
    {
        printed = new StringWriter();
        Console.SetOut(printed);
        Host.Start();
        return Then(commands);
    }

    static string Then(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands) screen = Host.Command(command);
        return screen;
    }

    static string Line(string screen, string sKind) => screen.Split('\n').First(line => line.StartsWith(sKind));

    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void MainMenuStartsTheGameAndExitQuits()
    {
        Assert.Contains("User1 (-6, 1)", Play("press Start", "wait 1"));
        Assert.False(Application.bQuit);
        Play("press Exit");
        Assert.True(Application.bQuit);
    }

    [Fact]
    public void TilesLoopAndMonstersScrollOffAndAreRemoved()
    {
        string screen = Play("press Start", "wait 60");
        Assert.Contains("BackGround1 (-3, 0), BackGround2 (15, 0)", screen);
        Assert.Contains("Monster (5, 1), Monster (11, -2), Monster (17, 1)", screen);
        screen = Then("wait 300");
        Assert.Contains("BackGround1 (18, 0)", screen);
        Assert.Equal(2, Count(screen, "Monster ("));
    }

    [Fact]
    public void SpaceChangesLaneAndIsIgnoredMidMove()
    {
        Assert.Contains("User1 (-6, 0.83)", Play("press Start", "space"));
        Assert.Contains("User1 (-6, -2)", Then("space", "wait 20"));
        Assert.Contains("User1 (-6, 1)", Then("space", "wait 20"));
        Assert.Equal(1, Count(printed.ToString(), "sound FallingSound"));
        Assert.Equal(1, Count(printed.ToString(), "sound JumpSound"));
    }

    [Fact]
    public void ClicksHitAMonsterTwiceToKillIt()
    {
        Assert.Contains("Monster (-3.42, 1)", Play("press Start", "wait 160", "click"));
        Assert.Contains("sound AttackSound", printed.ToString());
        // Stands still while it recovers, and a second click within 0.2 s does no harm.
        Assert.Contains("Monster (-3.42, 1)", Then("wait 5", "click", "wait 10"));
        string screen = Then("click");
        Assert.Contains("score : 200", screen);
        Assert.Equal(2, Count(screen, "Monster ("));
    }

    [Fact]
    public void AMonsterTouchingThePlayerTakesOneHp()
    {
        Assert.Contains("icons: HpIcon1, HpIcon2, HpIcon3\n", Play("press Start", "wait 180"));
        Assert.Contains("icons: HpIcon1, HpIcon2\n", Then("wait 5"));
    }

    [Fact]
    public void PassingAScoreTriggerAdds100()
    {
        Assert.Contains("score : 0", Play("press Start", "wait 228"));
        Assert.Contains("score : 100", Then("wait 1"));
    }

    [Fact]
    public void EachRoundEndsInAnItemChoiceUntilTheLastRound()
    {
        Assert.Contains("ATK : 1", Play("press Start", "wait 1"));
        string screen = Then(RoundKillingTwo);
        Assert.Contains("1 Round Clear!", screen);
        Assert.Contains("buttons: Pause, Heal, Shield, AtkUp", screen);
        Assert.Equal(Line(screen, "sprites"), Line(Then("wait 10"), "sprites"));

        screen = Then("press AtkUp");
        Assert.Contains(" Round 2 | ATK : 2", screen);
        Assert.Contains("Monster (9.92, 1)", screen);
        Assert.DoesNotContain("Round Clear!", screen);

        Assert.Contains("2 Round Clear!", Then(RoundKillingTwo));
        Assert.Contains("icons: HpIcon1, HpIcon2, HpIcon3, ShieldIcon1\n", Then("press Shield"));
        // A shield above the three icons shows three.
        UnityEngine.Object.FindObjectOfType<Player>().GetComponent<IDamageable>().AddShield(3);
        Assert.Contains("ShieldIcon3\n", Then("wait 1"));
        Then(RoundKillingTwo);
        screen = Then("press Heal", "wait 200");
        Assert.Contains(" Round 4", screen);
        Assert.DoesNotContain("Monster", screen);
    }

    [Fact]
    public void PauseStopsTheGameAndItsMenuRestartsOrLeaves()
    {
        string screen = Play("press Start", "wait 240", "press Pause");
        Assert.Contains("buttons: Restart, MainMenu, Pause", screen);
        Assert.Equal(Line(screen, "sprites"), Line(Then("click", "wait 10"), "sprites"));
        Assert.DoesNotContain("sound", printed.ToString());
        screen = Then("press Pause");
        Assert.Contains("buttons: Pause\n", screen + "\n");
        Assert.NotEqual(Line(screen, "sprites"), Line(Then("wait 1"), "sprites"));

        screen = Then("press Pause", "press Restart", "wait 1");
        Assert.Contains("score : 0", screen);
        Assert.Contains("BackGround1 (-0.05, 0)", screen);
        Assert.Contains("buttons: Start, Exit", Then("press Pause", "press MainMenu"));
    }

    [Fact]
    public void NoHpLeftShowsGameOverWithRetryAndExit()
    {
        string screen = Play(ThreeHits);
        Assert.Contains("icons: \n", screen);
        Assert.Contains("Retry, Exit", screen);
        Assert.Equal(Line(screen, "sprites"), Line(Then("wait 10"), "sprites"));
        Assert.Equal("Start is not on screen", Then("press Start"));

        screen = Then("press Retry", "wait 1");
        Assert.Contains("score : 0 |  Round 1", screen);
        Assert.Contains("icons: HpIcon1, HpIcon2, HpIcon3\n", screen);
        Assert.Contains("buttons: Pause\n", screen + "\n");
        Assert.Contains("User1 (-6, 1), Monster (9.92, 1)", screen);

        Play(ThreeHits);
        Assert.Contains("buttons: Start, Exit", Then("press Exit"));
        Assert.Equal(1, Time.timeScale);
    }
}
