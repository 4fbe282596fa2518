/*
 * Declares the PlayerPrefs key NO_CHANCE_LEFT, which the example and the tests read.
 */
using UnityEngine;

public class MySelectionController : MonoBehaviour
{
	public const string NO_CHANCE_LEFT = "NO_CHANCE_LEFT";
}
