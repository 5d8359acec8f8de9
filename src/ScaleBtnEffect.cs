using UnityEngine;


public class ScaleBtnEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Pulses to 1.1 times its size and back forever; the scene stops it when the button is used.
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"easeType",iTween.EaseType.easeInOutSine,"time", 0.5f,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
