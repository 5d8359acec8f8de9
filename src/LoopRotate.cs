using UnityEngine;

public class LoopRotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0, 0, 0));
		// Spins to -1080 degrees (three turns) at 200 per second, roughly 5.4 seconds, then
		// restarts from the start angle.
		iTween.RotateTo(gameObject, iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop,"speed",200f,"easeType",iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
