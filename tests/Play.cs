using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the host's typed commands, as a player would.</summary>
public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    static Play() => Scenes.Register();

    /// <summary>A fresh install (saved progress set by setup), ad flags reset, then the scene loads.</summary>
    protected void Begin(string scene, System.Action setup = null)
    {
        Host.Out = log;
        PlayerPrefs.DeleteAll();
        UnityAdsManager.Instance.isVideoReady = true;
        UnityAdsManager.Instance.isVideoWatched = false;
        setup?.Invoke();
        Host.Begin(scene);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static GameObject Get(string name) => Host.Find(name);
    protected static bool Shown(string name) => Host.Find(name)?.activeInHierarchy == true;
    protected static T Part<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static string Text(string name) => Part<Text>(name).text;

    /// <summary>What was printed since the last call.</summary>
    protected string Said()
    {
        var text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }
}
