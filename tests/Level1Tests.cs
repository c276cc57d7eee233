/*
 * Plays Level1 end to end through Game.Step, the same typed lines the example reads. The tests
 * check what the scripts change: walking and facing, jumping, the saw, picking items up, healing
 * patients, the timer and the dialogue. The constructor loads the menu and presses start, so each
 * test begins on a freshly built Level1. Places are reached by walking, at the 0.1 units a frame
 * that the walking test confirms.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level1 as the example lays it out, played with typed lines.
public class Level1Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this rebuild runs before every one.
    /// </summary>
    public Level1Tests()
    {
        SceneManager.onLoad = Game.Build;
        SceneManager.LoadScene("Menu");
        Game.Step("start");
    }

    static float X => Game.player.transform.position.x;
    /// <summary>
    /// This turns a distance into frames at 0.1 units each. From x = 0, Go(5.5f) sends "right 55",
    /// and from 13.5 Go(10) sends "left 35".
    /// </summary>
    static void Go(float x) => Game.Step($"{(x > X ? "right" : "left")} {Math.Round(Math.Abs(x - X) * 10)}");
    static void At(float x, string keys)
    {
        Go(x);
        Game.Step(keys);
    }

    /// <summary>
    /// This looks for objects with the tag, active or not. A destroyed object leaves
    /// Engine.objects, so a collected item stops counting.
    /// </summary>
    static bool Has(string tag) => Engine.objects.Any(o => o.tag == tag);

    [Fact]
    public void WalkingMovesAndTurnsThePlayer()
    {
        Game.Step("right 10");
        Assert.Equal((1f, 0f), ((float)Math.Round(X, 3), Game.player.transform.eulerAngles.y));
        Game.Step("left 10");
        Assert.Equal((0f, 180f), ((float)Math.Round(X, 3), Game.player.transform.eulerAngles.y));
    }

    [Fact]
    public void JumpingNeedsGroundUnderfoot()
    {
        var body = Game.player.GetComponent<Rigidbody2D>();
        var animator = Game.player.GetComponent<Animator>();
        Game.Step("wait");
        Game.Step("jump");
        Assert.True(body.velocity.y > 0);
        Assert.Equal("Jump", animator.triggers.Single());
        // This walks to x = -4, past the ground's left edge at -2, where a jump must add no second
        // trigger.
        Go(-4);
        Game.Step("jump");
        Assert.Single(animator.triggers);
    }

    [Fact]
    public void TheSawKillsTheCadaverAndFreesItsHeart()
    {
        var movement = Game.player.GetComponent<Movement>();
        Game.Step("click 5");
        Assert.True(movement.Armanim.bools["IsAttacking"]);
        Assert.Equal("Attacking", movement.Armanim.triggers.Single());
        Assert.Same(movement.soundFX[0], Game.player.GetComponent<AudioSource>().played.Single());
        var cadaver = Game.Find<LimbFallOff>();
        Go(5);
        Assert.True(cadaver.bodyAlive.enabled);
        // At x = 5.5 the Arm box spans 6.0 to 6.6 and meets the cadaver's 6.25 to 7.75. At x = 5
        // it reached only 6.1.
        Go(5.5f);
        Assert.True(cadaver.bodyDead.enabled && !cadaver.bodyAlive.enabled);
        Assert.False(cadaver.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(Has("Heart"));
        var y = cadaver.transform.position.y;
        // The body is no longer kinematic, yet its y stays the same, since this engine never moves
        // bodies by velocity.
        Game.Step("wait 20");
        Assert.Equal(y, cadaver.transform.position.y);
    }

    [Fact]
    public void ECollectsItemsButNoPatient()
    {
        At(13.5f, "e");
        Assert.Equal("Brain Count: 1", Game.texts[5].text);
        Assert.False(Has("Brain"));
        foreach (var patient in new[] { 3f, 17f }) At(patient, "e");
        Assert.True(Has("Grandma") && Has("NoLegs"));
        Assert.Equal("Head Count: 0", Game.texts[0].text);
    }

    [Fact]
    public void RHealsAPatientOnlyWithWhatTheyNeed()
    {
        var manager = Game.Find<lvl1manager>();
        At(3, "r");
        Assert.False(Game.completes[0].activeSelf);
        At(8, "e");
        At(3, "r");
        Assert.True(Game.completes[0].activeSelf && !manager.alert.activeSelf);
        // Three legs are not enough for NoLegs at x = 17; the fourth, from x = 26, is.
        foreach (var leg in new[] { 20f, 22f, 24f }) At(leg, "e");
        At(17, "r");
        Assert.False(Game.completes[2].activeSelf);
        At(26, "e");
        At(17, "r");
        Assert.True(Game.completes[2].activeSelf && !manager.alert3.activeSelf);
        At(13.5f, "e");
        Go(10);
        Assert.False(Game.winPanel.activeSelf);
        Game.Step("r");
        Assert.True(Game.winPanel.activeSelf);
        Assert.False(Game.texts[0].gameObject.activeInHierarchy);
    }

    [Fact]
    public void RunningOutOfTimeShowsTheFailPanel()
    {
        // 50 frames make 1 s, taking the 60 s start down to 59. The next 3000 frames add 60 s
        // more.
        Game.Step("wait 50");
        Assert.Equal("Life Expectancy: 59", Game.texts[6].text);
        Assert.False(Game.failPanel.activeSelf);
        Game.Step("wait 3000");
        Assert.True(Game.failPanel.activeSelf);
        Game.Step("restart");
        Assert.False(Game.failPanel.activeSelf);
    }

    [Fact]
    public void TheDialogueFollowsTheSixSteps()
    {
        Game.Step("wait");
        var lines = Game.Find<textBoxManager>().textLine;
        Assert.Equal(6, lines.Length);
        // Each line must show before the walk to the next spot.
        foreach (var (x, line) in new[] { 3, 5.5f, 3, 10, 13.5f, 10 }.Zip(lines))
        {
            Assert.Equal(line, Game.texts[7].text);
            Go(x);
        }
        Assert.False(Game.textBox.activeSelf);
    }
}
