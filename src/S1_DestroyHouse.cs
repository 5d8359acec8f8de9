/*
 * Runs one scene's scripted sequence by chaining iTween moves whose oncomplete callbacks, sent by
 * name to this object, start the next step. Three machine passes, counted in rackCounter, each
 * raise the alpha of three c-sprites from a self-restarting coroutine. After that the boll button
 * unlocks, and the swinging boll2 raises c10 to c14 on alternate callbacks, counted in
 * bollCounter. The bomb button then fades the home sprite and brings in the final particles and
 * next button. Objects are looked up with GameObject.Find on every use, so a missing name makes
 * the following GetComponent call throw.
 */
using UnityEngine;
using System.Collections;

public class S1_DestroyHouse : MonoBehaviour
{
	/// <summary>
	/// Counts addDragOnmachine calls: calls 1 to 3 hand machine2 back to the player, and call 4
	/// sends it away and unlocks boll.
	/// </summary>
	public int rackCounter;
	/// <summary>
	/// Flipped on every vibrateHome call, starting false, so only every second call counts as a hit
	/// on the home.
	/// </summary>
	public bool bigBoll;
	/// <summary>
	/// Counts every vibrateHome call, hits and misses alike; the swing stops on the hit where it
	/// reaches 10.
	/// </summary>
	public int bollCounter;
	/// <summary>
	/// True until the first run of waitforHouse swaps the c-sprites for home2, so that swap happens
	/// once even though the coroutine restarts itself many times.
	/// </summary>
	public bool myHome;

	
	/// <summary>
	/// Moves "Arrow" to (pX, pY) and restarts its pointer effect: it is hidden and its tweens
	/// stopped, and any DownArrowEffect or LeftArrowEffect on it is destroyed before a new
	/// DownArrowEffect is added, so repeated calls don't pile up effect components. Sorting order
	/// 700 and full alpha are set last so it draws above lower-ordered sprites.
	/// </summary>
	public void downArrow( float pX , float pY ) 
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		iTween.Stop(GameObject.Find("Arrow"));
		
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position = new Vector2( pX , pY );
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();		
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().SortingOrder = 700;	
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	
	/// <summary>
	/// Same steps as downArrow, applied to "Arrow1".
	/// </summary>
	public void downArrow1( float pX , float pY ) 
	{
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		iTween.Stop(GameObject.Find("Arrow1"));
		
		if(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow1").transform.position = new Vector2( pX , pY );
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();		
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().SortingOrder = 700;	
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	
	/// <summary>
	/// Same steps as downArrow, applied to "Arrow2".
	/// </summary>
	public void downArrow2( float pX , float pY ) 
	{
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		iTween.Stop(GameObject.Find("Arrow2"));
		
		if(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow2").transform.position = new Vector2( pX , pY );
		GameObject.Find("Arrow2").AddComponent<DownArrowEffect>();		
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().SortingOrder = 700;	
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	/// <summary>
	/// Same steps as downArrow, applied to "Arrow3".
	/// </summary>
	public void downArrow3( float pX , float pY ) 
	{
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		iTween.Stop(GameObject.Find("Arrow3"));
		
		if(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>() != null){
			Destroy(GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow3").transform.position = new Vector2( pX , pY );
		GameObject.Find("Arrow3").AddComponent<DownArrowEffect>();		
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().SortingOrder = 700;	
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	
	// Use this for initialization
	void Start ()
	{
		rackCounter = 0;
		bigBoll = false;
		bollCounter = 0;
		
		myHome = true;
		
		
		
		
		// The three buttons start locked, and the next lines dim boll and bomb to half alpha,
		// until their step in the sequence enables them.
		GameObject.Find("boll").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("boll2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("bomb").GetComponent<tk2dButton>().enabled = false;
		
		
		// When the bar lands, iTween sends moveInBtnPlay by name to this object.
		iTween.MoveTo(GameObject.Find("bar"),iTween.Hash("x",3.66f, "y", -0.52f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "moveInBtnPlay", "oncompletetarget", this.gameObject));
		

		GameObject.Find("boll").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		GameObject.Find("bomb").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
	}
	
	
	/// <summary>
	/// Locks the machine button, stops its tweens and resets its scale to 1 before dimming it, then
	/// slides machine2 to its work position; addDragOnmachine runs when it arrives.
	/// </summary>
	void btnMachine()
	{
		GameObject.Find("machine").GetComponent<tk2dButton>().enabled = false;
		
		iTween.Stop(GameObject.Find("machine"));
		GameObject.Find("machine").transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject.Find("machine").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		
		
		iTween.MoveTo(GameObject.Find("machine2"),iTween.Hash("x",1.799313f, "y", -1.912206f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "addDragOnmachine", "oncompletetarget", this.gameObject));
	}

	
	/// <summary>
	/// Runs each time machine2 reaches its work position, first from btnMachine and then at the end
	/// of each rack coroutine. On calls 1 to 3 it adds a new drag component to machine2 and points
	/// the arrow at it; on call 4, after three rack passes, machine2 slides off to x 8.8 and
	/// enableBtnBoll follows.
	/// </summary>
	void addDragOnmachine()
	{
		rackCounter++;
		
		if(rackCounter < 4)
		{
			GameObject.Find("machine2").AddComponent<Drag_S1_DestroyHouse>();
			
			downArrow( 2.04f , -0.76f );
			
		}
		else{
			iTween.MoveTo(GameObject.Find("machine2"),iTween.Hash("x",8.799313f, "y", -1.912206f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "enableBtnBoll", "oncompletetarget", this.gameObject));
		}
	}
	
	
	/// <summary>
	/// Unlocks boll at full alpha with ScaleBtnEffect added; btnBoll later stops its tweens and
	/// resets its scale.
	/// </summary>
	void enableBtnBoll()
	{
		GameObject.Find("boll").GetComponent<tk2dButton>().enabled = true;
		
		GameObject.Find("boll").AddComponent<ScaleBtnEffect>();	
		
		GameObject.Find("boll").GetComponent<tk2dSprite>().color = new Color(1,1,1,1f);
	}
	
	
	/// <summary>
	/// Locks and dims boll after clearing its tweens and scale, then drops boll2 into view;
	/// showDownArrow follows when it lands.
	/// </summary>
	void btnBoll()
	{
		GameObject.Find("boll").GetComponent<tk2dButton>().enabled = false;
		iTween.Stop(GameObject.Find("boll"));
		GameObject.Find("boll").transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject.Find("boll").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		iTween.MoveTo(GameObject.Find("boll2"),iTween.Hash("x",-3.504318f, "y", 6.439526f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "showDownArrow", "oncompletetarget", this.gameObject));
	}
	
	
	void showDownArrow()
	{
		GameObject.Find("boll2").GetComponent<tk2dButton>().enabled = true;

		downArrow( -3.52f , 1.67f );
	}


	/// <summary>
	/// Starts a ping-pong rotation of boll2 to z -25 with vibrateHome as its oncomplete;
	/// vibrateHome itself stops the rotation once enough hits have landed. The arrow is then moved
	/// aside to (-6.52, 1.67).
	/// </summary>
	void btnBoll2()
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("boll2").GetComponent<tk2dButton>().enabled = false;
		
		
		iTween.RotateTo(GameObject.Find("boll2"),iTween.Hash("z",-25f, "time",1f, "delay", 0.25f, "easetype", iTween.EaseType.easeOutElastic,"loopType", iTween.LoopType.pingPong,"oncomplete", "vibrateHome", "oncompletetarget", this.gameObject));
		
		downArrow( -6.52f , 1.67f );
	}
	
	
	/// <summary>
	/// Worked example: bigBoll starts false, so call 1 only flips it; calls 2, 4, 6, 8 and 10 each
	/// shake the home, play the hit sound and add 0.2 to the alpha of c10 to c14. The counter check
	/// sits inside the hit branch, so it fires on call 10, the fifth hit, after those sprites have
	/// gained 1.0 in alpha; boll2 is then stopped and leaves upward before the bomb unlocks.
	/// </summary>
	void vibrateHome()
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		bollCounter++;

		if(bigBoll)
		{
			iTween.ShakePosition(GameObject.Find("home"),iTween.Hash("amount", new Vector3(0.05f,0.05f,0.05f), "time",0.5f, "delay", 0.5f));	
				
			GameObject.Find("ballHiting").GetComponent<AudioSource>().Play();


			for(int i=10; i<=14; i++){
				
				GameObject.Find("c"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c"+i).GetComponent<tk2dSprite>().color.a + 0.2f);
			}
			
			
			if(bollCounter >= 10)
			{
				iTween.Stop(GameObject.Find("boll2"));
				iTween.MoveTo(GameObject.Find("boll2"),iTween.Hash("x",-3.504318f, "y", 12.439526f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "enableBtnBomb", "oncompletetarget", this.gameObject));
			}
		}
		
		bigBoll = !bigBoll;
	}
	
	/// <summary>
	/// Unlocks bomb at full alpha with ScaleBtnEffect added; btnBomb later clears its tweens and
	/// scale.
	/// </summary>
	void enableBtnBomb()
	{
		GameObject.Find("bomb").GetComponent<tk2dButton>().enabled = true;

		GameObject.Find("bomb").AddComponent<ScaleBtnEffect>();	
		
		GameObject.Find("bomb").GetComponent<tk2dSprite>().color = new Color(1,1,1,1f);
	}
	
	
	/// <summary>
	/// One of three entry points that differ only in the coroutine they start: it plays the machine
	/// sound and particles, shakes machine2 and home for 2.5 s after a 0.5 s delay, and starts the
	/// fill loop.
	/// </summary>
	public void vibrateMachine()
	{
		GameObject.Find("machineSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.ShakePosition(GameObject.Find("machine2"),iTween.Hash("amount", new Vector3(0.05f,0.05f,0.05f), "time",2.5f, "delay", 0.5f));
		
		iTween.ShakePosition(GameObject.Find("home"),iTween.Hash("amount", new Vector3(0.02f,0.02f,0.02f), "time",2.5f, "delay", 0.5f));

		StartCoroutine(waitforRak1( 0.05f ));
	}
	
	
	/// <summary>
	/// Each run waits duration; while c1's alpha is at most 1 it adds 0.02 to c1, c5 and c8 and
	/// starts a fresh copy of itself. Only c1 is tested, so c5 and c8 end wherever their own start
	/// values lead. From alpha 0, c1 needs about fifty runs, 0.05 s apart, to pass 1.
	/// </summary>
	IEnumerator waitforRak1( float duration ){

		yield return new WaitForSeconds(duration);
		
		if(GameObject.Find("c1").GetComponent<tk2dSprite>().color.a <= 1){
			Debug.Log("Remove");

			// Each step rebuilds the colour as white with the raised alpha, so any tint on these
			// sprites is replaced.
			GameObject.Find("c1").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c1").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c5").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c5").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c8").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c8").GetComponent<tk2dSprite>().color.a + 0.02f);
			
			StartCoroutine(waitforRak1( 0.05f ));
		}
		else{
			Debug.Log("Done....");
			GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
			
			// Once c1 passes 1, the sound stops and machine2 returns to its work position, and the
			// arrival runs addDragOnmachine, which counts the pass.
			iTween.MoveTo(GameObject.Find("machine2"),iTween.Hash("x",1.799313f, "y", -1.912206f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "addDragOnmachine", "oncompletetarget", this.gameObject));
		}
	}
	
	
	
	/// <summary>
	/// Same as vibrateMachine, but it fills through waitforRak2.
	/// </summary>
	public void vibrateMachine2()
	{
		GameObject.Find("machineSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.ShakePosition(GameObject.Find("machine2"),iTween.Hash("amount", new Vector3(0.05f,0.05f,0.05f), "time",2.5f, "delay", 0.5f));
		
		iTween.ShakePosition(GameObject.Find("home"),iTween.Hash("amount", new Vector3(0.02f,0.02f,0.02f), "time",2.5f, "delay", 0.5f));

		StartCoroutine(waitforRak2( 0.05f ));
	}
	
	
	/// <summary>
	/// Same loop as waitforRak1, tested on c2 and raising c2, c4 and c9.
	/// </summary>
	IEnumerator waitforRak2( float duration ){

		yield return new WaitForSeconds(duration);

		if(GameObject.Find("c2").GetComponent<tk2dSprite>().color.a <= 1){
			Debug.Log("Remove");
			
			GameObject.Find("c2").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c2").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c4").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c4").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c9").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c9").GetComponent<tk2dSprite>().color.a + 0.02f);
			
			StartCoroutine(waitforRak2( 0.05f ));
		}
		else{
			GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
			
			Debug.Log("Done....");
			iTween.MoveTo(GameObject.Find("machine2"),iTween.Hash("x",1.799313f, "y", -1.912206f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "addDragOnmachine", "oncompletetarget", this.gameObject));
		}
	}
	
	
	/// <summary>
	/// Same as vibrateMachine, but it fills through waitforRak3.
	/// </summary>
	public void vibrateMachine3()
	{
		GameObject.Find("machineSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.ShakePosition(GameObject.Find("machine2"),iTween.Hash("amount", new Vector3(0.05f,0.05f,0.05f), "time",2.5f, "delay", 0.5f));
		
		iTween.ShakePosition(GameObject.Find("home"),iTween.Hash("amount", new Vector3(0.02f,0.02f,0.02f), "time",2.5f, "delay", 0.5f));

		StartCoroutine(waitforRak3( 0.05f ));
	}
	
	
	/// <summary>
	/// Same loop as waitforRak1, tested on c3 and raising c3, c7 and c6.
	/// </summary>
	IEnumerator waitforRak3( float duration ){

		yield return new WaitForSeconds(duration);

		if(GameObject.Find("c3").GetComponent<tk2dSprite>().color.a <= 1){
			Debug.Log("Remove");
			
			GameObject.Find("c3").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c3").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c7").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c7").GetComponent<tk2dSprite>().color.a + 0.02f);
			GameObject.Find("c6").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("c6").GetComponent<tk2dSprite>().color.a + 0.02f);
			
			StartCoroutine(waitforRak3( 0.05f ));
		}
		else{
			
			GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
			
			Debug.Log("Done....");
			iTween.MoveTo(GameObject.Find("machine2"),iTween.Hash("x",1.799313f, "y", -1.912206f, "time",1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "addDragOnmachine", "oncompletetarget", this.gameObject));
		}
	}
	
	
	/// <summary>
	/// Locks and dims the bomb after clearing its tweens and scale, plays the blast sound and both
	/// particle systems, and starts the house fade one second later.
	/// </summary>
	void btnBomb()
	{
		GameObject.Find("bombSound").GetComponent<AudioSource>().Play();

		GameObject.Find("bomb").GetComponent<tk2dButton>().enabled = false;
		
		
		iTween.Stop(GameObject.Find("bomb"));
		GameObject.Find("bomb").transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject.Find("bomb").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		
		GameObject.Find("FlareMobile").GetComponent<ParticleSystem>().Play();
		GameObject.Find("DustStorm").GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(waitforHouse( 1f ));
	}
	
	
	/// <summary>
	/// The first run hides c1 to c14 and shows home2. Every run that finds home's alpha at least 0
	/// lowers it by 0.05 and restarts itself after 0.08 s. From 1 that is 0.95, 0.90 and so on, so
	/// about 21 decrements before a run finds it below 0. That run sets home2 to full alpha and
	/// calls finalScene.
	/// </summary>
	IEnumerator waitforHouse( float duration ){

		yield return new WaitForSeconds(duration);
		
		
		
	
	if(myHome){
		for(int i=1; i<=14;i++){
			GameObject.Find("c"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		
		GameObject.Find("home2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		myHome = false;
	}
		
		if(GameObject.Find("home").GetComponent<tk2dSprite>().color.a >= 0){
			Debug.Log("Remove");

			GameObject.Find("home").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("home").GetComponent<tk2dSprite>().color.a - 0.05f);
			
			StartCoroutine(waitforHouse( 0.08f ));
		}
		else{
			GameObject.Find("home2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

			
			finalScene();
			
		}
	}
	
	

	
	public void finalScene()
	{
		TsAdsManager.InitializeAdmobInterstitial();
		GameObject.Find("ParticleSystem1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParticleSystem2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParticleSystem3").GetComponent<ParticleSystem>().Play();
		
		// btnNext slides in over 1.5 s after a 0.5 s delay, with no oncomplete callback.
		iTween.MoveTo(GameObject.Find("btnNext"),iTween.Hash("x",-3.39f, "y", 0f, "time",1.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutElastic));
	}

	void btnNext()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel(2);
	}

	
	public void clickSound()
	{
		GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		

	}
}
