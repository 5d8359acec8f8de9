/*
 * Shows the closing screen with an ad, sliding buttons and particles, and clears shared game state
 * before leaving for another scene.
 */
using UnityEngine;

public class S5_final : MonoBehaviour
{

	void Start(){
		TsAdsManager.ShowChartboost ();
		// Buttons slide in 0.25 s apart: replay, then rate, then home.
		iTween.MoveTo (GameObject.Find ("btnReplay"), iTween.Hash ("x", -1.52f, "y", 0.89f, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("btnRateUs"), iTween.Hash ("x", 0f, "y", 0.89f, "time", 1.0f, "delay", 0.75f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("btnHome"), iTween.Hash ("x", 1.47f, "y", 0.89f, "time", 1.0f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));

		GameObject.Find ("ParticleSystem1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem3").GetComponent<ParticleSystem> ().Play ();
	}

	void btnReplay (){
		// Replay resets state and loads build index 1; btnHome does the same but loads index 0.
		resetGameManager ();
		Application.LoadLevel (1);
	}

	void btnRateUs (){
		TsAdsManager.RateUs ();
	}

	void btnHome (){
		resetGameManager ();
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Sets the GameManager flags back to true and zeroes the static counters of S3_Making and
	/// S4_Interior; since S4_Interior.Start never resets its counter, without this a replay would
	/// not start from item1.
	/// </summary>
	void resetGameManager(){
		GameManager.Instance.rack1 = true;
		GameManager.Instance.rack2 = true;
		GameManager.Instance.rack3 = true;
		GameManager.Instance.nail1 = true;
		GameManager.Instance.nail2 = true;
		GameManager.Instance.nail3 = true;
		GameManager.Instance.nail4 = true;

		S3_Making.placedItemsCounter = 0;
		S4_Interior.itemsCounter = 0;
	}


	void Update(){
	}
}
