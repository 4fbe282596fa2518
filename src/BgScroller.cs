/*
 * Holds one shared background speed that the game scripts set and the tests reset.
 */
using UnityEngine;

public class BgScroller : MonoBehaviour
{
	public static float bgsped;
}
