using UnityEngine;

public class pentascript : MonoBehaviour {

	SpriteRenderer srender;
	float targetTransparency;


	void Start () {
		// Update reads srender, so this object needs a SpriteRenderer.
		srender = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {

		// jos targettransparency suurempi kuin alpha staten, nosta fadet.
		if (targetTransparency > srender.color.a) {
			srender.color = new Color (srender.color.r, srender.color.g, srender.color.b, srender.color.a + 1 / 255f);
		}
		
	}

	// unity animaatio kutsuu tätä funktiota. lisää fadeasteen.
	public void Flashram () {
		targetTransparency = 150 / 255f;
	}
}
