using UnityEngine;


public class ButtonEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Rocks 5 degrees and back every 0.5 seconds forever.
		iTween.RotateTo(gameObject,iTween.Hash("z",5f,"easeType",iTween.EaseType.easeInOutSine,"time", 0.5f,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
