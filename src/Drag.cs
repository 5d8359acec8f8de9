using UnityEngine;

/// <summary>
/// Moves its object with the pointer. Each scene's Drag says what a good drop is: one within 1 unit
/// of a target. A drop anywhere else sends the object back to where it was picked up.
/// </summary>
public abstract class Drag : MonoBehaviour
{
	Vector3 startPosition;
	Vector3 offset;

	protected abstract void clickSound();
	/// <summary>Places the object and tells the scene when the drop is good; false sends it back.</summary>
	protected abstract bool drop();

	public void OnMouseDown(){
		startPosition = transform.position;
		offset = startPosition - Camera.main.ScreenToWorldPoint(Input.mousePosition);
		clickSound();
	}

	public void OnMouseDrag(){
		transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
	}

	public void OnMouseUp(){
		if(!drop()){
			transform.position = startPosition;
		}
	}

	/// <summary>
	/// On a good drop the object takes the target's place, the guide arrow hides and this drag goes,
	/// as the scene adds a new one for the next step.
	/// </summary>
	protected bool placeOn(GameObject target){
		if(Vector3.Distance(transform.position, target.transform.position) > 1f){
			return false;
		}
		transform.position = target.transform.position;
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		Destroy(this);
		return true;
	}
}
