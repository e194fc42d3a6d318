using UnityEngine;

public class moon : MonoBehaviour {
	Vector3 startpos;
	public Vector3 goalpos;

	public float ShowFaceTime;
	public float TimerShowFace;
	public float MoveSpeed;
	bool showNaamaNext;
	Vector3 currentTarget;
	public GameObject naama;

	public Vector3 peakpos1;
	public Vector3 peakpos2;



	void Start () {
		startpos = transform.position;
		currentTarget = goalpos;
		// TimerShowFace holds an absolute time; the inspector value is only a starting delay.
		TimerShowFace = ShowFaceTime + Time.time;


	}
	
	// Update is called once per frame
	void Update () {

		if (TimerShowFace < Time.time) {

			// The flag starts false, so the first expiry hides the face, and the face then shows
			// for 0.7 s every ShowFaceTime seconds.
			if (showNaamaNext) {

				Debug.Log("tullaan tänne!");
				naama.SetActive(true);
				TimerShowFace = 0.7f + Time.time;
				showNaamaNext = false;
			}

			else if (!showNaamaNext) {
				naama.SetActive(false);
				TimerShowFace = ShowFaceTime + Time.time;
				showNaamaNext= true;
			}

		}


		// Exact comparison works because MoveTowards lands exactly on the target once it is within
		// one step.
		if (transform.position != currentTarget) {

			transform.position = Vector3.MoveTowards (transform.position, currentTarget, MoveSpeed * Time.deltaTime);

		}

		else if (currentTarget == goalpos) {
			currentTarget = startpos;
		}

		else if (currentTarget == startpos) {
			currentTarget = goalpos;
		}


	}
}
