// What every test starts from: the engine stand-in is shared, so tests run one at a time, each
// from cleared PlayerPrefs and a fresh boot of the host in the scene it needs.
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly Commands player = new Commands();

    protected Play()
    {
        PlayerPrefs.UseFile(null);
    }

    protected string Start(string scene)
    {
        Game.Boot(scene);
        return Do("");
    }

    /// <summary>A level played on the given difficulty, as level select leaves it.</summary>
    protected string StartLevel(string scene, string difficulty = "easy")
    {
        PlayerPrefsManager.SetDifficulty(difficulty);
        return Start(scene);
    }

    /// <summary>Lets the game run until the object shows, at most the given seconds.</summary>
    protected GameObject WaitFor(string name, float seconds = 200)
    {
        for (float waited = 0; Find(name) == null && waited < seconds; waited += 0.5f) Do("wait 0.5");
        return Find(name);
    }

    protected string Do(params string[] lines) => string.Concat(lines.Select(player.Execute));

    protected static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
    protected static int Count(string name) => Engine.ActiveObjects().Count(g => g.name == name);
    protected static T The<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static bool Usable(string button) => Find(button).GetComponent<Button>().interactable;

    /// <summary>What the physics reports when something of that tag touches the target.</summary>
    protected static GameObject Hit(GameObject target, string tag)
    {
        var shot = new GameObject("shot") { tag = tag };
        shot.transform.position = new Vector3(100, 100);
        Engine.Send(target, "OnTriggerEnter2D", shot.AddComponent<Collider2D>());
        return shot;
    }
}
