using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// What the scene files hold: each scene's objects with their inspector values, tags and prefabs.
/// Art is not drawn here; each sprite is a blank one with a name.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine("scene " + name);
        switch (name)
        {
            case "Main_menu": Add<main_menu_manager>(Make("MainMenu")); break;
            case "1st_scene": Intro(); break;
            case "Mini_game_1": Shooter(); break;
            case "Mini_game_2": Food(); break;
            case "Mini_game_3": Whack(); break;
            case "Runner": Runner(); break;
            // An unknown name only logs it; no objects are made and nothing is thrown.
            default: Console.WriteLine("no scene " + name); break;
        }
    }

    static void Intro()
    {
        var pawLeft = Thing("pawLeft", -2, 0, "Paws", false);
        // Hidden as well as inactive; JobTests expects the end sequence to have enabled it by the
        // time pawRight shows.
        pawLeft.GetComponent<SpriteRenderer>().enabled = false;
        var blueball = Thing("blueball", -1, 1, "Balls", false);
        Add<Animation>(blueball);
        var godCat = Thing("godCat", 0, 2, "Final", false);
        Add<Animation>(godCat);
        Add<final_scene_manager>(Make("EndManager", tag: "EndManager"), ("blueball", blueball),
            ("redball", Thing("redball", 1, 1, active: false)), ("godCat", godCat), ("pawLeft", pawLeft),
            ("pawRight", Thing("pawRight", 2, 0, active: false)));
        Add<game_manager>(Make("GameManager"), ("heavenDialogue", Thing("heavenDialogue", 0, -3, active: false)),
            ("hellDialogue", Thing("hellDialogue", 0, -3, active: false)),
            ("panSequence", Add<PlayableDirector>(Make("panSequence"))));
    }

    static void Shooter()
    {
        var poof = Prefab("poof");
        Add<game_1_poof>(poof);
        var enemy = Prefab("enemy");
        Add<BoxCollider2D>(enemy);
        Add<game_1_enemy_controller>(enemy, ("moveSpeed", 3f), ("poof", poof));
        var turd = Prefab("turd");
        Add<BoxCollider2D>(turd, ("size", new Vector2(0.5f, 0.5f)));
        // Gravity scale 0 keeps shots level, since Physics2D.Step pulls each active body down by
        // gravity times this scale.
        Add<Rigidbody2D>(turd, ("gravityScale", 0f));
        Add<game_1_turd_controller>(turd, ("moveSpeed", 10));

        var manager = Make("GameManager", tag: "GameManager");
        Add<Animator>(Make("TransitionScreen", tag: "TransitionScreen"));
        var player = Thing("player", 0, -4);
        var controller = Add<game_1_player_controller>(player, ("moveSpeed", 5), ("turdInterval", 1f),
            ("projectile", turd), ("xBound", 8), ("beforePoop", Art("beforePoop")), ("afterPoop", Art("afterPoop")),
            ("poopShootSound", Sound("poopShootSound")));
        var game = Add<game_1_game_manager>(manager, ("enemies", new[] { enemy }), ("waypoints1", Path(4)),
            ("waypoints2", Path(2.5f)), ("waypoints3", Path(1)), ("player", controller),
            ("increaseEnemyCountBy", 1));
        Add<game_1_timer>(manager, ("timeRemaining", 60f), ("game_manager", game), ("timeSlider", Add<Slider>(Make("timeSlider"))),
            ("timeText", Add<TextMeshProUGUI>(Make("timeText"))), ("timer", Sound("timerSound")));
        // The controller and the game manager refer to each other, so this field is filled only
        // once both exist.
        Set(controller, "game_manager", game);
    }

    /// <summary>
    /// One row of two points at x = -7 and 7; Path(2.5f) gives (-7, 2.5) and (7, 2.5).
    /// </summary>
    static Transform[] Path(float y) => new[] { Make("waypoint", -7, y).transform, Make("waypoint", 7, y).transform };

    static void Food()
    {
        var foods = new List<FoodRandomiser.foodData>();
        // The sprite name is also the cat sprite type; the tests treat 10 as junk, 5 as plain food
        // and the hairball, 15, as the one that makes the cat puke.
        foreach (var (art, value) in new[] { ("burger", 10f), ("fries", 10f), ("pizza", 10f), ("fish", 5f), ("milk", 5f), ("hairball", 15f) })
        {
            foods.Add(new FoodRandomiser.foodData { foodSprite = Art(art), foodValue = value, catSpriteType = art });
        }
        var video = Make("video_screen", active: false);
        var manager = Make("GameManager", tag: "GameManager");
        // The camera starts at the origin; the tests read any other position as a shake.
        var game = Add<FoodRandomiser>(manager, ("foodSpriteArray", foods), ("spriteRendererA", Food("foodLeft", -3)),
            ("spriteRendererB", Food("foodMiddle", 0)), ("spriteRendererC", Food("foodRight", 3)),
            ("vomitSprite", Art("vomitCat")), ("catSprites", new[] { Art("cat1"), Art("cat2"), Art("cat3"), Art("cat4") }),
            ("boom_video", Add<VideoPlayer>(video)), ("video_screen", video), ("muscleCat", Art("muscleCat")),
            ("screen_Shake", Add<Screen_shake>(Make("Main Camera"))), ("nomnom1", Thing("nomnom1", 0, 1, active: false)),
            ("nomnom2", Thing("nomnom2", 0, 1, active: false)), ("frames", Thing("frames", 0, 0)),
            ("spriteRendererCat", Thing("cat", 0, 2).GetComponent<SpriteRenderer>()),
            ("catEatingSound", Sound("catEatingSound")), ("catInflatingSound", Sound("catInflatingSound")),
            ("catPukeSound", Sound("catPukeSound")));
        Add<game_2_timer>(manager, ("timeRemaining", 60f), ("game_manager", game), ("timeSlider", Add<Slider>(Make("timeSlider"))),
            ("timeText", Add<TextMeshProUGUI>(Make("timeText"))), ("timer", Sound("timerSound")));
        Add<Animator>(Make("LevelFinish", tag: "LevelFinish"));
        var health = Make("FoodManager", tag: "FoodManager");
        Add<Slider>(health);
        Add<HealthManager>(health, ("foodRandomiser", game));
    }

    static SpriteRenderer Food(string name, float x)
    {
        var food = Thing(name, x, -2).GetComponent<SpriteRenderer>();
        food.enabled = false;
        return food;
    }

    static void Whack()
    {
        var cat = Thing("cat", -2, 0);
        Add<BoxCollider2D>(cat);
        Add<Animator>(cat);
        Add<game3_catScript>(cat, ("catWhacked", Art("catWhacked")));
        var human = Thing("human", 2, 0);
        Add<BoxCollider2D>(human);
        // No gravity, so the whacked human's push upward is not pulled back down.
        Add<Rigidbody2D>(human, ("gravityScale", 0f));
        Add<Animator>(human);
        Add<game_3_humanScript>(human, ("humanWhacked", Art("humanWhacked")));
        Add<game_3_player>(Thing("player", 0, -3));
    }

    static void Runner()
    {
        // The ground top is -4 + 1/2 = -3.5; the standing collider, 2 high, has its bottom at -2.5
        // - 1 = -3.5, so the player starts at rest.
        var ground = Thing("ground", 0, -4, "ground");
        Add<BoxCollider2D>(ground, ("size", new Vector2(30, 1)));
        var player = Thing("player", -5, -2.5f);
        Add<Rigidbody2D>(player);
        // Added first, since the tests take GetComponents()[0] as the crouch collider; size 1 and
        // offset -0.5 put its bottom at -3.5 too, so a swap keeps the feet down.
        var crouch = Add<BoxCollider2D>(player, ("offset", new Vector2(0, -0.5f)));
        crouch.enabled = false;
        var stand = Add<BoxCollider2D>(player, ("size", new Vector2(1, 2)));
        Add<mini_game_2_player>(player, ("jumpSpeed", 8f), ("crouchCollider", crouch), ("standCollider", stand));
        // The tests expect move_left.speed to be speed times 1.5: 6 for a box, 9 for a cone.
        Add<ObstacleSpawner>(Make("ObstacleSpawner", 10, -3), ("obstaclePrefab", new[] { Obstacle("box", 4), Obstacle("cone", 6) }),
            ("minSpawnInterval", 1f), ("maxSpawnInterval", 3f), ("speedModifier", 1.5f));
        Add<time_manager>(Make("time_manager"), ("timeRemaining", 30f), ("timeSlider", Add<Slider>(Make("timeSlider"))));
    }

    static GameObject Obstacle(string name, float speed)
    {
        var obstacle = Prefab(name);
        Add<BoxCollider2D>(obstacle);
        Add<Obstacles>(obstacle, ("speed", speed));
        Add<move_left>(obstacle, ("leftBound", -12f));
        return obstacle;
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    /// <summary>An object with its art.</summary>
    static GameObject Thing(string name, float x, float y, string tag = "Untagged", bool active = true)
    {
        var o = Make(name, x, y, tag, active);
        Add<SpriteRenderer>(o, ("sprite", Art(name)));
        return o;
    }

    static GameObject Prefab(string name)
    {
        var o = GameObject.Prefab(name);
        Add<SpriteRenderer>(o, ("sprite", Art(name)));
        return o;
    }

    static AudioSource Sound(string name) => Add<AudioSource>(Make(name));

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>Adds a component with inspector values; private serialized fields are set as Unity's loader does.</summary>
    static T Add<T>(GameObject o, params (string field, object value)[] values) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        foreach (var (field, value) in values)
        {
            Set(c, field, value);
        }
        return c;
    }

    /// <summary>
    /// A field name that does not exist makes GetField return null and this line throw
    /// NullReferenceException; a value that cannot become the field's type makes SetValue throw
    /// ArgumentException.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
