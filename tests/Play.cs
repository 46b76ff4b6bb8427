using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scenes and the engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the way the example does, with the engine's log lines gathered.</summary>
static class Play
{
    public static StringWriter log;

    public static void Load(string scene)
    {
        Scenes.Register();
        log = new StringWriter();
        Console.SetError(log);
        SceneManager.LoadScene(scene);
        Engine.Run(0);
    }

    public static GameController Game => UnityEngine.Object.FindObjectOfType<GameController>();

    /// <summary>How many log lines read exactly so.</summary>
    public static int Lines(string line) => log.ToString().Split('\n').Count(logged => logged == line);

    /// <summary>Loads a round scene and starts its countdown with Fire1.</summary>
    public static void StartRound(string scene)
    {
        Load(scene);
        Engine.Run(0.1f, KeyCode.LeftControl);
    }
}
