/*
 * Runs a scene in two item phases separated by a button press. moveItemsNext sends items 1 to 15
 * one at a time to one spot, making each draggable as it lands; at 16 it brings in table2, shows
 * the arrow and arms btnMiror once table2 lands. Pressing btnMiror swaps its sprite and starts
 * moveItemsNext2, which sends items 16 to 22 to a second spot and then plays the final effects and
 * slides in btnNext.
 */
using UnityEngine;

public class S4_Interior : MonoBehaviour
{
	/// <summary>
	/// Static and not reset in Start, so it keeps its value across scene loads;
	/// S5_final.resetGameManager zeroes it before a replay or return home.
	/// </summary>
	public static int itemsCounter;

	/// <summary>
	/// Same hide, reposition and show steps as the arrow method in S3_Making.
	/// </summary>
	public void downArrow(float pX,float pY){
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop (GameObject.Find("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().SortingOrder = 700;
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	void Start(){
		moveItemsNext ();
	}
	public void moveItemsNext(){
		itemsCounter++;
		// Items 1 to 15 go to (0.05, -1.73); the call that raises the count to 16 ends the phase.
		if (itemsCounter < 16) {
			iTween.MoveTo (GameObject.Find ("item" + itemsCounter), iTween.Hash ("x", 0.05f, "y", -1.73f, "time", 1.0f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "addDragOnItems", "oncompletetarget", gameObject));
		} else {
			Debug.Log ("Done.....");

			iTween.MoveTo (GameObject.Find ("table2"), iTween.Hash ("x", -0.07f, "y", -2.13f, "time", 1.0f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "enableBtnMiror", "oncompletetarget", gameObject));
			downArrow (-0.21f, -0.83f);
			// Undoes that increment so the count is back at 15 and moveItemsNext2 begins with
			// item16.
			itemsCounter--;
		}
	}
	void addDragOnItems(){
		// Serves both phases, since it reads the shared counter at the moment the tween lands.
		GameObject.Find ("item" + itemsCounter).AddComponent<Drag_S4_Interior> ();
	}
	/// <summary>
	/// Called when table2 lands, so the button can't be pressed before then.
	/// </summary>
	void enableBtnMiror(){
		GameObject.Find("btnMiror").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// Disables itself at once so the second phase starts only once, hides the arrow and shows the
	/// miror-2 sprite.
	/// </summary>
	void btnMiror (){
		GameObject.Find("btnMiror").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("btnMiror").GetComponent<tk2dSprite> ().SetSprite
		(GameObject.Find ("btnMiror").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("miror-2"));
		moveItemsNext2 ();
	}

	public void moveItemsNext2(){
		itemsCounter++;
		// Items 16 to 22 go to (3.481737, -0.5500078); the call reaching 23 plays the final scene.
		if (itemsCounter < 23) {
			iTween.MoveTo (GameObject.Find ("item" + itemsCounter), iTween.Hash ("x", 3.481737f, "y", -0.5500078f, "time", 1.0f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "addDragOnItems", "oncompletetarget", gameObject));
		} else {
			Debug.Log ("Done.....");
			finalScene();
		}
	}

	public void finalScene(){
		// Restores the miror-1 sprite, plays the effects and slides btnNext to (4, 0).
		GameObject.Find ("btnMiror").GetComponent<tk2dSprite> ().SetSprite
		(GameObject.Find ("btnMiror").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("miror-1"));
		GameObject.Find ("ParticleSystem1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("greatSound").GetComponent<AudioSource>().Play ();
		iTween.MoveTo (GameObject.Find ("btnNext"), iTween.Hash ("x", 4f, "y", 0f, "time", 1.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutElastic ));
	}

	void btnNext (){
		// Loads the scene at build index 5.
		Application.LoadLevel (5);
	}
	public void clickSound(){
		GameObject.Find ("clickSound").GetComponent<AudioSource>().Play ();
	}
	public void smallParticals(){
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particalsSound").GetComponent<AudioSource>().Play ();
	}
	void Update(){
	}
}
