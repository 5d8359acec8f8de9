/*
 * Runs a scene where the truck drives in, after which item1 to item19 become draggable. Each
 * callFinal call counts one, and the 19th call plays the finale and brings in the next button.
 */
using UnityEngine;

public class S2_Loading : MonoBehaviour
{
	/// <summary>
	/// Number of callFinal calls so far.
	/// </summary>
	public int counter;
	
	/// <summary>
	/// Moves "Arrow" to (pX, pY), replacing any DownArrowEffect or LeftArrowEffect with a new
	/// DownArrowEffect, and shows it at sorting order 700.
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
	
	
	// Use this for initialization
	void Start ()
	{	
		counter = 0;
	
		// The arrow is placed and its effect attached, then hidden straight away by the next line.
		downArrow(-1.64f, 0f);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		// On arrival, stopTayr halts the tweens on tayr1 and tayr2 and makes the items draggable.
		iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("x",2.64f, "y", -1.9f, "time",2f, "delay", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete", "stopTayr", "oncompletetarget", this.gameObject));
	}
	
	void stopTayr()
	{
		iTween.Stop(GameObject.Find("tayr1"));
		iTween.Stop(GameObject.Find("tayr2"));
	
		for(int i=1; i<=19;i++){
			GameObject.Find("item"+i).AddComponent<Drag_S2_Loading>();
		}
	}
	

	/// <summary>
	/// Calls 1 to 18 only log the count; call 19 and any later call run finalScene.
	/// </summary>
	public void callFinal()
	{
		counter++;
		
		if(counter < 19)
		{
			Debug.Log(counter);
		}else{
			finalScene();
		}
	}
	
	
	public void finalScene()
	{
		GameObject.Find("ParticleSystem1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParticleSystem2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParticleSystem3").GetComponent<ParticleSystem>().Play();

		GameObject.Find("greatSound").GetComponent<AudioSource>().Play();
		
		iTween.MoveTo(GameObject.Find("btnNext"),iTween.Hash("x",4f, "y", 0f, "time",1.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutElastic));
	}

	void btnNext()
	{
		// Loads the scene at build index 3.
		Application.LoadLevel(3);
	}

	
	public void clickSound()
	{
		GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
	}
	
	public void smallParticals()
	{
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particalsSound").GetComponent<AudioSource>().Play();
	}

	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
