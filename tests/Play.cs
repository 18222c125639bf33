using UnityEngine;
using Xunit;

// The tests share one engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads scenes as example/ builds them, with nothing left from the test before.
static class Play
{
    public static void Fresh(string scene = "0")
    {
        Host.Reset();
        Host.BuildScene = Scenes.Build;
        Host.Load(scene);
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    public static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;
    public static Transform Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag)[0].transform;

    // Puts one object where another is, so that they touch.
    public static void Onto(Component mover, Component target) => mover.transform.position = target.transform.position;

    // Level 1 with that score, its time cut short to run out, then 1 pressed at the portal.
    public static void ReachLevelSelect(int score = 0)
    {
        Fresh();
        Program.Play("-");
        Find<ScoreUI>().score = score;
        Find<Timer>().time = 0.1f;
        Program.Play("- 0.2");
        Onto(Find<MainPlayer>(), Tagged("EndTextTrigger"));
        Program.Play("-");
        Program.Play("Alpha1");
    }

    // A player seen from above, from the origin: D+W take it up and right, A+S back.
    public static void WalksFourWays(Transform body)
    {
        Program.Play("D+W 0.5");
        var (x, y) = (body.position.x, body.position.y);
        Assert.True(x > 0 && y > 0);
        Program.Play("A+S 0.2");
        Assert.True(body.position.x < x && body.position.y < y);
    }

    // At the portal the end text stays hidden while time runs, and shows once it is out.
    public static void PortalWaitsForTheTime(Component player, GameObject endtext)
    {
        var portal = Tagged("EndTextTrigger");
        Onto(player, portal);
        Program.Play("-");
        Assert.False(endtext.activeSelf);
        player.transform.position = new Vector3(0, 0, 0);
        Program.Play("- 181");
        Onto(player, portal);
        Program.Play("-");
        Assert.True(endtext.activeSelf);
    }

    public static void ReachLevel2()
    {
        ReachLevelSelect();
        Program.Play("D");
        Program.Play("KeypadEnter");
    }
}
