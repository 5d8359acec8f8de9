// Stand-in for 2D Toolkit, a commercial asset that can't be had here: sprite colour, sorting order
// and the sprite shown; buttons that send their message when clicked while enabled; the animator's clip.
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public string[] spriteNames;
	public int GetSpriteIdByName(string name){ return System.Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public void SetSprite(int newSpriteId){ spriteId = newSpriteId; }
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	void OnMouseUp()
	{
		if (enabled) targetObject.SendMessage(messageName);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string clipName;
	public void Play(string name){ clipName = name; }
}
