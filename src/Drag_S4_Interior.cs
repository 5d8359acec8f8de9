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
		FindObjectOfType<S4_Interior>().smallParticals();
		if(item <= 15){
			FindObjectOfType<S4_Interior>().moveItemsNext();
		}else{
			FindObjectOfType<S4_Interior>().moveItemsNext2();
		}
		return true;
	}
}
