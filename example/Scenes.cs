/*
 * Registers the two scene builders with the engine by name and builds the scene objects. The
 * splash scene is one zooming image. The game scene wires the drum checker to its targets and to
 * prefab notes, dancers and animals, which stay out of the scene until instantiated. It also
 * places the walking character, the music player, the moon, one starting dancer and the pentagram.
 * PentagramAnimation, at the end of the file, triggers the pentagram's flash once the ending has
 * come.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The two scenes of the game, built in code with the values an inspector would hold.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Must run before Engine.Load, which looks the builder up by name; running it again only
        // overwrites the two entries.
        Engine.Scenes["splash"] = BuildSplash;
        Engine.Scenes["gameScene"] = BuildGame;
    }

    public static void BuildSplash()
    {
        splash splash = new GameObject("splash").AddComponent<splash>();
        splash.kuva = new GameObject("kuva").transform;
        // The splash test expects the image's scale to be 1.01^60 ≈ 1.82 after one second, and the
        // game scene to be loaded 2.1 s in.
        splash.TimerFade = 2;
        splash.ZoomSpeed = 1.01f;
    }

    public static void BuildGame()
    {
        InputChecker drums = new GameObject("drums").AddComponent<InputChecker>();
        drums.Drum1 = KeyCode.A;
        drums.Drum2 = KeyCode.S;
        drums.Drum3 = KeyCode.D;
        drums.Margin = 0.9f;
        // Targets sit 2 units apart on y = -4, which is 2 above the notes' DestroyPoint of -6.
        drums.Drum1Target = Place(new GameObject("target1"), -2, -4).transform;
        drums.Drum2Target = Place(new GameObject("target2"), 0, -4).transform;
        drums.Drum3Target = Place(new GameObject("target3"), 2, -4).transform;
        // A note falls 9 units at 3 units a second: it reaches its target 3 s after it spawns.
        drums.SpawnDistance = 9;
        drums.Line1Note = NotePrefab(Globals.DrumNote.Drum1);
        drums.Line2Note = NotePrefab(Globals.DrumNote.Drum2);
        drums.Line3Note = NotePrefab(Globals.DrumNote.Drum3);
        // The JabaList and AnimalList entries are prefabs; only their instances run.
        drums.JabaList.Add(DancerPrefab());

        GameObject watcher = Engine.Prefab("watcher");
        AnimalWatcher animal = watcher.AddComponent<AnimalWatcher>();
        // At 3 units a second the 7 units to pos1 take about 2.33 s.
        animal.StartPosAlusta = new Vector3(12, -6, 0);
        animal.pos1 = new Vector3(5, -6, 0);
        animal.StayTime = 2;
        animal.MoveSpeed = 3;
        // Order matters: the tests spawn AnimalList[0] as the watcher and AnimalList[1] as the
        // monster.
        drums.AnimalList.Add(watcher);

        GameObject bat = Engine.Prefab("monster");
        FlyingMonster monster = bat.AddComponent<FlyingMonster>();
        monster.MaxPasses = 3;
        monster.MoveSpeed = 8;
        drums.AnimalList.Add(bat);

        // From x -12 to 0 at 4 units a second takes 3 s, so the game starts about 3 s after the
        // scene loads.
        GameObject hero = Place(new GameObject("vodoomies"), -12, -2);
        hero.AddComponent<Animator>();
        vodoomies walker = hero.AddComponent<vodoomies>();
        walker.Startt = true;
        walker.targetpos = new Vector3(0, -2, 0);
        walker.MoveSpeed = 4;
        walker.EndTarget = new Vector3(12, -2, 0);
        walker.nappi1 = KeyCode.LeftArrow;
        walker.nappi2 = KeyCode.RightArrow;

        GameObject music = new GameObject("music");
        audioScript player = music.AddComponent<audioScript>();
        player.audio = music.AddComponent<AudioSource>();
        // A length of 50 * 44100 samples at 44100 Hz gives a 50 s clip; the chant's gives 10 s.
        player.audio.clip = AudioClip.Create("song", 50 * 44100, 2, 44100, false);
        player.audioChant = music.AddComponent<AudioSource>();
        player.audioChant.clip = AudioClip.Create("chant", 10 * 44100, 2, 44100, false);

        moon moon = Place(new GameObject("moon"), -8, 4).AddComponent<moon>();
        // From x -8 to 8 at 0.5 units a second, each crossing takes 32 s.
        moon.goalpos = new Vector3(8, 4, 0);
        moon.MoveSpeed = 0.5f;
        moon.ShowFaceTime = 5;
        moon.naama = Place(new GameObject("naama"), -8, 4);

        // Puts one dancer in the scene from the start, at the shared spawn position.
        Object.Instantiate(drums.JabaList[0], Globals.JabaSpawnPos, Quaternion.identity);

        GameObject pentagram = Place(new GameObject("pentagram"), 0, 1);
        // Alpha 0 keeps it invisible until the ending.
        pentagram.AddComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
        pentagram.AddComponent<pentascript>();
        pentagram.AddComponent<PentagramAnimation>();
    }

    static GameObject Place(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static GameObject NotePrefab(Globals.DrumNote noteType)
    {
        GameObject prefab = Engine.Prefab("note" + ((int)noteType + 1));
        prefab.AddComponent<Animator>();
        Note note = prefab.AddComponent<Note>();
        note.noteType = noteType;
        note.MovementSpeed = 3;
        note.DestroyPoint = -6;
        return prefab;
    }

    static GameObject DancerPrefab()
    {
        GameObject prefab = Engine.Prefab("dancer");
        prefab.AddComponent<RingDancerBase>();
        return prefab;
    }
}

/// <summary>
/// Plays the pentagram's animation, which calls Flashram once when the ending comes.
/// </summary>
public class PentagramAnimation : MonoBehaviour
{
    bool played;

    void Update()
    {
        // TrueEnd stays set on later frames, so the played flag keeps Flashram to a single call.
        if (Globals.TrueEnd && !played)
        {
            played = true;
            GetComponent<pentascript>().Flashram();
        }
    }
}
