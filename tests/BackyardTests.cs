/*
 * Drives the Backyard scene through the player's text commands and checks both the lines it prints
 * and the state of its objects. Each test gets a new instance whose constructor sends console
 * output into a buffer and rebuilds the scene, so every test starts at the intro. Play empties the
 * buffer first, so an assertion sees only what its own commands printed. Between commands, Named
 * and Counter reach into the live objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Player;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BackyardTests
{
    private readonly StringWriter _output = new StringWriter();

    /// <summary>
    /// The engine's frame counter survives the reload, so Time.time keeps rising across tests; the
    /// score test relies only on a difference of it.
    /// </summary>
    public BackyardTests()
    {
        Console.SetOut(_output);
        Start();
    }

    /// <summary>
    /// Runs the commands in the player's scene and returns what they printed.
    /// </summary>
    private string Play(params string[] commands)
    {
        _output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Run(command);
        return _output.ToString();
    }

    private static PointsCounter Counter => Named("Points Counter").GetComponent<PointsCounter>();

    [Fact]
    public void BackspaceAtTheIntroStartsARound()
    {
        Play("press Backspace");
        Assert.True(Named("Dog").activeSelf && Named("Timer").activeSelf);
        Assert.False(Named("Intro camera").activeSelf || Named("Startup logo").activeSelf || Named("Score screen").activeSelf);
    }

    [Fact]
    public void RReloadsAtTheIntroOnly()
    {
        // R reloads while the intro is up. Once Backspace has started a round, the same key prints
        // no loading line.
        Assert.Contains("loading Backyard", Play("press R"));
        Assert.DoesNotContain("loading", Play("press Backspace", "press R"));
    }

    [Fact]
    public void BackspaceDuringARoundRestarts()
    {
        Assert.Contains("loading Backyard", Play("press Backspace", "press Backspace"));
        Assert.False(Named("Dog").activeSelf);
    }

    [Fact]
    public void BarkingAwayFromGranpaOnlyBarks()
    {
        string output = Play("press Backspace", "press Fire2");
        Assert.Contains("Nose animates Bark", output);
        Assert.Matches("Dog plays Bark[1-4]", output);
        Assert.DoesNotContain("SwingArm", output);
    }

    [Fact]
    public void GranpaThrowsWhenBarkedAtWithNoStickOut()
    {
        Assert.Contains("Ojisan animates SwingArm", Play("press Backspace", "enter Dog Ojisan", "press Fire2"));
        Assert.True(Named("newStick").rigidbody.velocity.magnitude > 10);
        // A bark while that stick is out, whether in flight, on the ground or carried, must bring
        // no second throw.
        Assert.DoesNotContain("SwingArm", Play("press Fire2", "wait 3", "enter Dog newStick", "press Fire1", "press Fire2"));
    }

    [Fact]
    public void OnlyTheFirstGroundOrFenceContactIsALanding()
    {
        Play("press Backspace", "enter Dog Ojisan", "press Fire2");
        // A tree contact is not a landing; the fence contact that follows is.
        Named("newStick").SendMessage("OnCollisionEnter", new Collision { gameObject = Named("BackyardTree") });
        Assert.False(Counter.HasStickLanded);
        Named("newStick").SendMessage("OnCollisionEnter", new Collision { gameObject = Named("Fence") });
        Assert.True(Counter.HasStickLanded);
        // After StickThrown clears the flag, the same stick reaching the ground under the engine's
        // gravity must not set it again.
        Counter.StickThrown();
        Assert.Contains("newStick hits Ground", Play("wait 3"));
        Assert.False(Counter.HasStickLanded);
    }

    [Fact]
    public void FireOnePicksTheStickUpAndDropsIt()
    {
        // Three seconds let the thrown stick come to rest. Touching it and pressing Fire1 shows
        // the carried Stick, hides the tongue and destroys newStick, which Named then no longer
        // finds.
        Play("press Backspace", "enter Dog Ojisan", "press Fire2", "wait 3", "enter Dog newStick", "press Fire1");
        Assert.True(Named("Stick").activeSelf);
        Assert.False(Named("Tounge").activeSelf);
        Assert.Null(Named("newStick"));
        // The second Fire1 drops a new newStick at half scale, moving along +z.
        Play("press Fire1");
        Assert.False(Named("Stick").activeSelf);
        Assert.True(Named("Tounge").activeSelf);
        Assert.True(Named("newStick").rigidbody.velocity.z > 5);
        Assert.Equal(0.5f, Named("newStick").transform.localScale.x);
    }

    [Fact]
    public void ARetrievalScoresAgainstTheBestTimeAndAddsToTheTotal()
    {
        Play("press Backspace", "enter Dog Ojisan", "press Fire2");
        float thrown = Time.time;
        Play("wait 3");
        // The best is the distance at 5 units per second, doubled: 10 units apart gives 10 / 5 * 2
        // = 4.
        float best = Vector3.Distance(Named("Dog").transform.position, Named("newStick").transform.position) / 5.0f * 2.0f;
        Counter.TotalScore = 100;
        string output = Play("enter Dog newStick", "press Fire1", "move 0 3", "wait 1", "press Fire1", "enter newStick Ojisan");
        // For best 4 and 5 seconds since the throw, the expected score is (int)(4 / 5 * 400) =
        // 320.
        int score = (int)(best / (Time.time - thrown) * (int)(best * 100));
        Assert.Contains("Points Counter: " + score + "p\nTotal score: " + (100 + score), output);
    }

    [Fact]
    public void TheScoreFadesOutAndARetrievalShowsItAgain()
    {
        GUIText text = Named("Points Counter").guiText;
        Play("wait 1");
        Assert.InRange(text.material.color.a, 0.5f, 0.9f);
        Play("wait 4");
        Assert.True(text.material.color.a <= 0 && !Named("Points Counter").GetComponent<FadeOutText>().enabled);
        Named("Points Counter").SendMessage("StickRetrieved", false);
        Assert.Equal(1, text.material.color.a);
    }

    [Fact]
    public void TheDogPantsRunsAndJumps()
    {
        Assert.Contains("Dog plays Panting", Play("press Backspace", "wait 0.1"));
        var nose = Named("Nose").GetComponent<Animator>().Values;
        Assert.Equal(0f, nose["Speed"]);
        Assert.Contains("Dog plays Running", Play("move 0 5", "wait 0.1"));
        Assert.Equal(5f, Named("Main Camera").GetComponent<Animator>().Values["Speed"]);
        // With the jump lasting half a second, 0.2 seconds of motion stays in the air, so Running
        // must not play.
        string output = Play("move 0 0", "wait 0.1", "press Jump", "move 0 5", "wait 0.2");
        Assert.Contains("Dog plays Jumping", output);
        Assert.DoesNotContain("Running", output);
        Assert.Equal(false, nose["Grounded"]);
        // 0.4 seconds more passes the half second, and the dog is grounded and running again.
        Assert.Contains("Dog plays Running", Play("wait 0.4"));
        Assert.Contains("Dog plays Running", Play("press Jump", "wait 0.6"));
    }

    [Fact]
    public void TheRoundEndsWithTheScoreScreen()
    {
        Assert.Contains("Timer: Time: 59", Play("press Backspace", "wait 58.9"));
        Counter.TotalScore = 7;
        Assert.Contains("Timer hidden", Play("wait 0.2"));
        Assert.False(Named("Dog").activeSelf);
        Assert.True(Named("Intro camera").activeSelf);
        Assert.Equal("7 points!", Named("Score screen").guiText.text);
    }

    [Fact]
    public void BarkingAtTheTreeThenGranpaAdvancesTheTodoList()
    {
        GUIText todo = Named("Todo list").guiText;
        Play("press Backspace", "enter Dog BackyardTree", "press Fire2");
        Assert.Equal("2. Bark at granpa", todo.text);
        Play("press Fire2");
        Assert.Equal("2. Bark at granpa", todo.text);
        // Leaving the tree and then barking at Ojisan moves the list to its third item.
        Play("exit Dog BackyardTree", "enter Dog Ojisan", "press Fire2");
        Assert.Equal("3. Play fetch with granpa for a while.", todo.text);
    }

    [Fact]
    public void GranpaFacesTheDog()
    {
        // The player's motor moves the dog 0.1 along x per frame, 5 in all over 50 frames;
        // Ojisan's forward must then point at it.
        Play("press Backspace", "move 5 0", "wait 1");
        Vector3 toDog = Named("Dog").transform.position - Named("Ojisan").transform.position;
        toDog.Normalize();
        Assert.True(Vector3.Distance(toDog, Named("Ojisan").transform.forward) < 0.001f);
    }

    [Fact]
    public void TheSunTurnsSlowly()
    {
        Play("wait 10");
        Assert.InRange(Named("Sun").transform.forward.x, 0.10f, 0.11f);
    }
}
