/*
 * Checks the rules beneath the jobs: input ignored until the cut scene ends, movement bounds, the
 * puke lockout, the junk stages, the runner's air checks, frame-rate independence and obstacle
 * removal. The food tests choose which side to press by looking up each shown sprite in FoodValue.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Video;
using Xunit;
using static Game;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void Up_or_W_does_nothing_until_the_cut_scene_ends()
    {
        Play.Start("1st_scene");
        // Up and W are tried both before and after 3.1 s and around the dialogue keys; none of
        // them may leave the scene.
        Run("UpArrow", "W", "RightArrow", "LeftArrow", "wait 3.1", "UpArrow", "W");
        Assert.Equal("1st_scene", Scene);

        // After sequenceEnd, W alone is enough.
        Run("send GameManager sequenceEnd", "W");
        Assert.Equal("Mini_game_1", Scene);
    }

    [Fact]
    public void Shooter_player_moves_only_once_started_and_stops_at_xBound()
    {
        Play.Start("Mini_game_1");
        var player = Obj("player").transform;
        // Before start_game a second of RightArrow neither moves the player nor fires.
        Run("RightArrow 1");
        Assert.Equal(0, player.position.x);
        Assert.Empty(All("turd(Clone)"));

        Run("send GameManager start_game", "RightArrow 1");
        // Movement is about 5 units per second and is clamped at ±8: another second right stops at
        // 8, four seconds left stop at -8.
        Assert.Equal(5, player.position.x, 1);
        Run("RightArrow 1");
        Assert.Equal(8, player.position.x);
        Run("LeftArrow 4");
        Assert.Equal(-8, player.position.x);
    }

    [Fact]
    public void Puke_food_blocks_input_for_a_second_then_brings_the_cat_back()
    {
        Play.Start("Mini_game_2");
        Run("send GameManager start_game", "wait 0.5");
        // Presses the first side whose food is worth under 15, so never a hairball, every 0.3 s
        // until a hairball shows, then returns that side.
        int Hairball()
        {
            int side;
            while ((side = System.Array.FindIndex(Foods, f => Sprite(f) == "hairball")) < 0)
            {
                Run(FoodKeys[System.Array.FindIndex(Foods, f => FoodValue[Sprite(f)] < 15)], "wait 0.3");
            }
            return side;
        }
        var side = Hairball();
        var cat = Sprite("cat");

        Run(FoodKeys[side]);
        Assert.Equal("vomitCat", Sprite("cat"));
        Assert.True(Get<AudioSource>("catPukeSound").isPlaying);
        // While the cat pukes, pressing the other two sides neither shows nomnom1 nor changes any
        // food.
        Run("wait 0.3");
        var shown = Foods.Select(Sprite).ToList();
        Run(FoodKeys[(side + 1) % 3], FoodKeys[(side + 2) % 3]);
        Assert.False(Obj("nomnom1").activeSelf);
        Assert.Equal(shown, Foods.Select(Sprite));

        // By 0.9 s after the hairball the cat is back and presses are eaten again.
        Run("wait 0.6");
        Assert.Equal(cat, Sprite("cat"));
        Run(FoodKeys[(side + 1) % 3]);
        Assert.True(Obj("nomnom1").activeSelf);

        // time runs out while the cat pukes: the muscle cat stays
        side = Hairball();
        // The hairball is eaten with under half a second left, so the puke outlasts the timer.
        Until(() => Get<game_2_timer>("GameManager").timeRemaining < 0.5f, 60);
        Run(FoodKeys[side], "wait 1");
        Assert.Equal("muscleCat", Sprite("cat"));
    }

    [Fact]
    public void Every_third_junk_inflates_the_cat_and_the_twelfth_pops_it()
    {
        Play.Start("Mini_game_2");
        Run("send GameManager start_game", "wait 0.5");
        var camera = Obj("Main Camera").transform;
        int junk = 0;
        float eaten = 0;
        // Junk (worth 10) is preferred, else a 5-point food. The sprite number is junk / 3 + 1, so
        // after 7 junk the cat shows cat3.
        while (junk < 12)
        {
            Assert.False(Obj("video_screen").activeSelf);
            Assert.Equal("cat" + (junk / 3 + 1), Sprite("cat"));
            var side = System.Array.FindIndex(Foods, f => FoodValue[Sprite(f)] == 10);
            if (side < 0)
            {
                side = System.Array.FindIndex(Foods, f => FoodValue[Sprite(f)] == 5);
            }
            eaten += FoodValue[Sprite(Foods[side])];
            junk += FoodValue[Sprite(Foods[side])] == 10 ? 1 : 0;
            Run(FoodKeys[side]);
            // at the last stage every round shakes the screen
            Assert.Equal(junk is >= 9 and < 12, camera.position != new Vector3());
            Run("wait 0.3");
        }

        // After the twelfth junk the video plays and the frames and slider hide; the load then
        // comes between 2.9 s and 3.1 s after the last press.
        Assert.True(Get<VideoPlayer>("video_screen").isPlaying);
        Assert.False(Obj("frames").activeSelf);
        Assert.False(Obj("timeSlider").activeSelf);
        LoadsMiniGame3After(2.6f, eaten);
    }

    [Fact]
    public void Runner_neither_jumps_nor_crouches_in_the_air()
    {
        Play.Start("Runner");
        var player = Obj("player");
        var body = player.GetComponent<Rigidbody2D>();
        // In mid-jump, vertical velocity must keep dropping across a W press, so a second W adds
        // no lift.
        Run("wait 0.5", "W", "wait 0.2");
        var rising = body.velocity.y;
        Run("W");
        Assert.True(body.velocity.y < rising);
        Run("S");
        Assert.False(player.GetComponents<BoxCollider2D>()[0].enabled);
    }

    [Fact]
    public void Runner_jumps_as_high_at_any_frame_rate()
    {
        Play.Start("Runner");
        var player = Obj("player").transform;
        // Peak waits for the ground, presses W for one frame of the given step and keeps the
        // highest y over the next second. The peaks at 50 and 100 frames per second must match to
        // one decimal place.
        float Peak(float step)
        {
            Until(() => player.position.y < -2.49f, 2);
            Engine.Frame(step, KeyCode.W);
            var top = player.position.y;
            for (var t = 0f; t < 1; t += step)
            {
                Engine.Frame(step);
                top = System.Math.Max(top, player.position.y);
            }
            return top;
        }
        Assert.Equal(Peak(1f / 50), Peak(1f / 100), 1);
    }

    [Fact]
    public void Obstacles_are_removed_past_leftBound()
    {
        Play.Start("Runner");
        Until(() => All("box(Clone)").Count + All("cone(Clone)").Count > 0, 3.1f);
        var obstacle = Engine.Objects.Last().transform;
        // Just past -11.9 the obstacle still exists; once below -12 it has been removed.
        Until(() => obstacle.position.x < -11.9f, 10);
        Assert.Contains(obstacle.gameObject, Engine.Objects);
        Until(() => obstacle.position.x < -12, 1);
        Assert.DoesNotContain(obstacle.gameObject, Engine.Objects);
    }
}
