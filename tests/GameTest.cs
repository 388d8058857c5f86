/*
 * Serves as the base class for every test here. The static constructor points the player-prefs and
 * remote-config environment variables at files in one temporary folder. Each instance resets the
 * engine loop, PlayerPrefs and remote config, then captures console output until Dispose restores
 * it. The helpers load the main scene, click objects by name and read scene objects or injected
 * bindings, and each click is followed by one engine step.
 */
using System;
using System.IO;
using System.Reflection;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, empty PlayerPrefs and a fresh remote config,
/// and reads the log lines printed during it.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// The static initializer creates this folder once per process, so every test shares the same
    /// two files.
    /// </summary>
    static readonly string folder = Directory.CreateTempSubdirectory("game-tests").FullName;
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYER_PREFS_FILE", Path.Combine(folder, "playerprefs.txt"));
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", Path.Combine(folder, "remote_config.txt"));
    }

    protected GameTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        // Writing an empty config file, then fetching and activating it, clears values left by an
        // earlier test. The reflected flag reset below clears any error state that a bad value may
        // have set.
        RemoteConfigFile("");
        Firebase.RemoteConfig.FirebaseRemoteConfig.FetchAsync();
        Firebase.RemoteConfig.FirebaseRemoteConfig.ActivateFetched();
        typeof(VELREVEL.Backend.RemoteConfig).GetField("remoteConfigError", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        // Output is redirected only after the resets, so Log holds output from the test body
        // alone.
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected static void RemoteConfigFile(string content) =>
        File.WriteAllText(Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE"), content);

    /// <summary>Loads the example's main scene and runs its first frame.</summary>
    protected static void StartMain()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainContext");
        EngineLoop.Step();
    }

    protected static void Click(string name)
    {
        Program.Click(name);
        EngineLoop.Step();
    }

    protected static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>
    /// Resolves through the MainContextView's injection binder, so a test must call StartMain
    /// first.
    /// </summary>
    protected static T Bound<T>() => Get<MainContextView>().context.injectionBinder.GetInstance<T>();
}
