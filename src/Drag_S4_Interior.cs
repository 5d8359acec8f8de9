using UnityEngine;

/// <summary>
/// Drags "itemN" onto its outline "shadowN"; items 16 to 22 belong to the mirror step.
/// </summary>
public class Drag_S4_Interior : Drag
{
	protected override void clickSound(){
		FindObjectOfType<S4_Interior>().clickSound();
	}

	protected override bool drop(){
		int item = int.Parse(gameObject.name.Substring(4));
		if(!placeOn(GameObject.Find("shadow" + item))){
			return false;
		}
		S4_Interior scene = FindObjectOfType<S4_Interior>();
		scene.smallParticals();
		if(item <= 15){
			scene.moveItemsNext();
		}else{
			scene.moveItemsNext2();
		}
		return true;
	}
}
