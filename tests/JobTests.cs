/*
 * Plays each scene from its start with keys, timed waits and sent messages, then asserts what a
 * player would see: the active scene, active objects, sprites, slider and text values, and the
 * shared score in singleton_script. Timings are pinned by bracketing: one assertion just before an
 * expected moment and its opposite just after. Where the moment is not fixed, Until steps frames
 * while reading live fields such as score or timeRemaining.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static Game;

/// <summary>One test for each job of the game, started as a player starts it.</summary>
public class JobTests
{
    [Fact]
    public void Menu_loads_the_intro_at_any_key()
    {
        Play.Start("Main_menu");
        // A second without input must leave the menu in place, so the scene change below comes
        // from the key press and not from a timer.
        Run("wait 1");
        Assert.Equal("Main_menu", Scene);

        Run("Space");
        Assert.Equal("1st_scene", Scene);
    }

    [Fact]
    public void Intro_shows_a_dialogue_pans_and_plays_the_end_sequence()
    {
        Play.Start("1st_scene");
        // The arrows switch between the two dialogues: each press shows one and hides the other.
        Run("RightArrow");
        Assert.True(Obj("heavenDialogue").activeSelf);
        Assert.False(Obj("hellDialogue").activeSelf);

        Run("LeftArrow");
        Assert.False(Obj("heavenDialogue").activeSelf);
        Assert.True(Obj("hellDialogue").activeSelf);
        // The pan sequence is still paused at 2.9 s and playing by 3.1 s.
        Run("wait 2.9");
        Assert.Equal(PlayState.Paused, Get<PlayableDirector>("panSequence").state);
        var plays = 0;
        // The handler is attached after the pause check, so plays counts only the start seen at
        // the 3 s mark; the extra second proves it does not start again.
        Get<PlayableDirector>("panSequence").played += d => plays++;
        Run("wait 0.2");
        Assert.Equal(PlayState.Playing, Get<PlayableDirector>("panSequence").state);
        Run("wait 1");
        Assert.Equal(1, plays);

        // Sending sequenceEnd starts a timed chain of reveals: the paws appear between 4 s and 4.2
        // s, the balls between 5.5 s and 5.7 s, and the god cat's animation between 6.5 s and 6.7
        // s after the message.
        Run("send GameManager sequenceEnd", "wait 4");
        Assert.False(Obj("pawLeft").activeSelf);
        Run("wait 0.2");
        Assert.True(Obj("pawRight").activeSelf);
        // The paw must be both active and rendered to be seen.
        Assert.True(Get<SpriteRenderer>("pawLeft").enabled);
        Run("wait 1.3");
        Assert.False(Obj("blueball").activeSelf);
        Run("wait 0.2");
        Assert.True(Obj("redball").activeSelf);
        Assert.True(Get<Animation>("blueball").isPlaying);
        Run("wait 0.8");
        Assert.False(Obj("godCat").activeSelf);
        Run("wait 0.2");
        Assert.True(Get<Animation>("godCat").isPlaying);

        // Once the chain has run, the up arrow loads the first mini game.
        Run("UpArrow");
        Assert.Equal("Mini_game_1", Scene);
    }

    [Fact]
    public void Shooter_hits_enemies_counts_down_and_hands_the_score_on()
    {
        Play.Start("Mini_game_1");
        // Both components sit on the GameManager object; their score and timeRemaining fields end
        // the Until loops below.
        var game = Get<game_1_game_manager>("GameManager");
        var timer = Get<game_1_timer>("GameManager");
        Run("send GameManager start_game");
        // start_game swaps the player's sprite. At 5 units per second (see RuleTests) the player
        // reaches the right bound of 8 after 1.6 s of the 4.5 s and stays there.
        Assert.Equal("afterPoop", Sprite("player"));

        // at the right bound the shots pass by the enemies
        Run("RightArrow 4.5");
        Assert.Equal("beforePoop", Sprite("player"));
        // At least four shots spawn in 4.5 s, and enemies appear on exactly three rows, y = 1, 2.5
        // and 4.
        Assert.True(All("turd(Clone)").Count >= 4);
        var enemies = All("enemy(Clone)");
        Assert.Equal(new[] { 1f, 2.5f, 4f }, enemies.Select(e => e.transform.position.y).Distinct().OrderBy(y => y));
        var x = enemies[0].transform.position.x;
        Run("wait 0.1");
        Assert.NotEqual(x, enemies[0].transform.position.x);
        // About five seconds in: 55 s left of a 60 s round gives 0.917, inside the asserted slider
        // range.
        Assert.InRange(Get<Slider>("timeSlider").value, 0.9f, 0.94f);
        Assert.Equal("55", Get<TextMeshProUGUI>("timeText").text);

        // Moving left 1.6 s brings the player under the enemies.
        Run("LeftArrow 1.6");
        var before = Engine.Objects.ToList();
        Until(() =>
        {
            if (game.score == 0)
            {
                // The snapshot is retaken on every frame while score is 0, so before holds the
                // world as it was just before the first hit.
                before = Engine.Objects.ToList();
            }
            return game.score > 0;
        }, 20);
        // a shot removes each enemy it touches, and itself
        var gone = before.Except(Engine.Objects).ToList();
        Assert.Single(gone, o => o.name == "turd(Clone)");
        Assert.Equal(game.score, gone.Count(o => o.name == "enemy(Clone)"));
        // The shared score grows by two per hit during play.
        Assert.Equal(2 * game.score, Shared);
        // The poof effect is still there after 0.9 s and gone after 1.1 s.
        var poof = Obj("poof(Clone)");
        Run("wait 0.9");
        Assert.Contains(poof, Engine.Objects);
        Run("wait 0.2");
        Assert.DoesNotContain(poof, Engine.Objects);

        Run("RightArrow 2");
        // The timer sound is silent at 10.1 s remaining and playing 0.2 s later; the text is black
        // by 0.5 s after that.
        Until(() => timer.timeRemaining < 10.1f, 60);
        Assert.False(Get<AudioSource>("timerSound").isPlaying);
        Run("wait 0.2");
        Assert.True(Get<AudioSource>("timerSound").isPlaying);
        Run("wait 0.5");
        Assert.Equal(Color.black, Get<TextMeshProUGUI>("timeText").color);

        Until(() => timer.timeRemaining == 0, 11);
        // When the timer reaches zero, one more point per hit is added, giving three per hit.
        Assert.Equal(3 * game.score, Shared);
        Run("wait 0.4");
        // The transition animator is in state 1 by 0.4 s, the scene changes between 0.4 s and 2 s,
        // and the shared score carries over unchanged.
        Assert.Equal(1, Get<Animator>("TransitionScreen").GetInteger("state"));
        Assert.Equal("Mini_game_1", Scene);
        var shared = Shared;
        Run("wait 1.6");
        Assert.Equal("Mini_game_2", Scene);
        Assert.Equal(shared, Shared);
    }

    [Fact]
    public void Food_eats_each_side_and_ends_with_the_muscle_cat_when_time_runs_out()
    {
        Play.Start("Mini_game_2");
        Run("send GameManager start_game");
        // The foods appear one at a time: left at start, middle by 0.2 s, right by 0.4 s, each a
        // different food.
        Assert.True(Get<SpriteRenderer>("foodLeft").enabled);
        Assert.False(Get<SpriteRenderer>("foodMiddle").enabled);
        Run("wait 0.2");
        Assert.False(Get<SpriteRenderer>("foodRight").enabled);
        Run("wait 0.2");
        Assert.True(Foods.All(f => Get<SpriteRenderer>(f).enabled));
        Assert.Equal(3, Foods.Select(Sprite).Distinct().Count());
        Assert.Equal("cat1", Sprite("cat"));
        Assert.True(Get<Slider>("timeSlider").value < 1);

        float eaten = 0;
        for (var side = 0; side < 3; side++)
        {
            // The value is read before the key press so it belongs to the food actually eaten, as
            // replacement foods may differ.
            eaten += FoodValue[Sprite(Foods[side])];
            Run(FoodKeys[side], "wait 1");
        }

        Until(() => Get<game_2_timer>("GameManager").timeRemaining == 0, 60);
        // At time zero the cat becomes the muscle cat, the slider hides and LevelFinish goes to
        // state 1.
        Assert.Equal("muscleCat", Sprite("cat"));
        Assert.False(Obj("timeSlider").activeSelf);
        Assert.Equal(1, Get<Animator>("LevelFinish").GetInteger("state"));
        Run("wait 0.5");
        Assert.True(Foods.All(f => !Get<SpriteRenderer>(f).enabled));
        // The foods are hidden by 0.5 s; LoadsMiniGame3After then places the load between 2.9 s
        // and 3.1 s after time ran out.
        LoadsMiniGame3After(2.4f, eaten);
    }

    [Fact]
    public void Health_slider_shows_the_cat_health_and_Space_logs_the_copy()
    {
        Play.Start("Mini_game_2");
        Run("send FoodManager ChangeCatHealth");
        // After ChangeCatHealth the FoodManager slider reads 100.
        Assert.Equal(100, Get<Slider>("FoodManager").value);

        var log = new StringWriter();
        var console = System.Console.Out;
        // Console output is redirected only around the Space press; the printed text must be
        // exactly 0.
        System.Console.SetOut(log);
        Run("Space");
        System.Console.SetOut(console);
        Assert.Equal("0", log.ToString().Trim());
    }

    [Fact]
    public void Whack_changes_the_cat_and_pushes_the_human_up()
    {
        Play.Start("Mini_game_3");
        Run("send cat changeToWhacked");
        // On the cat, changeToWhacked swaps the sprite, disables the collider and sets state_cat
        // to 3.
        Assert.Equal("catWhacked", Sprite("cat"));
        Assert.False(Get<BoxCollider2D>("cat").enabled);
        Assert.Equal(3, Get<Animator>("cat").GetInteger("state_cat"));

        Run("send human changeToWhacked", "wait 0.1");
        // The human uses the parameter state, set to 2, and rises above y = 2 within 0.1 s.
        Assert.Equal("humanWhacked", Sprite("human"));
        Assert.False(Get<BoxCollider2D>("human").enabled);
        Assert.Equal(2, Get<Animator>("human").GetInteger("state"));
        Assert.True(Obj("human").transform.position.y > 2);
    }

    [Fact]
    public void Runner_jumps_crouches_spawns_obstacles_and_counts_down()
    {
        Play.Start("Runner");
        var player = Obj("player");
        var colliders = player.GetComponents<BoxCollider2D>();
        Run("send time_manager startTimer", "wait 0.5");
        // Half a second lets the player settle on the ground at y = -2.5.
        Assert.Equal(-2.5f, player.transform.position.y, 3);

        // After one frame with S held the colliders have not swapped yet; they swap within the
        // next 0.02 s.
        Engine.Frame(Play.Step, KeyCode.S);
        Assert.True(colliders[0].enabled);
        Assert.False(colliders[1].enabled);
        Assert.Equal(-2.5f, player.transform.position.y, 3);
        Run("wait 0.02");
        Assert.False(colliders[0].enabled);
        Assert.True(colliders[1].enabled);

        // A jump lifts the player above -1 within 0.2 s, and a second jump works once the player
        // is back on the ground.
        Run("W", "wait 0.2");
        Assert.True(player.transform.position.y > -1);
        Until(() => player.transform.position.y < -2.49f, 2);
        Run("wait 0.1", "W", "wait 0.2");
        Assert.True(player.transform.position.y > -1);

        // A fresh scene restarts the spawn clock for the timing check.
        Play.Start("Runner");
        var time = 0f;
        Until(() => { time += Play.Step; return All("box(Clone)").Count + All("cone(Clone)").Count > 0; }, 3.1f);
        Assert.InRange(time, 1, 3.05f);
        // The newest object is taken as the spawned obstacle; its move_left speed is 1.5 times its
        // Obstacles speed, and the 0.02 s wait must move it by exactly one step at that speed.
        var obstacle = Engine.Objects.Last();
        var speed = obstacle.GetComponent<move_left>().speed;
        Assert.Equal(obstacle.GetComponent<Obstacles>().speed * 1.5f, speed);
        var x = obstacle.transform.position.x;
        Run("wait 0.02");
        Assert.Equal(x - speed * Play.Step, obstacle.transform.position.x, 3);

        var clock = Get<time_manager>("time_manager");
        Run("send time_manager startTimer", "wait 3");
        // A slider value of 0.9 after 3 s fits a 30 s timer (27/30); it reaches zero within 28
        // more seconds.
        Assert.Equal(0.9f, Get<Slider>("timeSlider").value, 2);
        Until(() => clock.timeRemaining == 0, 28);
        Assert.Equal(0, Get<Slider>("timeSlider").value);
    }

    [Fact]
    public void Shared_score_survives_a_scene_load()
    {
        Play.Start("Main_menu");
        // The menu object is gone after the load, but the same singletonInstance object remains
        // with the score of 5 raised on the menu.
        var keeper = GameObject.Find("singletonInstance");
        singleton_script.instance.IncreaseScore(5);
        Run("Space");

        Assert.Null(GameObject.Find("MainMenu"));
        Assert.Same(keeper, GameObject.Find("singletonInstance"));
        Assert.Equal(5, Shared);
    }
}
