/*
 * Moves the object from StartPosAlusta to pos1, waits there for StayTime plus a random 1 to 4 s,
 * mirrors it, then walks it back and destroys it on arrival. TimerStay doubles as state: zero
 * means moving, and nonzero is the Time.time at which the wait ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimalWatcher : MonoBehaviour
{
    public Vector3 pos1 = new Vector3(0, 0f, 0);
    Vector3 pos2 = new Vector3(0, 0f, 0);
    Vector3 pos3 = new Vector3(0, 0f, 0);

    List<Vector3> points = new List<Vector3>();
    private Vector3 targetpos;

    public float TimerStay;
    public float StayTime;
    public float MoveSpeed;
    private Vector3 startpos;
    bool PosReached;
    public Vector3 StartPosAlusta;
    // Use this for initialization
    void Start()
    {
        points.Add(pos1);
        points.Add(pos2);
        points.Add(pos3);
        transform.position = StartPosAlusta;
        targetpos = points[0];
        // Integer Random.Range excludes its upper bound, so 1 to 4 seconds are added once per
        // object.
        StayTime += Random.Range(1, 5);
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position != targetpos && TimerStay == 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetpos, MoveSpeed * Time.deltaTime);
        }
        if (transform.position == targetpos && TimerStay == 0)
        {
            PosReached = true;
            // Retargeting to the start while TimerStay is nonzero keeps the first block from
            // moving until the wait ends.
            TimerStay = StayTime + Time.time;
            targetpos = StartPosAlusta;
        }
        if (TimerStay < Time.time && TimerStay != 0)
        {
            TimerStay = 0;
            flip();
        }
        if (transform.position == targetpos && PosReached)
        {
            Destroy(gameObject);
        }
    }
    void flip()
    {
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
