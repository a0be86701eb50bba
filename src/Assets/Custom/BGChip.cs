/*
 * Assigns a sprite and a tint colour to this object's SpriteRenderer.
 */
using UnityEngine;

public class BGChip : MonoBehaviour
{
	public void SetChip(Sprite chr, Color clr)
	{
		GetComponent<SpriteRenderer>().sprite = chr;
		GetComponent<SpriteRenderer>().color = clr;
	}
}
