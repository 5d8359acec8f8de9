/*
 * Runs a scene in stages: items are tweened one by one to a fixed assembly spot and made draggable
 * when they land, then four nails fly in, then a hammer comes in for each nail. Each hammering
 * call starts a looping swing whose completion callback counts strikes, lowers the hammer and
 * plays the nail animation, and after ten strikes hands off to callFinal and then moveInHammer.
 * Those two share hammerCompleteCounter: after the fourth nail it triggers finalScene and sends
 * the hammer away instead of back. An on-screen arrow is moved at each step to show where to act.
 */
using UnityEngine;

public class S3_Making : MonoBehaviour
{
	/// <summary>
	/// Index of the item last sent to the assembly spot; addDragOnItems reads it to find which item
	/// to make draggable.
	/// </summary>
	int itemsCounter;
	/// <summary>
	/// Public static, so its value outlives this component and scene loads; moveItemsNext reads it
	/// to decide when the item phase ends.
	/// </summary>
	public static int placedItemsCounter = 0;

	/// <summary>
	/// Current local y of the hammer at nail1 and nail2; each strike lowers it by 0.05 so the
	/// hammer follows the nail down.
	/// </summary>
	float hammerY;
	float hammerY2;

	/// <summary>
	/// Same for nail3 and nail4, stepping by 0.025 instead.
	/// </summary>
	float hammerY3;
	float hammerY4;

	/// <summary>
	/// Strikes so far on the current nail; reset to 0 once a nail is done.
	/// </summary>
	int hammerStrikeCounter;
	/// <summary>
	/// Nails finished; at 4 the final scene plays and moveInHammer sends the hammer away.
	/// </summary>
	int hammerCompleteCounter;

	/// <summary>
	/// Hides the arrow, stops its tweens and removes any arrow effect before moving it, so the new
	/// DownArrowEffect starts at the new spot; it is drawn at sorting order 700 and made visible
	/// again only at the end.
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

	/// <summary>
	/// Same steps as downArrow, applied to the object named Arrow1; downArrow2 to downArrow4 do the
	/// same for Arrow2 to Arrow4.
	/// </summary>
	public void downArrow1(float pX,float pY){
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop (GameObject.Find("Arrow1"));
		if (GameObject.Find ("Arrow1").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow1").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow1").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow1").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow1").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().SortingOrder = 700;
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	public void downArrow2(float pX,float pY){
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop (GameObject.Find("Arrow2"));
		if (GameObject.Find ("Arrow2").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow2").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow2").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow2").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().SortingOrder = 700;
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	public void downArrow3(float pX,float pY){
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop (GameObject.Find("Arrow3"));
		if (GameObject.Find ("Arrow3").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow3").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow3").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow3").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow3").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow3").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().SortingOrder = 700;
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	public void downArrow4(float pX,float pY){
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop (GameObject.Find("Arrow4"));
		if (GameObject.Find ("Arrow4").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow4").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow4").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow4").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow4").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow4").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().SortingOrder = 700;
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	void Start(){

		itemsCounter = 0;

		// Runs before placedItemsCounter is set to 0, so this first call reads the static as it was left.
		moveItemsNext ();

		placedItemsCounter = 0;

		// Starting heights for the hammer at each nail; they are set only here, so each keeps
		// falling from these values for as long as the component lives.
		hammerY = 1.0684226f;
		hammerY2 = 1.0868423f;

		hammerY3 = -2.1f;
		hammerY4 = -2.1f;

		hammerStrikeCounter = 0;
		hammerCompleteCounter = 0;

		// The item15a button stays disabled until enableBtnOpen turns it on after the fourth nail.
		GameObject.Find("item15a").GetComponent<tk2dButton>().enabled = false;

	}
	/// <summary>
	/// Each call brings the next "itemN" to the assembly spot, and the drag is only added once it
	/// lands. Once placedItemsCounter reaches 21, the four nails fly in instead.
	/// </summary>
	public void moveItemsNext(){
		// Incremented before use, so the first call from Start moves item1.
		itemsCounter++;
		// The branch follows placedItemsCounter, not itemsCounter, so it is the number of placed
		// items that ends this phase.
		if (placedItemsCounter < 21) {
			iTween.MoveTo (GameObject.Find ("item" + itemsCounter), iTween.Hash ("x", -0.2f, "y", -2.18f, "time", 1.0f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "addDragOnItems", "oncompletetarget", gameObject));
		} else {
			Debug.Log ("Done.....");

			// Nails start after 0.2, 0.5, 0.8 and 1.2 s and each takes 1 s, so they land in turn;
			// only nail4 calls back, starting the hammer once the last nail is in, about 2.2 s
			// after this call.
			iTween.MoveTo (GameObject.Find ("nail1"), iTween.Hash ("x", -4.14f, "y", 0.92f, "time", 1.0f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("nail2"), iTween.Hash ("x", 4.08f, "y", 0.92f, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", gameObject));

			iTween.MoveTo (GameObject.Find ("nail3"), iTween.Hash ("x", -2f, "y", -2.09f, "time", 1.0f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("nail4"), iTween.Hash ("x", 2.37f, "y", -2.09f, "time", 1.0f, "delay", 1.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "moveInHammer", "oncompletetarget", gameObject));
		}
	}
	/// <summary>
	/// Uses itemsCounter as it is when the tween ends. Calling moveItemsNext again before then
	/// would attach the drag to the wrong item.
	/// </summary>
	void addDragOnItems(){
		GameObject.Find ("item" + itemsCounter).AddComponent<Drag_S3_Making> ();
	}



	void moveInHammer(){
		// Brings the hammer back for each unfinished nail; after four it goes to x 10.186368 with
		// no callback, so no drag is added again. Both moves wait 1.2 s first.
		if (hammerCompleteCounter < 4) {
			iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 0.1863678f, "y", -2.849995f, "time", 1.0f, "delay", 1.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "addDragOnHammer", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 10.186368f, "y", -2.849995f, "time", 1.0f, "delay", 1.2f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Runs when the hammer lands: resets the arrow's scale, tilts the hammer, makes it draggable
	/// and moves the arrow to (-0.32, -1.64).
	/// </summary>
	void addDragOnHammer(){
		GameObject.Find("Arrow").transform.localScale = new Vector3 (1 , 1, 1);
		GameObject.Find("hammer").transform.localRotation = Quaternion.Euler( 0f, 180f, 331.88f);
		GameObject.Find ("hammer").AddComponent<Drag_S3_Making> ();
		downArrow (-0.32f, -1.64f);
	}

	/// <summary>
	/// Starts hammering nail1: a 0.5 s linear ping-pong swing to local z 295 whose completion
	/// callback, hammerIncreament, counts the strikes; hammer2 to hammer4 swing to 287 instead.
	/// </summary>
	public void hammer(){

		iTween.RotateTo (GameObject.Find ("hammer"),iTween.Hash("z",295f, "time", .5f,  "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "oncomplete", "hammerIncreament", "oncompletetarget", gameObject));

	}

	void hammerIncreament(){
		hammerStrikeCounter++;

		// Calls 1 to 10 each play a strike; the 11th ends the nail. Trace: strike 1 puts the
		// hammer at y 1.0684226, strike 10 at 0.6184226, leaving hammerY at 0.5684226.
		if (hammerStrikeCounter < 11) {
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("nail1").GetComponent<tk2dSpriteAnimator> ().Play ("nail1");	
			// Position is set before hammerY is lowered, so each strike uses the height left by
			// the previous one.
			GameObject.Find ("hammer").transform.localPosition = new Vector3 (-2.68f, hammerY, 0f);

			hammerY = hammerY - 0.05f;

			Debug.Log (hammerY);	


		} else {
			// Stops the looping swing so it calls back no more, then callFinal runs before
			// moveInHammer because moveInHammer reads the updated nail count to choose between
			// returning and leaving.
			iTween.Stop (GameObject.Find ("hammer"));

			callFinal ();
			hammerStrikeCounter = 0;
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Stop ();

			moveInHammer ();
		}


	}
	public void hammer2(){

		iTween.RotateTo (GameObject.Find ("hammer"),iTween.Hash("z",287f , "time", .5f,  "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "oncomplete", "hammerIncreament2", "oncompletetarget", gameObject));

	}

	/// <summary>
	/// Same cycle as hammerIncreament for nail2, at x 2.68 with hammerY2.
	/// </summary>
	void hammerIncreament2(){
		hammerStrikeCounter++;

		if (hammerStrikeCounter < 11) {
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("nail2").GetComponent<tk2dSpriteAnimator> ().Play ("nail1");	
			GameObject.Find ("hammer").transform.localPosition = new Vector3 (2.68f, hammerY2, 0f);

			hammerY2 = hammerY2 - 0.05f;

			Debug.Log (hammerY2);	


		} else {
			iTween.Stop (GameObject.Find ("hammer"));

			callFinal ();
			hammerStrikeCounter = 0;
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Stop ();

			moveInHammer ();
		}


	}


	public void hammer3(){

		iTween.RotateTo (GameObject.Find ("hammer"),iTween.Hash("z",287f , "time", .5f,  "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "oncomplete", "hammerIncreament3", "oncompletetarget", gameObject));

	}

	/// <summary>
	/// Same cycle for nail3, but with the nail2 animation and a 0.025 step: strike 1 at y -2.1,
	/// strike 10 at -2.325, leaving hammerY3 at -2.35.
	/// </summary>
	void hammerIncreament3(){
		hammerStrikeCounter++;

		if (hammerStrikeCounter < 11) {
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("nail3").GetComponent<tk2dSpriteAnimator> ().Play ("nail2");	
			GameObject.Find ("hammer").transform.localPosition = new Vector3 (-0.6286381f, hammerY3, 0f);

			hammerY3 = hammerY3 - 0.025f;

			Debug.Log (hammerY3);	


		} else {
			iTween.Stop (GameObject.Find ("hammer"));

			callFinal ();
			hammerStrikeCounter = 0;
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Stop ();

			moveInHammer ();
		}


	}

	public void hammer4(){

		iTween.RotateTo (GameObject.Find ("hammer"),iTween.Hash("z",287f , "time", .5f,  "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "oncomplete", "hammerIncreament4", "oncompletetarget", gameObject));

	}

	/// <summary>
	/// Same cycle as hammerIncreament3 for nail4, at x 0.8999938 with hammerY4.
	/// </summary>
	void hammerIncreament4(){
		hammerStrikeCounter++;

		if (hammerStrikeCounter < 11) {
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("nail4").GetComponent<tk2dSpriteAnimator> ().Play ("nail2");	
			GameObject.Find ("hammer").transform.localPosition = new Vector3 (0.8999938f, hammerY4, 0f);

			hammerY4 = hammerY4 - 0.025f;

			Debug.Log (hammerY4);	


		} else {
			iTween.Stop (GameObject.Find ("hammer"));

			callFinal ();
			GameObject.Find ("hammerSound").GetComponent<AudioSource> ().Stop ();
			hammerStrikeCounter = 0;

			moveInHammer ();
		}


	}

	/// <summary>
	/// Counts finished nails; finalScene runs only when the count equals 4.
	/// </summary>
	void callFinal(){
		hammerCompleteCounter++;

		if (hammerCompleteCounter == 4) {
			finalScene ();
		}
		Debug.Log ("az" + hammerCompleteCounter);
	}

	/// <summary>
	/// Plays the reward (ad, particles, sound) and then lets item15a be pressed.
	/// </summary>
	public void finalScene(){
		TsAdsManager.ShowUnityAd ();
		GameObject.Find ("ParticleSystem1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParticleSystem3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("greatSound").GetComponent<AudioSource>().Play ();

		GameObject.Find ("item15a").AddComponent<ButtonEffect> ();
		enableBtnOpen();
	}

	/// <summary>
	/// Enables the item15a button with its scale effect and moves the arrow to (0.04, -0.14).
	/// </summary>
	void enableBtnOpen(){
		GameObject.Find("Arrow").transform.localScale = new Vector3 (1 , 1, 1);
		GameObject.Find("item15a").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("item15a").AddComponent<ScaleBtnEffect> ();
		downArrow (0.04f, -0.14f);
	}

	void btnNext (){
		// Loads the scene at build index 4.
		Application.LoadLevel (4);
	}
	public void clickSound(){
		GameObject.Find ("clickSound").GetComponent<AudioSource>().Play ();
	}
	/// <summary>
	/// Plays the small particle burst together with its sound.
	/// </summary>
	public void smallParticals(){
		GameObject.Find ("Particles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particalsSound").GetComponent<AudioSource>().Play ();
	}
	void Update(){
	}
}
