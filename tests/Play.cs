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

    /// <summary>Holds the player's key toward x until it is within 0.2 of it, then lets it stop.</summary>
    public static void WalkTo(string player, float x)
    {
        Transform body = Get(player).transform;
        float side = System.Math.Sign(x - body.position.x);
        KeyCode key = player == "sunny" ? (side > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow) : (side > 0 ? KeyCode.D : KeyCode.A);
        for (int i = 0; i < 1000 && (x - body.position.x) * side > 0.2f; i++)
        {
            Engine.RunFrame(key);
        }
        Frames(15);
    }

    /// <summary>How many times the line was printed since the scene was loaded.</summary>
    public static int Printed(string line)
    {
        return output.ToString().Split('\n').Count(l => l.Trim() == line);
    }
}
