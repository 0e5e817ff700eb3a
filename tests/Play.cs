using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Loads the example's scenes through SceneManager, as the start does, and runs frames.</summary>
public static class Play
{
    private static StringWriter output;

    public static void Load(string scene)
    {
        Scenes.Register();
        output = new StringWriter();
        Console.SetOut(output);
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    public static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(keys);
        }
    }

    /// <summary>An object of the active scene by name, active or not.</summary>
    public static GameObject Get(string name) => Scenes.built.First(g => g.name == name && g != null);

    public static void Click(string name, string method, object value = null) => GameObject.Find(name).SendMessage(method, value);

    /// <summary>How many times the sound was played since the last call.</summary>
    public static int Heard(string sound)
    {
        int count = output.ToString().Split('\n').Count(l => l.Trim() == "sound: " + sound);
        output.GetStringBuilder().Clear();
        return count;
    }
}
