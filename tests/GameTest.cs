using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's game afresh for each test, with its own persistentDataPath, and reads
/// what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Console.SetOut(output);
        start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        BillingStore.current = new BillingStore();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Assert.Empty(Engine.errors);
    }

    /// <summary>A new run of the program on the same progress: the plain singletons are made anew.</summary>
    protected void start()
    {
        foreach (FieldInfo field in typeof(GameDataManager).Assembly.GetTypes().Where(t => !t.IsSubclassOf(typeof(MonoBehaviour)))
            .Select(t => t.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic)).Where(f => f != null))
            field.SetValue(null, null);
        Game.start(dataPath);
    }

    protected string said => output.ToString();

    protected int count(string line) => said.Split('\n').Count(l => l.TrimEnd() == line);

    protected void run(params string[] commands)
    {
        foreach (string command in commands) Game.command(command);
    }

    protected static T find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static GameObject named(string name) =>
        Engine.sceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);

    protected static string text(string name) => named(name)?.GetComponent<UnityEngine.UI.Text>().text;

    protected static GameObject player => named("Player");

    /// <summary>Opens the game scene and starts a game, past the help; no enemies or gems unless asked for.</summary>
    protected void play(bool enemies = false, bool gems = false)
    {
        run("wait 0.8");
        if (!enemies) find<GameController>().timeSpawns = new float[0];
        if (!gems) find<GameController>().coinSpawnTime = 1000;
        PlayerPrefs.SetInt("GameController.showHelp", 0);
        run("click Play");
    }

    /// <summary>An enemy from the game's own prefab lands on the player.</summary>
    protected void hitPlayer()
    {
        UnityEngine.Object.Instantiate(find<GameController>().enemy).transform.position = player.transform.position;
        run("wait 0.5");
    }
}
