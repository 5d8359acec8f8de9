using UnityEngine;

/// <summary>
/// Drags an item onto the truck.
/// </summary>
public class Drag_S2_Loading : Drag
{
	protected override void clickSound(){
		FindObjectOfType<S2_Loading>().clickSound();
	}

	protected override bool drop(){
		if(!placeOn(GameObject.Find("truck"))){
			return false;
		}
		S2_Loading scene = FindObjectOfType<S2_Loading>();
		scene.smallParticals();
		scene.callFinal();
		return true;
	}
}
