/*
 * Checks the level-select map after Level 1's portal has been reached: A and D step the marker
 * between the three level points, and KeypadEnter loads the level it stands on. They also check
 * which unlock flags each carried-over score sets.
 */
using Xunit;
using static Play;

public class MapTests
{
    [Fact]
    public void MapMarker()
    {
        ReachLevelSelect();
        var marker = Find<LevelSelectCharacter>();
        // Enter on the Level 1 point leaves the map loaded.
        Program.Play("KeypadEnter");
        Assert.True(marker);
        Program.Play("D");
        Assert.Equal(marker.Level2.position, marker.transform.position);
        Program.Play("D");
        Assert.Equal(marker.Level3.position, marker.transform.position);
        Program.Play("A");
        Assert.Equal(marker.Level2.position, marker.transform.position);
        Program.Play("A");
        Assert.Equal(marker.Level1.position, marker.transform.position);
        Program.Play("D");
        Program.Play("KeypadEnter");
        Assert.NotNull(Find<MainPlayer2>());

        ReachLevelSelect();
        Program.Play("D");
        Program.Play("D");
        Program.Play("KeypadEnter");
        Assert.NotNull(Find<MainPlayer3>());
    }

    [Fact]
    public void Unlocks()
    {
        ReachLevelSelect(100);
        // One frame lets the unlock manager read the score; 100 sets only the first flag, 5000 the
        // second and both alternates, and 9000 only the first alternate.
        Program.Play("-");
        var unlocks = Find<LevelUnlockManager>();
        Assert.Equal((true, false, false, false), (unlocks.Unlock1, unlocks.Unlock2, unlocks.Unlockalt1, unlocks.Unlockalt2));
        ReachLevelSelect(5000);
        Program.Play("-");
        unlocks = Find<LevelUnlockManager>();
        Assert.Equal((false, true, true, true), (unlocks.Unlock1, unlocks.Unlock2, unlocks.Unlockalt1, unlocks.Unlockalt2));
        ReachLevelSelect(9000);
        Program.Play("-");
        unlocks = Find<LevelUnlockManager>();
        Assert.Equal((false, false, true, false), (unlocks.Unlock1, unlocks.Unlock2, unlocks.Unlockalt1, unlocks.Unlockalt2));
    }
}
