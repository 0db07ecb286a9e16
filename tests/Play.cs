using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// plays a scene as the start does: its scenes, chance seeded, then typed lines
public abstract class Play
{
    /// <summary>
    /// Registers the scenes once for all tests. The engine state is static, so tests run one at a
    /// time.
    /// </summary>
    static Play() => Scenes.Register();

    // with the keys of the last test let go
    protected static void Load(string scene, int seed = 0)
    {
        // One empty frame lets go of the keys of the last test before the seed is set.
        Lines("-");
        Random.InitState(seed);
        Engine.Load(scene);
        // One frame so the new scene has started before the test reads it.
        Lines("-");
    }

    protected static void Lines(params string[] lines)
    {
        foreach (var line in lines)
            Program.Play(line);
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    /// <summary>
    /// Finds only active objects by exact name.
    /// </summary>
    protected static bool Shown(string name) => GameObject.Find(name) != null;
}
