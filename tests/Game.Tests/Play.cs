using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from here: a fresh save folder, an English system, a seeded Random, and the log
/// caught.
/// </summary>
static class Play
{
    public static StringWriter Log;

    public static void Fresh(string lang = "en_US.UTF-8")
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("LANG", lang);
        Log = new StringWriter();
        Console.SetOut(Log);
        UnityEngine.Random.InitState(7);
    }

    /// <summary>The stage of level, with a shield that lasts and nothing else changed.</summary>
    public static void Stage(string level = "S_lv1_0", int shield = 3)
    {
        Scenes.Stage(level);
        GameManager.current.data.sh_value = shield;
        Host.Step();
    }

    /// <summary>The active objects in the scene with that name.</summary>
    public static GameObject[] Named(string name) => Host.Objects().Where(g => g.name == name && g.activeInHierarchy).ToArray();

    public static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    /// <summary>Takes an enemy off the ship at the origin and puts it back, so it touches it anew.</summary>
    public static void TouchAgain(GameObject enemy)
    {
        enemy.transform.position = new Vector3(9, 9, 0);
        Host.Step(2);
        enemy.transform.position = Vector3.zero;
        Host.Step(3);
    }
}
