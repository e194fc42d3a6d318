/*
 * Waits TimerFade seconds after start, then loads gameScene, zooming the image each frame
 * meanwhile.
 */
using UnityEngine;

public class splash : MonoBehaviour {

	public float TimerFade;
	public Transform kuva;
	public float ZoomSpeed;


	void Start () {
		TimerFade += Time.time;
		Application.targetFrameRate = 60;




	}
	
	// Update is called once per frame
	void Update () {


		if (TimerFade < Time.time) {


			Application.LoadLevel ("gameScene");

		
		}

		Vector3 newscale = kuva.localScale;
		// Compounds per frame: 1.01 gives about 1.8x after 60 frames.
		newscale *= ZoomSpeed;
		kuva.localScale = newscale;
	}
}
