/*
 * Decides what a drop means in the house-building level. A part counts when it lands on its
 * matching outline; the hammer counts on the first nail, taken in order 1 to 4, whose GameManager
 * flag is still set and that lies within 1 unit. Either way, the drop calls the S3_Making step
 * that follows.
 */
using UnityEngine;

/// <summary>
/// Drags part "itemN" onto its outline "shadowN", or the hammer onto a nail that is not yet in.
/// </summary>
public class Drag_S3_Making : Drag
{
	protected override void clickSound(){
		FindObjectOfType<S3_Making>().clickSound();
	}

	protected override bool drop(){
		S3_Making scene = FindObjectOfType<S3_Making>();
		if(gameObject.name != "hammer"){
			// Substring(4) takes what follows "item", so a drop of "item12" is tested against
			// "shadow12".
			if(!placeOn(GameObject.Find("shadow" + gameObject.name.Substring(4)))){
				return false;
			}
			S3_Making.placedItemsCounter++;
			scene.smallParticals();
			scene.moveItemsNext();
		}else if(GameManager.Instance.nail1 && placeOn(GameObject.Find("nail1"))){
			GameManager.Instance.nail1 = false;
			scene.hammer();
		}else if(GameManager.Instance.nail2 && placeOn(GameObject.Find("nail2"))){
			GameManager.Instance.nail2 = false;
			scene.hammer2();
		}else if(GameManager.Instance.nail3 && placeOn(GameObject.Find("nail3"))){
			GameManager.Instance.nail3 = false;
			scene.hammer3();
		}else if(GameManager.Instance.nail4 && placeOn(GameObject.Find("nail4"))){
			GameManager.Instance.nail4 = false;
			scene.hammer4();
		}else{
			return false;
		}
		return true;
	}
}
