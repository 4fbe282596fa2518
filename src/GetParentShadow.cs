/*
 * Lets a caller replace the sprite on this object's SpriteRenderer.
 */
using UnityEngine;

public class GetParentShadow : MonoBehaviour
{
	public void updateSprite(Sprite sprite)
	{
		GetComponent<SpriteRenderer>().sprite = sprite;
	}
}
