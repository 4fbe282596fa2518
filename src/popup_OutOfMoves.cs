/*
 * Holds the shared play counter, which the logo scene loads from prefs.
 */
using UnityEngine;

public class popup_OutOfMoves : MonoBehaviour
{
	public static int count_Plays;
}
