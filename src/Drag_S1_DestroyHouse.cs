using UnityEngine;

/// <summary>
/// Drags "machine2" onto a rack: rack n is where crack "c"+n lies, and each is drilled once.
/// </summary>
public class Drag_S1_DestroyHouse : Drag
{
	protected override void clickSound(){
		FindObjectOfType<S1_DestroyHouse>().clickSound();
	}

	protected override bool drop(){
		S1_DestroyHouse scene = FindObjectOfType<S1_DestroyHouse>();
		if(GameManager.Instance.rack1 && placeOn(GameObject.Find("c1"))){
			GameManager.Instance.rack1 = false;
			scene.vibrateMachine();
		}else if(GameManager.Instance.rack2 && placeOn(GameObject.Find("c2"))){
			GameManager.Instance.rack2 = false;
			scene.vibrateMachine2();
		}else if(GameManager.Instance.rack3 && placeOn(GameObject.Find("c3"))){
			GameManager.Instance.rack3 = false;
			scene.vibrateMachine3();
		}else{
			return false;
		}
		return true;
	}
}
