using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The engine's part for the game: it loads the scenes and turns typed lines into frames, held
/// keys and scene events.
/// </summary>
public static class Play
{
    public const float Step = 1f / 50;

    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start(args.Length > 0 ? args[0] : "Main_menu");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>Empties the world, puts in the score object as the first scene holds it, and loads the scene.</summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.SceneLoader = Scenes.Build;
        new GameObject("singletonInstance").AddComponent<singleton_script>();
        SceneManager.LoadScene(scene);
        Engine.LoadPending();
    }

    /// <summary>
    /// One line: KEY [KEY ...] [SECONDS], wait SECONDS, send OBJECT METHOD or show.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words.Length == 1 && words[0] == "show")
        {
            Show();
        }
        else if (words.Length == 2 && words[0] == "wait" && Seconds(words[1]) is float wait)
        {
            Hold(wait);
        }
        else if (words.Length == 3 && words[0] == "send")
        {
            var target = GameObject.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no object " + words[1]);
            }
            else
            {
                target.SendMessage(words[2]);
            }
        }
        else if (Keys(words) is KeyCode[] keys)
        {
            // held for one frame or for the seconds given, then released for a frame
            Hold(Seconds(words[^1]) ?? Step, keys);
            Hold(Step);
        }
        else
        {
            Console.WriteLine("can't read: " + line);
        }
    }

    static float? Seconds(string word) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : null;

    static KeyCode[] Keys(string[] words)
    {
        var names = Seconds(words[^1]) == null ? words : words[..^1];
        var keys = new List<KeyCode>();
        foreach (var name in names)
        {
            if (!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key) || char.IsDigit(name[0]))
            {
                return null;
            }
            keys.Add(key);
        }
        return keys.Count > 0 ? keys.ToArray() : null;
    }

    static void Hold(float seconds, params KeyCode[] keys)
    {
        for (var i = 0; i < Math.Max(1, (int)Math.Round(seconds / Step)); i++)
        {
            Engine.Frame(Step, keys);
        }
    }

    /// <summary>Every active scene object with what a player would see of it.</summary>
    static void Show()
    {
        foreach (var o in Engine.Objects.Where(o => o.activeSelf))
        {
            var p = o.transform.position;
            var seen = o.GetComponents<Component>().Select(Describe).Where(d => d != null);
            Console.WriteLine($"  {o.name} ({p.x:0.##}, {p.y:0.##}) {string.Join(", ", seen)}");
        }
    }

    static string Describe(Component c) => c switch
    {
        SpriteRenderer r => $"sprite {r.sprite?.name} {(r.enabled ? "shown" : "hidden")}",
        Animator a => $"animator {a}",
        Animation a => a.isPlaying ? "animation played" : null,
        AudioSource a => a.isPlaying ? "sound played" : null,
        VideoPlayer v => v.isPlaying ? "video played" : null,
        PlayableDirector d => d.state == PlayState.Playing ? "timeline played" : null,
        Slider s => $"slider {s.value:0.##}",
        TextMeshProUGUI t => $"text {t.text} {t.color}",
        BoxCollider2D b => b.enabled ? "collider on" : "collider off",
        MonoBehaviour m => m.GetType().Name + string.Concat(m.GetType().GetFields()
            .Where(f => f.FieldType.IsPrimitive).Select(f => $" {f.Name}={f.GetValue(m)}")),
        _ => null
    };
}
