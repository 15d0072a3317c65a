// Starts the host on a fresh save folder and drives it with the host's own commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
    public readonly StringWriter Output = new StringWriter();
    readonly Host host;

    // Opens the menu, marks the game played before unless told otherwise, and loads the scene.
    public Play(int scene = 0, bool playedBefore = true)
    {
        host = new Host(Dir, Output);
        if (playedBefore) Run("click MainManager.setPlayInt 1");
        if (scene > 0) Run("click LevelLoader.LoadLevel " + scene, "wait 0.2");
    }

    public bool Quit => host.Quit;

    public Play Run(params string[] commands)
    {
        foreach (string command in commands) host.Run(command);
        return this;
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static GameObject Named(string name) => GameObject.Find(name);

    public static void MovePlayer(float x, float y = 0) => Find<Player>().transform.position = new Vector3(x, y, 0);

    public void Dispose() => Directory.Delete(Dir, true);
}
