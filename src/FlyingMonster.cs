/*
 * Flies the object back and forth between the left and right point sets, choosing a random point
 * on the other side at each arrival. It destroys the object once the arrival Count exceeds
 * MaxPasses.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlyingMonster : MonoBehaviour {
	int Count;
	public int MaxPasses;

    public List<Vector3> pointsRight = new List<Vector3>();
    public List<Vector3> pointsLeft = new List<Vector3>();

	bool isMovingRight = true;
	
	Vector3 targetPos;

    Vector3 pos0 = new Vector3(10, 4,0 );
    Vector3 pos1 = new Vector3(10, 0, 0);
    Vector3 pos2 = new Vector3(10, -4, 0);
    Vector3 pos3 = new Vector3(-10,4, 0);
    Vector3 pos4 = new Vector3(-10, 0, 0);
    Vector3 pos5 = new Vector3(-10, -4, 0);

    public float MoveSpeed;
	// Use this for initialization
	void Start () {
        pointsRight .Add(pos0);
        pointsRight .Add(pos1);
        pointsRight .Add(pos2);
        pointsLeft .Add(pos3);
        pointsLeft .Add(pos4);
        pointsLeft .Add(pos5);
        // Integer Random.Range excludes its upper bound, so index 0 or 1 is picked; entries set in
        // the Inspector stay ahead of the points added here.
        transform.position = pointsLeft[Random.Range(0, 2)];
		targetPos = pointsRight[Random.Range(0,2)];
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.position != targetPos) {
			transform.position = Vector3.MoveTowards(transform.position,targetPos, MoveSpeed * Time.deltaTime);
		} else {
			Count ++;

			if(isMovingRight) {
				isMovingRight = false;
				targetPos = pointsLeft[Random.Range(0,2)];
			} else if(!isMovingRight) {
				isMovingRight = true;
				targetPos = pointsRight[Random.Range(0,2)];
			}
		}

		// With MaxPasses 2, the object is destroyed on its third arrival.
		if(Count > MaxPasses) {
			Destroy(this.gameObject);
		}
	}
}
