using UnityEngine;

/// <summary>
/// Drives the music loop and the score threshold that starts the ending.
/// </summary>
public class audioScript : MonoBehaviour
{

    public AudioSource audio;
    public AudioSource audioChant;

    public int ploo;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Globals.GameStarted && audio.isPlaying == false && Globals.EndIsNear == false)
        {
            audio.Play();
        }
        // Reaching 150 points starts the ending; below that, the song jumps back from 37.97 s to
        // 28 s so loops last about 10 s.
        if (Globals.Score >= 150)
        {
            Globals.EndIsNear = true;
            Globals.MoveSpeed = 0;
        }
        else if (!Globals.EndIsNear && audio.time > 37.97f)
        {
            audio.time = 28;
        }
        // A nonzero ploo overwrites the score every frame.
        if (ploo != 0)
        {
            Globals.Score = ploo;
        }

        // Past 48 s, which only happens after the ending starts, the chant starts once.
        if (audio.time > 48 && Globals.TrueEnd == false)
        {
            Globals.TrueEnd = true;
            audioChant.Play();
        }

    }
}
