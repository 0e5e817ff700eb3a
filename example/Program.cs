using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the scene named (MainScene unless one is), then reads standard input a line at
/// a time and prints the screen after each: "KEYS [N]" holds the KeyCode names joined by + (or -
/// for none) for N frames; "click OBJECT METHOD [INT]" clicks a UI button.
/// </summary>
public static class Program
{
    private static int frame;

    public static void Main(string[] args)
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainScene");
        Run(new KeyCode[0], 2); // the frame that loads the scene, then the one that starts it
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length >= 3 && words[0] == "click")
            {
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.Error.WriteLine("no active object named " + words[1]);
                }
                else
                {
                    target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : (object)null);
                }
            }
            else if (words.Length >= 1)
            {
                KeyCode[] keys = words[0] == "-" ? new KeyCode[0] : words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
                Run(keys, words.Length > 1 ? int.Parse(words[1]) : 1);
            }
            Console.WriteLine($"frame {frame} " + Scenes.Screen());
        }
    }

    private static void Run(KeyCode[] keys, int frames)
    {
        for (int i = 0; i < frames; i++, frame++)
        {
            Engine.RunFrame(keys);
        }
    }
}
