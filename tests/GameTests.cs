/*
 * xUnit tests that drive the game scenes frame by frame through the engine and check positions,
 * scores, animator flags and Globals. The engine and Globals are static, so the tests run one at a
 * time, and the constructor restores Globals from a snapshot before each test. Helpers step by
 * frames or rounded seconds, press a key for exactly one step, wait on a condition with a 20 s
 * cap, and find components among the active objects. StartGame and HitLane2 build on these helpers
 * to reach the playing state and to score one controlled hit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played on the example's scenes through the engine stand-in.
/// </summary>
public class GameTests
{
    // The scripts keep their state in Globals and never reset it, and InputChecker adds to its
    // lists: each test starts from copies of the values that Globals had before the first test.
    static readonly Dictionary<FieldInfo, object> start = typeof(Globals).GetFields().ToDictionary(f => f, f => Copy(f.GetValue(null)));

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test; copying each list
    /// again keeps one test's changes out of the snapshot.
    /// </summary>
    public GameTests()
    {
        foreach (KeyValuePair<FieldInfo, object> field in start)
        {
            field.Key.SetValue(null, Copy(field.Value));
        }
        Scenes.Register();
    }

    static object Copy(object value)
    {
        // Lists become a new list of the same type holding the same elements, so the elements are
        // shared and only membership is separate; other values are kept as they are.
        return value is IList ? Activator.CreateInstance(value.GetType(), value) : value;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    static void Seconds(float seconds)
    {
        // Rounds to whole frames: 0.98 s gives 58.8, so 59 frames, and 1.1 s gives 66 frames.
        Frames((int)Math.Round(seconds * 60));
    }

    static void Press(KeyCode key)
    {
        Input.PressKey(key);
        // Step clears the pressed keys at its end, so the key counts as down in this one frame
        // only.
        Engine.Step();
    }

    static T Find<T>()
    {
        // Takes the first active object, in scene order, that has a T, or null when none has one.
        return Engine.ActiveObjects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static int Count<T>()
    {
        return Engine.ActiveObjects.Count(o => o.GetComponent<T>() != null);
    }

    static GameObject Spawn(int animal)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Find<InputChecker>().AnimalList[animal], Globals.JabaSpawnPos, Quaternion.identity);
    }

    // Steps until the condition holds, for 20 game seconds at the most.
    static void Until(Func<bool> condition)
    {
        // The condition is checked before each step, so nothing is stepped when it already holds;
        // the assertion fails at 1200 steps, which is 20 s at 60 frames a second.
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < 1200, "waited 20 s");
            Engine.Step();
        }
    }

    // Loads the game scene and steps until the character has walked in.
    static InputChecker StartGame()
    {
        Engine.Load("gameScene");
        Until(() => Globals.GameStarted);
        return Find<InputChecker>();
    }

    // Waits for a note in lane 2, puts it distance above its target, presses the drum and returns
    // the points that the press gave.
    static int HitLane2(float distance = 0)
    {
        Until(() => Globals.Drum2Notes.Count > 0);
        Vector3 target = Find<InputChecker>().Drum2Target.position;
        // Placing the first lane-2 note at an exact offset from its target makes the judged
        // distance independent of timing.
        Globals.Drum2Notes[0].transform.position = new Vector3(target.x, target.y + distance, target.z);
        int score = Globals.Score;
        Press(KeyCode.S);
        return Globals.Score - score;
    }

    [Fact]
    public void SplashZoomsThenLoadsTheGameScene()
    {
        Engine.Load("splash");
        Transform kuva = Find<splash>().kuva;
        Seconds(1);
        // 1.01^60 ≈ 1.817, compared to 3 decimal places.
        Assert.Equal(Math.Pow(1.01, 60), kuva.localScale.x, 3);
        Seconds(1.1f);
        // At 2.1 s the 2 s fade has passed, and the level load, applied at the end of a frame, has
        // replaced the splash.
        Assert.Null(Find<splash>());
        Assert.NotNull(Find<InputChecker>());
    }

    [Fact]
    public void CharacterWalksInAndStartsTheGame()
    {
        Engine.Load("gameScene");
        vodoomies walker = Find<vodoomies>();
        Animator animator = walker.GetComponent<Animator>();
        walker.dance = true;
        Seconds(1);
        Assert.False(Globals.GameStarted);
        // -12 + 4 units a second * 1 s = -8.
        Assert.Equal(-8, walker.transform.position.x, 3);
        Assert.True(animator.GetBool("Jalka"));
        Assert.True(animator.GetBool("StateDance"));
        Seconds(2.1f);
        Assert.True(Globals.GameStarted);
        Assert.True(walker.transform.position == walker.targetpos);
        Assert.False(animator.GetBool("Jalka"));
        Assert.True(Find<audioScript>().audio.isPlaying);
    }

    [Fact]
    public void ChartSpawnsEachNoteAboveItsTargetThreeSecondsBeforeItsHit()
    {
        InputChecker drums = StartGame();
        Seconds(0.98f);
        Assert.Empty(Globals.Drum2Notes);
        // At 4 s in total the note has reached its target within 0.06, about one frame's fall of
        // 0.05, so it appeared at about 1 s and fell for 3 s.
        Seconds(3.02f);
        Vector3 note = Globals.Drum2Notes[0].transform.position;
        Assert.Equal(drums.Drum2Target.position.x, note.x);
        Assert.Equal(drums.Drum2Target.position.y, note.y, 0.06);
    }

    [Fact]
    public void MissedNoteCostsAPointAndIsRemoved()
    {
        StartGame();
        // The note meets its target y of -4 at about 4 s; after 0.6 s more at 3 units a second it
        // is at -5.8, still above the DestroyPoint of -6, and by 4.7 s it is at -6.1.
        Seconds(4.6f);
        GameObject note = Globals.Drum2Notes[0];
        Assert.Equal(0, Globals.Score);
        Seconds(0.1f);
        Assert.Equal(-1, Globals.Score);
        Assert.DoesNotContain(note, Globals.Drum2Notes);
        Assert.DoesNotContain(note, Engine.ActiveObjects);
    }

    [Fact]
    public void HitNoteScoresShowsItsPressedStateAndIsRemoved()
    {
        StartGame();
        Seconds(4);
        GameObject note = Globals.Drum2Notes[0];
        // Moves the DestroyPoint just below the note, so the test checks that a hit note leaves
        // the scene within 0.35 s without changing the score.
        note.GetComponent<Note>().DestroyPoint = note.transform.position.y - 0.2f;
        Press(KeyCode.S);
        Assert.Equal(2, Globals.Score);
        Assert.DoesNotContain(note, Globals.Drum2Notes);
        Assert.True(note.GetComponent<Animator>().GetBool("ISpressed"));
        Assert.Contains(note, Engine.ActiveObjects);
        Seconds(0.35f);
        Assert.DoesNotContain(note, Engine.ActiveObjects);
        Assert.Equal(2, Globals.Score);
    }

    /// <summary>
    /// 0.29 gives 2 points and 0.31 gives 1; 0.95, beyond the scene's Margin of 0.9, costs a point
    /// and leaves the note in its lane.
    /// </summary>
    [Theory]
    [InlineData(0.29f, 2, 0)]
    [InlineData(0.31f, 1, 0)]
    [InlineData(0.95f, -1, 1)]
    public void PressIsJudgedByItsNotesDistanceToTheTarget(float distance, int points, int notesLeft)
    {
        StartGame();
        Assert.Equal(points, HitLane2(distance));
        Assert.Equal(notesLeft, Globals.Drum2Notes.Count);
    }

    [Fact]
    public void PressOnAnEmptyLaneCostsNothing()
    {
        StartGame();
        // Right after the start, lane 3 has no note yet.
        Press(KeyCode.D);
        Assert.Equal(0, Globals.Score);
    }

    [Theory]
    [InlineData(1.9f, 4)]
    [InlineData(2.1f, 2)]
    public void TurnKeysTurnTheCharacterAndDoublePointsForTwoSeconds(float wait, int points)
    {
        StartGame();
        Transform walker = Find<vodoomies>().transform;
        // RightArrow turns the character to x scale -1 and LeftArrow turns it back to 1; a hit 1.9
        // s after the turn scores double (4), while at 2.1 s it scores the usual 2.
        Press(KeyCode.LeftArrow);
        Assert.Equal(1, walker.localScale.x);
        Press(KeyCode.RightArrow);
        Assert.Equal(-1, walker.localScale.x);
        Seconds(wait);
        Assert.Equal(points, HitLane2());
        Press(KeyCode.LeftArrow);
        Assert.Equal(1, walker.localScale.x);
    }

    [Fact]
    public void ScoreIsShownOnScreen()
    {
        StartGame();
        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        // Score labels reach the console through Debug.Log; the finally block restores the console
        // even when the hit fails.
        Console.SetOut(screen);
        try
        {
            HitLane2();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("SCORE: 2", screen.ToString());
    }

    [Fact]
    public void CrowdGrowsEveryTwentyPointsAndAnimalsComeEveryFiveSeconds()
    {
        StartGame();
        // The first animal's time is left open; the next one must not come before 4.9 s and must
        // come by 5.1 s after it.
        Until(() => Count<AnimalWatcher>() + Count<FlyingMonster>() > 0);
        Seconds(4.9f);
        Assert.Equal(1, Count<AnimalWatcher>() + Count<FlyingMonster>());
        Seconds(0.2f);
        Assert.Equal(2, Count<AnimalWatcher>() + Count<FlyingMonster>());

        int dancers = Count<RingDancerBase>();
        // Nine hits of 2 points give 18, with no new dancer; the tenth reaches 20 and adds one.
        for (int i = 0; i < 9; i++)
        {
            HitLane2();
        }
        Assert.Equal(dancers, Count<RingDancerBase>());
        HitLane2();
        Assert.Equal(dancers + 1, Count<RingDancerBase>());
    }

    [Fact]
    public void RingDancerWalksScalesTurnsAndFreezesAtTheEnding()
    {
        Engine.Load("gameScene");
        Transform dancer = Find<RingDancerBase>().transform;
        Frames(1);
        Seconds(1);
        Assert.Equal(1, Vector3.Distance(dancer.position, new Vector3(6, -8, 0)), 0.02);
        // Near y = -8 this gives 1.6 - 2/10 = 1.4.
        Assert.Equal(1.6f - (dancer.position.y + 10) / 10, Math.Abs(dancer.localScale.x), 0.01);

        List<float> turns = new List<float>();
        // Over 6 s (360 frames), each change of sign in the x scale is a turn; turns must come 1
        // to 2.02 s apart.
        for (int i = 0; i < 360; i++)
        {
            float side = dancer.localScale.x;
            Engine.Step();
            if (Math.Sign(side) != Math.Sign(dancer.localScale.x))
            {
                turns.Add(Time.time);
            }
        }
        Assert.True(turns.Count >= 2);
        Assert.All(turns.Zip(turns.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 1, 2.02f));

        dancer.position = new Vector3(0, 3, 0);
        Frames(1);
        // The formula would give 1.6 - 13/10 = 0.3 at y = 3, but 0.6 is expected, so the scale
        // stops shrinking at 0.6.
        Assert.Equal(0.6f, Math.Abs(dancer.localScale.x), 3);

        // At 150 points the dancer must stop moving.
        Globals.Score = 150;
        Frames(1);
        Vector3 frozen = dancer.position;
        Seconds(1);
        Assert.True(dancer.position == frozen);
    }

    [Fact]
    public void AnimalWatcherWalksInWaitsTurnsAndWalksBack()
    {
        Engine.Load("gameScene");
        AnimalWatcher animal = Spawn(0).GetComponent<AnimalWatcher>();
        Frames(1);
        // One frame at 3 units a second is 0.05 units toward pos1.
        Assert.Equal(animal.StartPosAlusta.x - 0.05f, animal.transform.position.x, 3);
        // The watcher arrives after about 2.33 s, is still at pos1 and facing 1 at 5.3 s, has
        // turned to -1 and left pos1 by 8.5 s, and is gone by 11.1 s.
        Seconds(2.4f);
        Assert.True(animal.transform.position == animal.pos1);
        Seconds(2.9f);
        Assert.True(animal.transform.position == animal.pos1);
        Assert.Equal(1, animal.transform.localScale.x);
        Seconds(3.2f);
        Assert.Equal(-1, animal.transform.localScale.x);
        Assert.True(animal.transform.position != animal.pos1);
        Seconds(2.6f);
        Assert.DoesNotContain(animal.gameObject, Engine.ActiveObjects);
    }

    [Fact]
    public void FlyingMonsterIsRemovedOnItsFourthArrival()
    {
        Engine.Load("gameScene");
        GameObject monster = Spawn(1);
        // With MaxPasses 3 it must still be there at 9.9 s and gone by 10.4 s.
        Seconds(9.9f);
        Assert.Contains(monster, Engine.ActiveObjects);
        Seconds(0.5f);
        Assert.DoesNotContain(monster, Engine.ActiveObjects);
    }

    [Fact]
    public void MoonMovesToAndFroAndShowsItsFaceBriefly()
    {
        Engine.Load("gameScene");
        moon moon = Find<moon>();
        Seconds(5.1f);
        Assert.False(moon.naama.activeSelf);
        // -8 + 0.5 * 5.1 = -5.45, with the face hidden; it must show at 10.1 s and hide again by
        // 10.85 s.
        Assert.Equal(-8 + 0.5f * 5.1f, moon.transform.position.x, 0.02);
        Seconds(5);
        Assert.True(moon.naama.activeSelf);
        Seconds(0.75f);
        Assert.False(moon.naama.activeSelf);

        // Two frames after reaching goalpos, the moon must be heading back toward lower x.
        moon.transform.position = moon.goalpos;
        Frames(2);
        Assert.True(moon.transform.position.x < moon.goalpos.x);
    }

    [Fact]
    public void SongLoopsUntil150PointsThenRunsOnToTheChant()
    {
        StartGame();
        audioScript music = Find<audioScript>();
        Assert.True(music.audio.isPlaying);
        // Two frames after 37.96 s the song is past 38 s, where it must jump back to about 28.
        music.audio.time = 37.96f;
        Frames(2);
        Assert.Equal(28, music.audio.time, 0.05);

        Globals.Score = 150;
        Frames(1);
        Assert.True(Globals.EndIsNear);
        Assert.Equal(0, Globals.MoveSpeed);
        // Past 150 points the song runs on through 38 s instead of looping; at 48 s the ending
        // comes and the 10 s chant starts.
        music.audio.time = 37.96f;
        Frames(2);
        Assert.True(music.audio.time > 37.97f);
        Assert.False(Globals.TrueEnd);

        music.audio.time = 47.99f;
        Frames(2);
        Assert.True(Globals.TrueEnd);
        Assert.True(music.audioChant.isPlaying);
        Seconds(1);
        Assert.Equal(1, music.audioChant.time, 0.05);

        // After the ending the score must follow ploo.
        music.ploo = 7;
        Frames(1);
        Assert.Equal(7, Globals.Score);
    }

    [Fact]
    public void EndingQueuesItsHitsOnceAndWalksTheCharacterOut()
    {
        InputChecker drums = StartGame();
        vodoomies walker = Find<vodoomies>();
        Globals.Score = 150;
        Frames(3);
        // Three frames past 150 points, the hit at 38 s must be queued exactly once, not once per
        // frame.
        Assert.Single(drums.Drum2HitList, new TimeSpan(0, 0, 0, 38, 0));
        Find<audioScript>().audio.time = 48;
        Frames(1);
        Assert.True(Globals.TrueEnd);
        // Walking from x 0 to 12 at 4 units a second takes 3 s.
        Seconds(3.1f);
        Assert.True(walker.transform.position == walker.EndTarget);
    }

    [Fact]
    public void LoopHitsComeAgainTenSecondsLaterAndTheEndingShiftsByCompletedLoops()
    {
        InputChecker drums = StartGame();
        // At 28.4 s the lane-1 hits at 38 s and 41.3 s must be queued.
        Seconds(28.4f);
        Assert.Contains(new TimeSpan(0, 0, 0, 38, 0), drums.Drum1HitList);
        Assert.Contains(new TimeSpan(0, 0, 0, 41, 300), drums.Drum1HitList);
        Seconds(9.7f);
        Globals.Score = 150;
        // After one completed loop, the ending's lane-2 hit moves from 38 s to 48 s.
        Frames(2);
        Assert.Contains(new TimeSpan(0, 0, 0, 48, 0), drums.Drum2HitList);
        Assert.DoesNotContain(new TimeSpan(0, 0, 0, 38, 0), drums.Drum2HitList);
    }

    [Fact]
    public void PentagramFlashesInAtTheEnding()
    {
        StartGame();
        SpriteRenderer sprite = Find<pentascript>().GetComponent<SpriteRenderer>();
        Frames(1);
        Assert.Equal(0, sprite.color.a);
        Globals.Score = 150;
        Find<audioScript>().audio.time = 48;
        Frames(11);
        // Eleven frames into the ending the alpha must be 10/255, and 3 s later it must be
        // 150/255.
        Assert.Equal(10 / 255f, sprite.color.a, 4);
        Seconds(3);
        Assert.Equal(150 / 255f, sprite.color.a, 2);
    }
}
