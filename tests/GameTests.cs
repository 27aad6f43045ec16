// One test a job of ../shared/jobs.md, in one class: the engine is static.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// All tests share the static Engine, so the constructor, which xUnit runs before each test,
/// reboots it: Boot clears PlayerPrefs and the cursor, and Load discards all objects and waiting
/// coroutines.
/// </summary>
public class GameTests
{
    public GameTests() => Engine.Boot(BuildLevel);

    static Vector3 At => Player.transform.position;

    [Fact]
    public void Countdown_LocksCursorThenFreesPlayerWithMusic()
    {
        Play("2.9");
        Assert.Equal((CursorLockMode.Locked, false, false), (Cursor.lockState, Cursor.visible, Player.canMove));
        Assert.Empty(Sounds());
        Play("0.1");
        Assert.Equal((true, "Music"), (Player.canMove, string.Join(",", Sounds())));
    }

    [Fact]
    public void Walk_AlongBodyAxesAfterCountdown_FasterWithLeftShift()
    {
        Play("4 Vertical=1");
        Assert.Equal(7.5f, At.z, 3);
        // Play resets input for each line, so Vertical is no longer held here; only Horizontal and
        // LeftShift are.
        Play("1 Horizontal=-1 LeftShift");
        Assert.Equal(-11.5f, At.x, 3);
    }

    [Fact]
    public void Hop_JumpsWithSoundOnceFree_GravityBringsPlayerBack()
    {
        Play("3");
        Assert.DoesNotContain("Jump", Sounds());
        Play("0.4");
        Assert.InRange(At.y, 1.5f, 1.7f);
        Assert.Contains("Jump", Sounds());
        Play("0.4");
        Assert.InRange(At.y, 0.01f, 0.3f);
    }

    [Fact]
    public void MouseLook_TurnsBody_PitchesHeadWithin45Degrees()
    {
        // Mouse_X reaches the script as the axis "Mouse X" through Play's underscore replacement.
        Play("3.25 Mouse_X=3");
        Assert.Equal(1, Look("Player").x, 3);
        Play("1 Mouse_Y=-1");
        Assert.Equal(-0.7071f, Look("Head").y, 3);
        Play("2 Mouse_Y=1");
        Assert.Equal(0.7071f, Look("Head").y, 3);
    }

    [Fact]
    public void CountdownLabel_StepsTwoOneGoThenClears()
    {
        TMP_Text label = GameObject.Find("Countdown").GetComponent<TMP_Text>();
        // Each pass runs one more second, 60 frames, then checks the label's text and its green
        // channel.
        foreach (var (text, green) in new[] { ("2", 255f), ("1", 0f), ("GO", 0f), ("", 0f) })
        {
            Play("1");
            Assert.Equal((text, new Color(255f, green, 0, 255f)), (label.text, label.color));
        }
    }

    [Fact]
    public void RunTimer_ShowsMinutesSecondsMilliseconds_StopFreezesIt()
    {
        Play("3");
        // One frame of 75.5 s, outside Play's 1/60 s steps; 75.5 s reads as 1 minute, 15 seconds
        // and 500 milliseconds.
        Engine.Frame(75.5f);
        GameObject.Find("Timmah").GetComponent<TimerSkript>().StopTimer();
        Play("1");
        Assert.Equal("01:15:500", Label("Timmah"));
    }

    [Fact]
    public void CameraFollow_ClosesSpeedTimesDeltaOfTheGap()
    {
        // Set before any frame, so the one frame below runs Start then Update; the camera starts
        // at the origin, hence the expected height 1.6 × 5 / 60 ≈ 0.133.
        Player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Frame(1 / 60f);
        Assert.Equal(1.6f * 5 / 60, GameObject.Find("Main Camera").transform.position.y, 4);
        Assert.Equal(0.12f, Look("Main Camera").x, 2);
    }

    [Fact]
    public void Death_PlaysNextLineUpToTheSeventh_ReloadsAfter37SecondsKeepingCount()
    {
        for (int death = 1; death <= 8; death++)
        {
            // An enter line runs no frame, so the sound just started is already reported as
            // playing.
            Play("enter Lava");
            Assert.Equal(Enumerable.Range(1, Math.Min(death, 7)).Select(i => "Schade" + i), Sounds());
            Assert.Equal(Math.Min(death, 6), PlayerPrefs.GetInt("deathCount"));
        }
        Play("36.9");
        Assert.Equal("", Label("Countdown"));
        // Once the reload happens, Load reruns BuildLevel and restores the "3" label, while
        // deathCount survives because only Boot clears PlayerPrefs.
        Play("0.1");
        Assert.Equal(("3", 6), (Label("Countdown"), PlayerPrefs.GetInt("deathCount")));
    }

    [Fact]
    public void Goal_SwapsMusicForDisco_FreezesPlayerAndTimer()
    {
        Play("4");
        string time = Label("Timmah");
        Play("enter Goal");
        Play("1 Vertical=1");
        Assert.Equal(new[] { "Jump", "Disco" }, Sounds());
        Assert.Equal((false, time, 0f), (Player.canMove, Label("Timmah"), At.z));
    }

    [Fact]
    public void Start_PrintsEachLineOrAHint()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The second line, x, fails to parse and prints the usage hint; end of input then ends
        // Main.
        Console.SetIn(new StringReader("3\nx\n"));
        Main();
        Assert.Matches("canMove=True countdown=\"GO\".*\nusage", output.ToString());
    }
}
