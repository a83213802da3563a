using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes the way a player does and reads what the player would see.</summary>
static class Game
{
    public static readonly Dictionary<string, float> FoodValue = new Dictionary<string, float>
    {
        ["burger"] = 10, ["fries"] = 10, ["pizza"] = 10, ["fish"] = 5, ["milk"] = 5, ["hairball"] = 15
    };

    public static readonly string[] FoodKeys = { "LeftArrow", "UpArrow", "RightArrow" };
    public static readonly string[] Foods = { "foodLeft", "foodMiddle", "foodRight" };

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Play.Run(line);
        }
    }

    /// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
    public static void Until(Func<bool> condition, float seconds)
    {
        for (var t = 0f; !condition(); t += Play.Step)
        {
            Assert.True(t < seconds, "did not happen in " + seconds + " s");
            Engine.Frame(Play.Step);
        }
    }

    /// <summary>
    /// The food game's end: Mini_game_3 loads after next_level's 3 s wait, which ends in
    /// 0.2 s from here, and the shared score gets what was eaten.
    /// </summary>
    public static void LoadsMiniGame3After(float seconds, float eaten)
    {
        Run("wait " + seconds);
        Assert.Equal("Mini_game_2", Scene);
        Run("wait 0.2");
        Assert.Equal("Mini_game_3", Scene);
        Assert.Equal((int)eaten, Shared);
    }

    public static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    public static List<GameObject> All(string name) => Engine.Objects.Where(o => o.name == name).ToList();

    public static T Get<T>(string name) => Obj(name).GetComponent<T>();

    public static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;

    public static string Scene => SceneManager.GetActiveScene().name;

    public static int Shared => singleton_script.instance.xp_score;
}
