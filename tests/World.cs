/*
 * Base class giving tests lookup and messaging by object name; parallel runs are off because all
 * tests share one engine state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in engine is one shared world: each test starts from a clean one.
public abstract class World
{
    protected World()
    {
        Host.Reset();
        Scenes.Register();
        // A fixed seed keeps random spawns repeatable.
        Random.InitState(1);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Send(string name, string method, object value = null)
    {
        GameObject.Find(name).SendMessage(method, value);
        // Runs one frame so the message's effects show up before the next assertion.
        Host.Frame();
    }

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{expected} != {actual}");

    protected static string Label(string name) => Find<UnityEngine.UI.Text>(name).text;
}
