using UnityEngine;
using Xunit;

// The tests share one engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene as example/ builds it, with nothing left from the test before.
static class Play
{
    public static void Fresh(string scene = "0")
    {
        Host.Reset();
        Host.BuildScene = Scenes.Build;
        Host.Load(scene);
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // Puts one object where another is, so that they touch.
    public static void Onto(Component mover, Component target) => mover.transform.position = target.transform.position;
}
