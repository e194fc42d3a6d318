/*
 * Walks the object round a loop of seven points at Globals.MoveSpeed, so it halts when the ending
 * sets that to 0. It mirrors the object every 1 to 2 s and sizes it by height.
 */
using UnityEngine;
using System.Collections.Generic;

public class RingDancerBase : MonoBehaviour
{
    Vector3 pos0 = new Vector3(6, -8, 0);
    Vector3 pos1 = new Vector3(7, -3, 0);

    Vector3 pos2 = new Vector3(3, 2, 0);
    Vector3 pos3 = new Vector3(0, 3, 0);
    Vector3 pos4 = new Vector3(-3, 2, 0);

    Vector3 pos5 = new Vector3(-7, -3, 0);
    Vector3 pos6 = new Vector3(-6, -8, 0);

    public List<Vector3> points = new List<Vector3>();

    private Vector3 targetpos;

    public float TimerTurn;
    public float MoveSpeed;
    int pos;
    // Use this for initialization
    void Start()
    {
        points.Add(pos0);
        points.Add(pos1);
        points.Add(pos2);
        points.Add(pos3);
        points.Add(pos4);
        points.Add(pos5);
        points.Add(pos6);
        // pos starts at 0 and the object is placed on points[0], so the first Update finds it
        // arrived and heads for points[1].
        targetpos = points[pos];
        transform.position = points[0];
    }

    // Update is called once per frame
    void Update()
    {
        Scale();
        if (transform.position != targetpos)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetpos, Globals.MoveSpeed * Time.deltaTime);
        }
        else
        {
            // After points[6] at (-6, -8), it returns to index 0 at (6, -8), closing the loop
            // along the bottom.
            if(pos < 6)
            {
                pos++;
            }
            else
            {
                pos = 0;
            }
            targetpos = points[pos];
        }
        if(TimerTurn < Time.time)
        {
            flip();
            TimerTurn = Time.time + Random.Range(1f, 2f);
        }
    }
    void flip()
    {
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    /// <summary>
    /// Scale reduces to 0.6 - y / 10 with a floor of 0.6: y = -8 gives 1.4, and any y of 0 or above
    /// gives 0.6. The sign of x is kept so flips survive this rewrite each frame.
    /// </summary>
    void Scale()
    {
        var y = transform.position.y;
        var scale = 1 - (y + 10) / 10;
        scale += 0.6f;
        if(scale <= 0.6f)
        {
            scale = 0.6f;
        }
        if (transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(scale, scale, scale);
        }
        else
        {
            transform.localScale = new Vector3(-scale, scale, scale);
        }
    }
}
