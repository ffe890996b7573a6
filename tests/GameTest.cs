using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program anew: the game's statics as at launch, no objects, no saved data,
/// the example's scenes registered; what the game logs is kept in Log.</summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();
    protected string Log { get { return log.ToString(); } }

    protected GameTest()
    {
        Console.SetOut(log);
        Restart();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        ExampleScenes.Register();
    }

    /// <summary>Quits and launches the program again.</summary>
    protected static void Restart()
    {
        foreach (Type t in typeof(GameManager).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<")))
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Host.Restart();
    }

    /// <summary>Launches into SceneTop and returns the object tagged AppManager.</summary>
    protected static GameObject Top()
    {
        Application.LoadLevel("SceneTop");
        return GameObject.FindWithTag("AppManager");
    }

    protected static GameObject Child(string tag, string path)
    {
        Transform t = GameObject.FindWithTag(tag).transform;
        foreach (string name in path.Split('/')) t = t.FindChild(name);
        return t.gameObject;
    }
}

/// <summary>A receiver that keeps what a message brought.</summary>
public class Receiver : MonoBehaviour
{
    public object Got;
    void Take() { Got = "none"; }
    void Take(object value) { Got = value; }
}
