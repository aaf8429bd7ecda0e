/*
 * Checks the level rules through the Play helpers and through messages sent straight to
 * GameManager: starting health and hiding by level, completion only at an exact count, unlocking,
 * and one menu blocking another.
 */
using UnityEngine;
using Xunit;

public class Rules : Play
{
    [Theory]
    [InlineData(0, "90", false)]
    [InlineData(1, "120", false)]
    [InlineData(3, "150", false)]
    [InlineData(5, "100", true)]
    public void StartingHealthAndHideMovementFollowTheLevel(int level, string health, bool hideMovement)
    {
        // Ten unlocked levels make every tested level tappable.
        PlayerPrefs.SetInt("Levelpig", 10);
        Level("pig", "day", level);
        Assert.Equal(health, Label("health"));
        Assert.Equal(hideMovement, Shown("HideMovement"));
    }

    [Fact]
    public void TheLevelCompletesAtExactlyItsTargetAndThePigsLevelSixShowsThatTarget()
    {
        PlayerPrefs.SetInt("Levelpig", 10);
        Level("pig", "day", 6);
        Assert.Equal("6", Label("total"));
        for (int kill = 0; kill < 6; kill++)
        {
            // AnimalCounter messages add kills without any shooting.
            Find("GameManager").SendMessage("AnimalCounter", 1);
        }
        Assert.Equal("0", Label("remaining"));
        Run("wait 3.1");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void ACountThatJumpsPastTheTargetNeverCompletes()
    {
        Level();
        // Two plus two taken from 3 goes to -1 and skips 0, so the complete menu never opens.
        Find("GameManager").SendMessage("AnimalCounter", 2);
        Find("GameManager").SendMessage("AnimalCounter", 2);
        Run("wait 3.1");
        Assert.Equal("-1", Label("remaining"));
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void CompletingALevelBelowTheLastUnlockedOneUnlocksNothingMore()
    {
        // With 4 levels unlocked, completing level 0 leaves the count at 4, unlike the step from 2
        // to 3 in the hunt tests.
        PlayerPrefs.SetInt("Levelpig", 4);
        Level();
        for (int kill = 0; kill < 3; kill++)
        {
            Find("GameManager").SendMessage("AnimalCounter", 1);
        }
        Assert.Equal(4, PlayerPrefs.GetInt("Levelpig"));
    }

    [Fact]
    public void AMenuThatIsUpKeepsASecondFromOpening()
    {
        RideIn();
        Run("aim pig1", "click attack", "aim pig2", "click attack", "aim pig3", "click attack");
        // Pausing at 2.5 s, before the complete menu's third second, keeps that menu from opening.
        Run("wait 2.5", "click pause", "wait 1");
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("LevelComplete"));
    }
}
