/*
 * A falling note: it registers in its lane's Globals note list on Start, drops MovementSpeed units
 * per second, and costs 1 point if it passes DestroyPoint unhit. On a hit, InputChecker calls
 * DestroyNote(false), which unregisters the note and keeps it 0.3 s for the pressed animation.
 */
using UnityEngine;
using System.Timers;

public class Note : MonoBehaviour
{

    bool IsPressed;
    public float MovementSpeed;
    public float DestroyPoint;

    public Globals.DrumNote noteType;
    float startTime;

    float timerDeath;
    public bool Pressed;
    Animator anim;
    // Use this for initialization
    void Start()
    {
        // Every note sets the frame rate cap to 60 as it starts.
        Application.targetFrameRate = 60;
        anim = GetComponent<Animator>();
        switch (noteType)
        {
            case Globals.DrumNote.Drum1:
                Globals.Drum1Notes.Add(gameObject);
                break;
            case Globals.DrumNote.Drum2:
                Globals.Drum2Notes.Add(gameObject);
                break;
            case Globals.DrumNote.Drum3:
                Globals.Drum3Notes.Add(gameObject);
                break;
            default:
                Debug.Log("UNKNOWN TYPE");
                break;
        }
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Pressed && timerDeath < Time.time)
        {
            Destroy(gameObject);
        }

        transform.position = new Vector3
        (
            transform.position.x,
            transform.position.y - MovementSpeed * Time.deltaTime,
            transform.position.z
        );
        // Pressed notes keep falling but can no longer be charged as misses.
        if (!Pressed && transform.position.y < DestroyPoint)
        {
            Globals.Score += (int)Globals.ScoreTypes.Fail;
            DestroyNote(true);
        }
        anim.SetBool("ISpressed", Pressed);
    }

    public void DestroyNote(bool destroy)
    {
        // Logs the note's lifetime in seconds, from spawn to hit or miss.
        Debug.Log((Time.time - startTime).ToString());
        switch (noteType)
        {

            case Globals.DrumNote.Drum1:
                Globals.Drum1Notes.Remove(gameObject);
                break;

            case Globals.DrumNote.Drum2:
                Globals.Drum2Notes.Remove(gameObject);
                break;

            case Globals.DrumNote.Drum3:
                Globals.Drum3Notes.Remove(gameObject);
                break;

        }
        // True removes the object now; false keeps it 0.3 s so the animation driven by ISpressed
        // can play.
        if (destroy)
            Destroy(gameObject);
        else
        {
            Pressed = true;
            timerDeath = Time.time + 0.3f;
        }
    }

    float GetAbsolute(float margin)
    {
        if (margin < 0)
        {
            margin = margin * -1;
        }
        return margin;
    }

    public void DrumPressed()
    {
        IsPressed = true;
    }
}
