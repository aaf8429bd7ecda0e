/*
 * Drives the hunt scene as a player would through the Play helpers: each test loads a level from
 * the main menu, or calls RideIn, then types clicks, aims and waits and checks shown objects,
 * animations, labels and saved values. Level defaults to the pig's day level 0. Timings are
 * bracketed between two waits, such as 2.9 and 3.1 seconds, so a delay that is off by a frame
 * fails. WaitUntil fails a test whose condition never holds in time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Hunt : Play
{
    [Fact]
    public void LevelSetUpFollowsTheAnimalTheLevelAndTheTimeOfDay()
    {
        // Three unlocked fox levels make level 1 tappable, and picking the fox afterwards keeps a
        // value that is already saved.
        PlayerPrefs.SetInt("Levelfox", 3);
        Level("fox", "raining", 1);
        Assert.Equal("120", Label("health"));
        Assert.False(Shown("HideMovement"));
        Assert.Equal("4", Label("total"));
        Assert.Equal("4", Label("remaining"));
        Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("RainSky", RenderSettings.skybox.name);
        Assert.True(Shown("Rain"));
        Assert.True(Shown("foxIcon"));
        Assert.True(Shown("foxLevel1"));
        Assert.False(Shown("foxLevel0"));
        // One frame after the switch hands over, the timer reads 01:11, above the 00:54 that the
        // pig's level 0 shows after RideIn.
        Run("click playObjective", "wait 1.5", "click switch", "wait 0.02");
        Assert.StartsWith("01:11:", Label("Timer"));
    }

    [Fact]
    public void PreviewLoopsItsRoarUntilPlayObjectiveHandsOver()
    {
        Level();
        var roar = Find("PreviewCamera").GetComponent<AudioSource>();
        // The roar is playing at 0.5 s, silent at 1.5 s and playing again at 2.5 s, so the preview
        // loops it with a gap.
        Run("wait 0.5");
        Assert.True(roar.isPlaying);
        Run("wait 1");
        Assert.False(roar.isPlaying);
        Run("wait 1");
        Assert.True(roar.isPlaying);
        Assert.False(Shown("Horse") || Shown("Tiger") || Shown("HUD"));
        Run("click playObjective");
        Assert.False(Shown("PreviewCamera"));
        Assert.True(Shown("Horse") && Shown("Tiger") && Shown("HUD"));
    }

    [Fact]
    public void HorseRidesItsPointsAndTheArcherTakesOverThreeSecondsAfterTheDismount()
    {
        Level();
        Run("click playObjective");
        WaitUntil(() => Anim("Rider") == "archerHorseGetOff", 14);
        Assert.True(Distance("Horse", "RidePoint1") <= 1f);
        Assert.Equal("horseIdle", Anim("Horse"));
        Assert.True(Shown("Hint"));
        Assert.False(Shown("HUD") || Shown("Player"));
        // Waits of 2.9 s and 3.1 s bracket the three-second hand-over after the dismount.
        Run("wait 2.9");
        Assert.False(Shown("Player"));
        Run("wait 0.2");
        Assert.True(Shown("Player") && Shown("HUD") && Shown("Timer"));
        Assert.False(Shown("Rider") || Shown("Hint"));
    }

    [Fact]
    public void TriggerContactEnablesTheSwitchWhichHandsOverAtOnce()
    {
        Level();
        // Right after playObjective the switch is not interactable, so the click only prints a
        // refusal; 1.5 s of riding enables it.
        Run("click playObjective", "click switch");
        Assert.Contains("switch can't be tapped now", Output);
        Run("wait 1.5", "click switch");
        Assert.True(Shown("Player") && Shown("HUD") && Shown("Timer"));
        Assert.False(Shown("Rider"));
    }

    [Fact]
    public void AttackFiresAnArrowThatTheActionCameraFollowsAndShowsTheShootingPose()
    {
        RideIn();
        Assert.InRange(Distance("MainCamera", "Player"), 10.3f, 10.6f);
        Run("aim pig2", "click attack");
        Assert.True(Shown("ActionCamera"));
        // The action camera follows the arrow's clone, and the shoot pose ends within 0.5 s.
        Assert.Same(Find("Arrow(Clone)").transform, Find("ActionCamera").GetComponent<CameraScript>().target);
        Assert.Equal("shoot", Anim("Player"));
        Run("wait 0.5");
        Assert.Equal("idle", Anim("Player"));
    }

    [Fact]
    public void KillsCountDownPayCashAndTheTargetOpensTheCompleteMenuThreeSecondsLater()
    {
        RideIn();
        // Pig level 0 needs three kills, each worth 30 cash, so three kills give 90.
        Run("aim pig1", "click attack");
        Assert.Equal("2", Label("remaining"));
        Assert.Equal(30, PlayerPrefs.GetInt("Cash"));
        Run("wait 0.4");
        Assert.False(Shown("pig1"));
        Assert.True(Shown("Blood(Clone)"));
        Assert.True(Find("DeadBody(Clone)").GetComponent<AudioSource>().isPlaying);
        // After the third kill the pig's unlocked count goes from 2 to 3 at once, but the complete
        // menu appears only between 2.9 s and 3.1 s.
        Run("aim pig2", "click attack", "aim pig3", "click attack", "wait 2.9");
        Assert.Equal("0", Label("remaining"));
        Assert.Equal(90, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(3, PlayerPrefs.GetInt("Levelpig"));
        Assert.False(Shown("LevelComplete"));
        Run("wait 0.2");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void CowWalksFleesTheTigerAndDiesWhenItArrives()
    {
        Level();
        Vector3 start = Find("Cow").transform.position;
        Run("click playObjective", "wait 1");
        Assert.NotEqual(start, Find("Cow").transform.position);
        // The cow runs only once the tiger is within 10.5 units, and its death takes health from
        // 90 to 70.
        WaitUntil(() => Anim("Cow") == "run", 40);
        Assert.True(Distance("Cow", "Tiger") <= 10.5f);
        WaitUntil(() => !Shown("Cow"), 30);
        Assert.True(Shown("Blood(Clone)") && Shown("DeadBody(Clone)"));
        Assert.Equal("70", Label("health"));
    }

    [Fact]
    public void HuntedAnimalsWalkToAndFroOnTheirRoutes()
    {
        Level();
        Transform pig = Find("pig1").transform;
        // Over 300 frames of 0.02 s, x must pass -14.5 one way and -15.5 the other, while z stays
        // 20 to one decimal place.
        float least = pig.position.x, most = pig.position.x;
        for (int frame = 0; frame < 300; frame++)
        {
            Run("wait 0.02");
            least = Mathf.Floor(System.Math.Min(least, pig.position.x));
            most = System.Math.Max(most, pig.position.x);
        }
        Assert.True(most > -14.5f && least < -15.5f);
        Assert.Equal(20f, pig.position.z, 1);
    }

    [Fact]
    public void TigerWaitsRunsRoarsOnceBacksOffComesBackBitesAndOpensMenuTwoWithoutTheCow()
    {
        Level();
        Run("click playObjective", "wait 0.02");
        // Each new tiger animation is recorded, and a roar must fall within 10 units of the cow,
        // until menu two, PauseMenu, opens.
        var seen = new List<string> { Anim("Tiger") };
        WaitUntil(() =>
        {
            if (Anim("Tiger") != seen[seen.Count - 1])
            {
                seen.Add(Anim("Tiger"));
                Assert.True(Anim("Tiger") != "roar" || Distance("Tiger", "Cow") <= 10f);
            }
            return Shown("PauseMenu");
        }, 60);
        Assert.Equal(new[] { "idle", "run", "roar", "walk", "run", "bite" }, seen);
        // The three ads come from the main menu, the loading scene and menu two; none follows a
        // second later.
        Assert.Equal(3, Ads());
        Run("wait 1");
        Assert.Equal(3, Ads());
    }

    [Fact]
    public void ArrowHitOnTheTigerPlaysItsHitReactionAndHoldsItStill()
    {
        RideIn();
        // A hit holds the tiger in place for a full second, and its hit reaction is over by 1.2 s.
        Run("wait 3", "aim Tiger", "click attack");
        Assert.Equal("hit", Anim("Tiger"));
        Vector3 held = Find("Tiger").transform.position;
        Run("wait 1");
        Assert.Equal(held, Find("Tiger").transform.position);
        Run("wait 0.2");
        Assert.NotEqual("hit", Anim("Tiger"));
    }

    [Fact]
    public void WolfChasesTheRiderInRangeAndWalksBackWhenHeLeaves()
    {
        Level();
        // The wolf runs once the rider is within 9.8 units and walks again within 3 s, after one
        // sound, with health still at 90.
        Run("click playObjective", "wait 1");
        Assert.Equal("walk", Anim("Wolf"));
        WaitUntil(() => Anim("Wolf") == "run", 14);
        Assert.True(Distance("Wolf", "Rider") < 9.8f);
        WaitUntil(() => Anim("Wolf") == "walk", 3);
        Assert.Equal(1, Find("Wolf").GetComponent<AudioSource>().oneShots);
        Assert.False(Shown("Rider"));
        Assert.Equal("90", Label("health"));
    }

    [Fact]
    public void WolfAttackCountsDownFromTheLevelsHealthAndZeroOpensTheFailedMenu()
    {
        Level();
        // With the archer on foot early, the wolf's first attack takes health from 90 to 83, and
        // the failed menu must follow within 1 s.
        Run("click playObjective", "wait 1.5", "click switch");
        WaitUntil(() => Label("health") != "90", 12);
        Assert.Equal("attack", Anim("Wolf"));
        Assert.Equal("83", Label("health"));
        WaitUntil(() => Shown("LevelFailed"), 1);
    }

    [Fact]
    public void TimerCountsDownFromTheLimitAndTimeIsUpOpensTheFailedMenu()
    {
        RideIn();
        Assert.StartsWith("00:54:", Label("Timer"));
        Run("wait 3");
        // Each shot restarts the tiger's hit reaction, which holds it still; up to 60 shots 1.1 s
        // apart let the timer run out.
        for (int shot = 0; shot < 60 && Label("Timer") != "Time's UP"; shot++)
        {
            Run("aim Tiger", "click attack", "wait 1.1");
        }
        Assert.Equal("Time's UP", Label("Timer"));
        Assert.True(Shown("LevelFailed"));
    }

    [Fact]
    public void PauseShowsAnAdOpensTheMenuAndFreezesTimeAndResumeUndoesIt()
    {
        RideIn();
        int ads = Ads();
        // The pause button adds two ads and has time frozen after 2 s; resume restores a scale of
        // 1, and resuming at once still leaves 1 two seconds later.
        Run("click pause");
        Assert.Equal(ads + 2, Ads());
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("ActionPreset"));
        Run("wait 2");
        Assert.Equal(0f, Time.timeScale);
        Run("click resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shown("ActionPreset"));
        Run("click pause", "click resume", "wait 2");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PausePanelFreezesTimeAndResumeHidesItAndRestoresTheButton()
    {
        RideIn();
        // PauseButton opens a separate panel that disables the button, hides the kill's action
        // camera and stops time, until ResumeButton undoes all three.
        Run("aim pig1", "click attack", "click PauseButton");
        Assert.True(Shown("PausePannel"));
        Assert.False(Find("PauseButton").GetComponent<Button>().interactable);
        Assert.False(Shown("ActionCamera"));
        Assert.Equal(0f, Time.timeScale);
        Run("click ResumeButton");
        Assert.False(Shown("PausePannel"));
        Assert.True(Find("PauseButton").GetComponent<Button>().interactable);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CompleteMenuMainReturnsToTheMainMenuWithTimeRunning()
    {
        RideIn();
        // Five seconds after the third kill the complete menu has stopped time, and main restores
        // it.
        Run("aim pig1", "click attack", "aim pig2", "click attack", "aim pig3", "click attack", "wait 5");
        Assert.Equal(0f, Time.timeScale);
        Run("click main");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CompleteMenuNextMovesToTheNextLevel()
    {
        RideIn();
        Run("aim pig1", "click attack", "aim pig2", "click attack", "aim pig3", "click attack", "wait 3.1");
        // Next, then a 1 s load, opens the pig's level 1, whose target is 4 kills.
        Run("click next", "wait 1", "click play", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("Leveluppig"));
        Assert.True(Shown("pigLevel1"));
        Assert.Equal("4", Label("total"));
    }

    [Fact]
    public void FailedMenuRetryReloadsTheLevelWithTimeRunning()
    {
        Level();
        Run("click playObjective", "wait 1.5", "click switch");
        // Retry loads the loading scene with time running, and playing again reopens level 0 at 90
        // health.
        WaitUntil(() => Shown("LevelFailed"), 12);
        Run("wait 2", "click retry");
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Run("wait 1", "click play", "wait 0.02");
        Assert.True(Shown("pigLevel0"));
        Assert.Equal("90", Label("health"));
    }
}
