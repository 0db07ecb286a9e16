// The host's part: registers the scenes, loads the one named by the first argument and plays the frames typed on standard input.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args[0]);
        for (string line; (line = System.Console.ReadLine()) != null;)
            Play(line);
    }

    // "UpArrow LeftArrow x25" holds those keys for 25 frames ("-" holds none), "click METHOD ARG" presses a button, "show" prints the scene
    public static void Play(string line)
    {
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "show")
            Show();
        else if (words[0] == "click")
            Click(words[1], words.Skip(2).FirstOrDefault());
        else
        {
            int frames = words[^1][0] == 'x' ? int.Parse(words[^1].Substring(1)) : 1;
            var keys = words.Where(w => w != "-" && w[0] != 'x').Select(System.Enum.Parse<KeyCode>).ToArray();
            for (int i = 0; i < frames; i++)
                Engine.Frame(keys);
        }
    }

    // a UI button: the public method of each active script that has it, then a frame
    static void Click(string method, string argument)
    {
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            var m = script.GetType().GetMethod(method);
            m?.Invoke(script, m.GetParameters().Select(p => System.Convert.ChangeType(argument, p.ParameterType)).ToArray());
        }
        Engine.Frame();
    }

    static void Show()
    {
        foreach (var t in Object.FindObjectsOfType<Transform>())
            System.Console.WriteLine($"{t.name} ({t.position.x:0.##}, {t.position.y:0.##}) {t.GetComponent<Text>()?.text} {t.GetComponent<Animator>()}".TrimEnd());
    }
}
