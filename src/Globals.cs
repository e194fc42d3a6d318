/*
 * Static state shared by the note, input, dancer and audio scripts, plus the note timetables.
 * Times are offsets from song start at which a note should reach its lane target. InputChecker
 * queues the Start and Loop lists and re-queues loop entries each pass. It appends the End lists
 * once EndIsNear turns true, which audioScript sets at a score of 150.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class Globals
{
    /// <summary>
    /// Values are the points added to Score: AddScore uses Perfect and Ok, doubled during double
    /// points, and a miss or an off-target press adds Fail.
    /// </summary>
    public enum ScoreTypes
    {
        Perfect = 2,
        Ok = 1,
        Fail = -1
    }
    /// <summary>
    /// Set by audioScript once Score reaches 150; it stops loop re-queuing, triggers the one-time
    /// End list append, and keeps audioScript from restarting or looping the music.
    /// </summary>
    public static bool EndIsNear = false;
    public enum DrumNote
    {
        Drum1,
        Drum2,
        Drum3
    }
    /// <summary>
    /// Live notes per lane in spawn order: Note adds itself in Start and removes itself in
    /// DestroyNote, and InputChecker judges only index 0, the oldest and lowest note.
    /// </summary>
    public static List<GameObject> Drum1Notes = new List<GameObject>();
    public static List<GameObject> Drum2Notes = new List<GameObject>();
    public static List<GameObject> Drum3Notes = new List<GameObject>();
    /// <summary>
    /// Running score; it can go negative because misses subtract.
    /// </summary>
    public static int Score = 0;

    /// <summary>
    /// Spawn point shared by the Jaba and animal prefabs.
    /// </summary>
    public static Vector3 JabaSpawnPos = new Vector3(7f, -9f, 0);

    public static bool GameStarted = false;

    /// <summary>
    /// Speed of the ring dancers; audioScript sets it to 0 when the ending starts, which freezes
    /// them.
    /// </summary>
    public static float MoveSpeed = 1f;
    public static bool TrueEnd = false;

    /// <summary>
    /// Time.time until which hit points are doubled; zero or any past value means no doubling.
    /// </summary>
    public static float TimerDoublePoints;

    /// <summary>
    /// Lane 1 hits before the loop, at 20 s and 21.5 s.
    /// </summary>
    public static List<TimeSpan> Start1 = new List<TimeSpan> { new TimeSpan(0, 0, 0, 20, 000),
        new TimeSpan(0, 0, 0, 21, 500)};
    /// <summary>
    /// Lane 2 opening hits; every entry, including 23 s, is below 28 s, so each is spawned once and
    /// never re-queued.
    /// </summary>
    public static List<TimeSpan> Start2 = new List<TimeSpan> {
        new TimeSpan(0, 0, 0, 4, 000),
        new TimeSpan(0, 0, 0, 5, 500),
        new TimeSpan(0, 0, 0, 6, 000),
        new TimeSpan(0, 0, 0, 8, 000),
        new TimeSpan(0, 0, 0, 9, 500),
        new TimeSpan(0, 0, 0, 10, 000),
        new TimeSpan(0, 0, 0, 12, 000),
        new TimeSpan(0, 0, 0, 13, 500),
        new TimeSpan(0, 0, 0, 14, 000),
        new TimeSpan(0, 0, 0, 16, 000),
        new TimeSpan(0, 0, 0, 17, 500),
        new TimeSpan(0, 0, 0, 18, 000),
        new TimeSpan(0, 0, 0, 23, 000),};
    /// <summary>
    /// Lane 3 opening run: a hit every 0.25 s from 10.5 s to 22.75 s, 50 entries.
    /// </summary>
    public static List<TimeSpan> Start3 = new List<TimeSpan> { 
        new TimeSpan(0, 0, 0, 10, 500),
        new TimeSpan(0, 0, 0, 10, 750),
        new TimeSpan(0, 0, 0, 11, 000),
        new TimeSpan(0, 0, 0, 11, 250),
        new TimeSpan(0, 0, 0, 11, 500),
        new TimeSpan(0, 0, 0, 11, 750),
        new TimeSpan(0, 0, 0, 12, 000),
        new TimeSpan(0, 0, 0, 12, 250),
        new TimeSpan(0, 0, 0, 12, 500),
        new TimeSpan(0, 0, 0, 12, 750),
        new TimeSpan(0, 0, 0, 13, 000),
        new TimeSpan(0, 0, 0, 13, 250),
        new TimeSpan(0, 0, 0, 13, 500),
        new TimeSpan(0, 0, 0, 13, 750),
        new TimeSpan(0, 0, 0, 14, 000),
        new TimeSpan(0, 0, 0, 14, 250),
        new TimeSpan(0, 0, 0, 14, 500),
        new TimeSpan(0, 0, 0, 14, 750),
        new TimeSpan(0, 0, 0, 15, 000),
        new TimeSpan(0, 0, 0, 15, 250),
        new TimeSpan(0, 0, 0, 15, 500),
        new TimeSpan(0, 0, 0, 15, 750),
        new TimeSpan(0, 0, 0, 16, 000),
        new TimeSpan(0, 0, 0, 16, 250),
        new TimeSpan(0, 0, 0, 16, 500),
        new TimeSpan(0, 0, 0, 16, 750),
        new TimeSpan(0, 0, 0, 17, 000),
        new TimeSpan(0, 0, 0, 17, 250),
        new TimeSpan(0, 0, 0, 17, 500),
        new TimeSpan(0, 0, 0, 17, 750),
        new TimeSpan(0, 0, 0, 18, 000),
        new TimeSpan(0, 0, 0, 18, 250),
        new TimeSpan(0, 0, 0, 18, 500),
        new TimeSpan(0, 0, 0, 18, 750),
        new TimeSpan(0, 0, 0, 19, 000),
        new TimeSpan(0, 0, 0, 19, 250),
        new TimeSpan(0, 0, 0, 19, 500),
        new TimeSpan(0, 0, 0, 19, 750),
        new TimeSpan(0, 0, 0, 20, 000),
        new TimeSpan(0, 0, 0, 20, 250),
        new TimeSpan(0, 0, 0, 20, 500),
        new TimeSpan(0, 0, 0, 20, 750),
        new TimeSpan(0, 0, 0, 21, 000),
        new TimeSpan(0, 0, 0, 21, 250),
        new TimeSpan(0, 0, 0, 21, 500),
        new TimeSpan(0, 0, 0, 21, 750),
        new TimeSpan(0, 0, 0, 22, 000),
        new TimeSpan(0, 0, 0, 22, 250),
        new TimeSpan(0, 0, 0, 22, 500),
        new TimeSpan(0, 0, 0, 22, 750),
        };
    /// <summary>
    /// Loop lists cover 27 s to about 38 s; after spawning, each entry from 28 s on is re-queued
    /// 10 s later while the song keeps looping.
    /// </summary>
    public static List<TimeSpan> Loop1 = new List<TimeSpan>
    {
        new TimeSpan(0, 0, 0, 28, 000),
        new TimeSpan(0, 0, 0, 29, 000),
        new TimeSpan(0, 0, 0, 31, 300),
        new TimeSpan(0, 0, 0, 33, 500),
        new TimeSpan(0, 0, 0, 36, 600),
        new TimeSpan(0, 0, 0, 37, 500)
    };
    /// <summary>
    /// The 27 s and 27.5 s entries fall under the 28 s cut, so those two play once while the rest
    /// repeat every 10 s.
    /// </summary>
    public static List<TimeSpan> Loop2 = new List<TimeSpan> {
        new TimeSpan(0, 0, 0, 27, 000),
        new TimeSpan(0, 0, 0, 27, 500),
        new TimeSpan(0, 0, 0, 28, 500),
        new TimeSpan(0, 0, 0, 30, 000),
        new TimeSpan(0, 0, 0, 31, 000),
        new TimeSpan(0, 0, 0, 32, 000),
        new TimeSpan(0, 0, 0, 33, 000),
        new TimeSpan(0, 0, 0, 34, 000),
        new TimeSpan(0, 0, 0, 35, 000),
        new TimeSpan(0, 0, 0, 36, 000),
        new TimeSpan(0, 0, 0, 36, 300),
        new TimeSpan(0, 0, 0, 37, 000),
        new TimeSpan(0, 0, 0, 37, 250)
    };
    /// <summary>
    /// Lane 3 loop hits; all are at or past 28 s, so each one repeats.
    /// </summary>
    public static List<TimeSpan> Loop3 = new List<TimeSpan> {

        new TimeSpan(0, 0, 0, 29, 500),
        new TimeSpan(0, 0, 0, 29, 750),
        new TimeSpan(0, 0, 0, 30, 500),
        new TimeSpan(0, 0, 0, 30, 750),
        new TimeSpan(0, 0, 0, 31, 600),
        new TimeSpan(0, 0, 0, 35, 500),
        new TimeSpan(0, 0, 0, 35, 750),
        };

    /// <summary>
    /// Empty, so lane 1 gets no ending notes.
    /// </summary>
    public static List<TimeSpan> End1 = new List<TimeSpan>();
    /// <summary>
    /// Ending hits from 38 s to 45 s, as for a song that never looped; InputChecker adds 10 s per
    /// counted loop, so with loopCount 2 the first becomes 58 s.
    /// </summary>
    public static List<TimeSpan> End2 = new List<TimeSpan> {
        new TimeSpan(0, 0, 0, 38, 000),
        new TimeSpan(0, 0, 0, 39, 000),
        new TimeSpan(0, 0, 0, 39, 750),
        new TimeSpan(0, 0, 0, 40, 500),
        new TimeSpan(0, 0, 0, 41, 000),
        new TimeSpan(0, 0, 0, 41, 500),
        new TimeSpan(0, 0, 0, 41, 750),
        new TimeSpan(0, 0, 0, 42, 200),
        new TimeSpan(0, 0, 0, 42, 500),
        new TimeSpan(0, 0, 0, 43, 000),
        new TimeSpan(0, 0, 0, 43, 500),
        new TimeSpan(0, 0, 0, 44, 000),
        new TimeSpan(0, 0, 0, 44, 500),
        new TimeSpan(0, 0, 0, 44, 750),
        new TimeSpan(0, 0, 0, 45, 000)
        };
    /// <summary>
    /// Lane 3 ending hits, shifted the same way as End2 before they are queued.
    /// </summary>
    public static List<TimeSpan> End3 = new List<TimeSpan> {
        new TimeSpan(0, 0, 0, 38, 500),
        new TimeSpan(0, 0, 0, 38, 750),
        new TimeSpan(0, 0, 0, 39, 250),
        new TimeSpan(0, 0, 0, 39, 500),
        new TimeSpan(0, 0, 0, 40, 000),
        new TimeSpan(0, 0, 0, 40, 300),
        new TimeSpan(0, 0, 0, 43, 250),
        new TimeSpan(0, 0, 0, 43, 750)};

}
