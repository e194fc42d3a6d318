/*
 * Advances a song clock while the game runs and spawns each lane's note 3 s before its listed hit
 * time. It judges key presses against the oldest note in the lane, and spawns Jaba and animal
 * prefabs from score and time. Lane queues start as the Globals Start lists with the Loop lists
 * appended. Loop entries are re-queued 10 s later until EndIsNear; then the End lists are shifted
 * by the loops played and appended once.
 */
using UnityEngine;
using System;
using System.Timers;
using System.Collections.Generic;

public class InputChecker : MonoBehaviour
{
    public KeyCode Drum1;
    public KeyCode Drum2;
    public KeyCode Drum3;

    /// <summary>
    /// Largest distance from a lane target that still counts as a hit; under a third of it scores
    /// Perfect.
    /// </summary>
    public float Margin;

    float TimerSpawntmp;

    public TextAsset ScoreContainer;

    /// <summary>
    /// Seconds of play since GameStarted became true; CheckSpawns compares hit times against it.
    /// </summary>
    float localTime;
    /// <summary>
    /// Tracks the music's position: it wraps from past 37.97 s back to 28 s, as audioScript does
    /// with audio.time, and loopCount counts the wraps.
    /// </summary>
    float timerLoop;
    int loopCount;
    int scoreCounter;
    bool huijjaus;

    public Transform Drum1Target;
    public Transform Drum2Target;
    public Transform Drum3Target;

    public List<TimeSpan> Drum1HitList = new List<TimeSpan>();
    public List<TimeSpan> Drum2HitList = new List<TimeSpan>();
    public List<TimeSpan> Drum3HitList = new List<TimeSpan>();


    public bool SpawnLine1;

    public GameObject Line1Note;
    public GameObject Line2Note;
    public GameObject Line3Note;

    /// <summary>
    /// Height above each target at which notes appear; a note lands at its listed time only when
    /// SpawnDistance / MovementSpeed equals the 3 s lead in CheckSpawns.
    /// </summary>
    public float SpawnDistance;


    //JABA spawnit
    private float timerAnimal = 5;
    public List<GameObject> JabaList = new List<GameObject>();
    public List<GameObject> AnimalList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
       // Assignment shares the Globals lists instead of copying them, so AddRange and every later
       // removal and re-queue change Globals.Start1 to Start3 themselves.
       Drum1HitList =  Globals.Start1;
       Drum2HitList =  Globals.Start2;
       Drum3HitList =  Globals.Start3;

       Drum1HitList.AddRange(Globals.Loop1);
       Drum2HitList.AddRange(Globals.Loop2);
       Drum3HitList.AddRange(Globals.Loop3);
    }

    // Update is called once per frame
    void Update()
    { 
        if (Globals.GameStarted == true)
        {
            localTime += Time.deltaTime;


            timerLoop += Time.deltaTime;
            // The first wrap comes after about 37.97 s of play, and each later one after about
            // 9.97 s more.
            if (timerLoop > 37.97f)
            {
                loopCount += 1; //edetään loopputtamalla eteenpäin.
                timerLoop = 28.000f;
            }

            if (Globals.EndIsNear && !huijjaus)
            {
                huijjaus = true;

                // Each counted loop pushes the End times 10 s later on localTime; with loopCount
                // 2, End2's 38 s hit becomes 58 s.
                int shiftSeconds = 10 * loopCount;
                for (int i = 0; i < Globals.End1.Count; i++)
                {
                    Globals.End1[i] = Globals.End1[i].Add(TimeSpan.FromSeconds(shiftSeconds));
                }
                for (int i = 0; i < Globals.End2.Count; i++)
                {
                    Globals.End2[i] = Globals.End2[i].Add(TimeSpan.FromSeconds(shiftSeconds));
                }
                for (int i = 0; i < Globals.End3.Count; i++)
                {
                    Globals.End3[i] = Globals.End3[i].Add(TimeSpan.FromSeconds(shiftSeconds));
                }

                // Appended behind the queued loop hits; because CheckSpawns reads only index 0,
                // each End entry waits until every hit ahead of it has spawned.
                Drum1HitList.AddRange(Globals.End1);
                Drum2HitList.AddRange(Globals.End2);
                Drum3HitList.AddRange(Globals.End3);
            }

            if (Input.GetKeyDown(KeyCode.B))
                Debug.Log("tässä kohtaa oli väärin!: " + Time.time);

            CheckSpawns();

            // Only the lane's lowest note is judged; a press with no live note does nothing, and a
            // press beyond Margin costs 1 point and leaves the note falling.
            if (Input.GetKeyDown(Drum1) && Globals.Drum1Notes.Count > 0)
            {
                float distance = Vector3.Distance(Globals.Drum1Notes[0].transform.position, Drum1Target.position);
                if (distance <= Margin)
                {
                    // DestroyNote(false) removes the note from Drum1Notes at once, so the next
                    // press judges the next note, while the object stays 0.3 s for its pressed
                    // animation.
                    Globals.Drum1Notes[0].GetComponent<Note>().DestroyNote(false);
                    AddScore(distance);
                }
                else
                {
                    Globals.Score += (int)Globals.ScoreTypes.Fail;
                }
            }

            if (Input.GetKeyDown(Drum2) && Globals.Drum2Notes.Count > 0)
            {
                float distance = Vector3.Distance(Globals.Drum2Notes[0].transform.position, Drum2Target.position);

                if (distance <= Margin)
                {
                    Globals.Drum2Notes[0].GetComponent<Note>().DestroyNote(false);
                    AddScore(distance);
                }
                else
                {
                    Globals.Score += (int)Globals.ScoreTypes.Fail;
                }
            }

            if (Input.GetKeyDown(Drum3) && Globals.Drum3Notes.Count > 0)
            {
                float distance = Vector3.Distance(Globals.Drum3Notes[0].transform.position, Drum3Target.position);

                if (distance <= Margin)
                {
                    Globals.Drum3Notes[0].GetComponent<Note>().DestroyNote(false);
                    AddScore(distance);

                }
                else
                {
                    Globals.Score += (int)Globals.ScoreTypes.Fail;
                }
            }
            //ALIEN SPAWNIT
            if (scoreCounter >= 20)
            {
                // Resetting to 0 drops any excess: at 19, a Perfect makes 21, and the next Jaba
                // needs another 20 points. Fail presses never lower scoreCounter.
                scoreCounter = 0;

                SpawnDude();
            }
            // timerAnimal is compared with Time.time, the time since the application started, not
            // with localTime; after the first animal, one comes every 5 s.
            if (timerAnimal < Time.time && Globals.GameStarted)
            {
                timerAnimal = Time.time + 5;
                SpawnAnimal();
            }
        }
    }

    /// <summary>
    /// Scores a hit already within Margin: with Margin 0.9, distance 0.2 is below 0.3 and gives 2
    /// points, and 0.5 gives 1. Either doubles while TimerDoublePoints is ahead of Time.time, and
    /// the same points feed scoreCounter for Jaba spawns.
    /// </summary>
    void AddScore(float distance)
    {
        int points;
        if (distance < (Margin / 3))
        {
            points = (int)Globals.ScoreTypes.Perfect;
            if (Globals.TimerDoublePoints > Time.time)
            {
                points *= 2;
            }
            Globals.Score += points;
        }
        else
        {
            points = (int)Globals.ScoreTypes.Ok;
            if (Globals.TimerDoublePoints > Time.time)
            {
                points *= 2;
            }
            Globals.Score += points;
        }
        scoreCounter += points;
    }

    /// <summary>
    /// Any JabaList entry can be picked because the integer Random.Range excludes its upper bound;
    /// an empty list makes index 0 out of range.
    /// </summary>
    void SpawnDude()
    {
        int rLuku = UnityEngine.Random.Range(0, JabaList.Count);

        Instantiate(JabaList[rLuku], Globals.JabaSpawnPos, Quaternion.identity);

    }
    void SpawnAnimal()
    {
        int rLuku = UnityEngine.Random.Range(0, AnimalList.Count);

        Instantiate(AnimalList[rLuku], Globals.JabaSpawnPos, Quaternion.identity);

    }
    /// <summary>
    /// Checks at most one hit per lane per frame, the head of each queue, so a queue spawns in the
    /// order it is stored. A hit at 20 s spawns once localTime reaches 17 s.
    /// </summary>
    void CheckSpawns()
    {
        float timeToPressButton = 3;
        if (Drum1HitList.Count > 0)
        {
            TimeSpan NextHit = Drum1HitList[0];

            float NextSpawn = (float)NextHit.TotalMilliseconds / 1000 - timeToPressButton;

            if (NextSpawn <= localTime)
            {
                SpawnNote(Globals.DrumNote.Drum1);
                Drum1HitList.Remove(NextHit);
                // Each spawned hit from 28 s on, where the song's loop starts, is re-queued 10 s
                // later, producing the looping section until the ending starts.
                if (NextHit.TotalSeconds >= 28 && Globals.EndIsNear == false)
                {
                    NextHit = NextHit.Add(TimeSpan.FromSeconds(10));
                    Drum1HitList.Add(NextHit);
                }

            }
        }


        if (Drum2HitList.Count > 0)
        {
            TimeSpan NextHit = Drum2HitList[0];

            float NextSpawn = (float)NextHit.TotalMilliseconds / 1000 - timeToPressButton;

            if (NextSpawn <= localTime)
            {
                SpawnNote(Globals.DrumNote.Drum2);
                Drum2HitList.Remove(NextHit);
                // Lane 2's 27 s and 27.5 s entries fail this test and are not repeated.
                if (NextHit.TotalSeconds >= 28 && Globals.EndIsNear == false)
                {
                    NextHit = NextHit.Add(TimeSpan.FromSeconds(10));
                    Drum2HitList.Add(NextHit);
                }

            }
        }

        if (Drum3HitList.Count > 0)
        {
            TimeSpan NextHit = Drum3HitList[0];

            float NextSpawn = (float)NextHit.TotalMilliseconds / 1000 - timeToPressButton;

            if (NextSpawn <= localTime)
            {
                SpawnNote(Globals.DrumNote.Drum3);
                Drum3HitList.Remove(NextHit);
                if (NextHit.TotalSeconds >= 28 && Globals.EndIsNear == false)
                {
                    NextHit = NextHit.Add(TimeSpan.FromSeconds(10));
                    Drum3HitList.Add(NextHit);
                }

            }
        }
    }

    void SpanGenerator()
    {
        if (TimerSpawntmp < Time.time)
        {
            TimerSpawntmp = Time.time + UnityEngine.Random.Range(0.5f, 1.5f);
            Globals.DrumNote rT = (Globals.DrumNote)UnityEngine.Random.Range(-1, 3);
            SpawnNote(rT);
        }
    }

    /// <summary>
    /// Places the lane's prefab SpawnDistance above its target, keeping x and z; a value outside
    /// the three lanes spawns nothing.
    /// </summary>
    void SpawnNote(Globals.DrumNote noteType)
    {
        switch (noteType)
        {
            case Globals.DrumNote.Drum1:
                Instantiate(Line1Note, new Vector3(Drum1Target.position.x, Drum1Target.position.y + SpawnDistance, Drum1Target.position.z), Quaternion.identity);
                break;

            case Globals.DrumNote.Drum2:
                Instantiate(Line2Note, new Vector3(Drum2Target.position.x, Drum2Target.position.y + SpawnDistance, Drum2Target.position.z), Quaternion.identity);
                break;

            case Globals.DrumNote.Drum3:

                Instantiate(Line3Note, new Vector3(Drum3Target.position.x, Drum3Target.position.y + SpawnDistance, Drum3Target.position.z), Quaternion.identity);
                break;
        }
    }

    void DrumPressed(GameObject Note)
    {

    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 100, 20), "SCORE: " + Globals.Score);

    }
}
