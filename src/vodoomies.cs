/*
 * Drives a character's animator from public state flags and keys, walking it onto the stage at
 * start and away at game end. While Startt is set it moves to targetpos, then sets
 * Globals.GameStarted. Either key press refreshes Globals.TimerDoublePoints and turns the
 * character by mirroring its scale.
 */
using UnityEngine;

public class vodoomies : MonoBehaviour {


	Animator anim;

	public bool jump;
	public bool candle;
	public bool eat;
	public bool dance;

	public KeyCode nappi1;
	public KeyCode nappi2;



	/// <summary>
	/// Starts false, so the first nappi2 press flips the character and the first nappi1 press does
	/// not.
	/// </summary>
	bool FacingRight;

	//Aloitus
	public bool Startt;
	public Vector3 targetpos;
	public float MoveSpeed;

	//Lopetus
	public Vector3 EndTarget;




	// Use this for initialization
	void Start () {

		anim = GetComponent <Animator> ();
		anim.SetBool ("Jalka", true);
	}
	
	// Update is called once per frame
	void Update () {

		anim.SetBool ("StateJump", jump);
		anim.SetBool ("StateEat", eat);
		anim.SetBool ("StateDance", dance);
		anim.SetBool ("StateCandle", candle);



		//Vodoomies astuu ruudun laidalta paikalleen kun peli alkaa.
		if (Startt) {
			anim.SetBool ("Jalka", true); 
			transform.position = Vector3.MoveTowards (transform.position, targetpos, MoveSpeed * Time.deltaTime);

			// MoveTowards lands exactly on the target, so this equality is reached.
			if (transform.position == targetpos) {
				Startt = false;
				Globals.GameStarted = true;
			}




		}


		if (Input.GetKeyDown (nappi1)) {

			anim.SetBool ("Jalka", true); 
			// Gives a two-second window from the latest press.
			Globals.TimerDoublePoints = Time.time + 2;

			if (FacingRight) {
					flip ();
					FacingRight = false;
				}



		} else if (Input.GetKeyDown (nappi2)) {
			anim.SetBool ("Jalka", true); 
			Globals.TimerDoublePoints = Time.time + 2;
			if (!FacingRight) {
					flip ();
					FacingRight = true;
				}



		}

		else if (!Startt)
				anim.SetBool ("Jalka", false); 

		//Gameover Vodoomies lähtee loppupisteeseen
		if (Globals.TrueEnd) {


			transform.position = Vector3.MoveTowards (transform.position, EndTarget, MoveSpeed * Time.deltaTime);

		
		}
	

	}






	// peilikääntää Vodoomiesin
	void flip() {
	
		Vector3 charscale = transform.localScale;
	
	
		charscale.x = charscale.x * -1;
	
		transform.localScale = charscale;
	
	}
}
