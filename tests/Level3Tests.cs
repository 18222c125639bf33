/*
 * Play-mode checks for the space level's player and its text box on a fresh Level3 scene. They
 * walk through the key, the picture and the portal, each of which acts only while touched and,
 * where shown, on RightShift. They then go on to the ending and quitting, and check the key that
 * the running-out timer grants and how the importer splits its text.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Level3Tests
{
    [Fact]
    public void SpacePlayer()
    {
        Fresh("Level3");
        var player = Find<MainPlayer3>();
        var body = player.transform;
        WalksFourWays(body);
        // D turns the ship, so its right vector points straight up.
        Program.Play("D");
        Assert.Equal(1, body.right.y, 3);

        // Touching the key and the picture without RightShift, then moving away before pressing
        // it, must neither give the key nor open the text box.
        Onto(player, Tagged("Key"));
        Program.Play("-");
        Onto(player, Tagged("Pic"));
        Program.Play("-");
        body.position = new Vector3(0, 0, 0);
        Program.Play("-");
        Program.Play("RightShift");
        Assert.False(player.Gotkey || player.textbox.activeSelf);

        Onto(player, Tagged("Key"));
        Program.Play("RightShift");
        Program.Play("-");
        Assert.True(player.Gotkey);
        Assert.True(player.youcanenter.activeSelf);
        Onto(player, Tagged("Pic"));
        Program.Play("RightShift");
        Assert.True(player.textbox.activeSelf);
        // The portal accepts the player once the key is held, swapping the text box for the end
        // text.
        Onto(player, Tagged("EndTextTrigger"));
        Program.Play("-");
        Assert.True(player.Endtext.activeSelf && !player.textbox.activeSelf);
        Program.Play("UpArrow");
        Assert.True(player.endgame.activeSelf && player.endingscripttext.activeSelf);
        Assert.False(player.Endtext.activeSelf);
        Program.Play("Q");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void PortalWantsTheKeyThatTimeRunningOutGrants()
    {
        Fresh("Level3");
        var player = Find<MainPlayer3>();
        // After the 181 s wait the key is held even though it was never picked up.
        PortalWaitsForTheTime(player, player.Endtext);
        Assert.True(player.Gotkey);
    }

    [Fact]
    public void TextImporter()
    {
        Fresh("Level3");
        Onto(Find<MainPlayer3>(), Tagged("Pic"));
        Program.Play("RightShift");
        Program.Play("-");
        var lines = Find<TextImporter>().TextLines;
        // The text is split into two lines, with no line break left inside the first.
        Assert.Equal(2, lines.Length);
        Assert.DoesNotContain("\n", lines[0]);
    }

    [Fact]
    public void TextImporterWithNoTextLeavesItsLinesEmpty()
    {
        Fresh("Level3");
        var player = Find<MainPlayer3>();
        var importer = player.textbox.GetComponent<TextImporter>();
        importer.Text = null;
        Onto(player, Tagged("Pic"));
        Program.Play("RightShift");
        Program.Play("-");
        Assert.Null(importer.TextLines);
    }
}
