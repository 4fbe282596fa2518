/*
 * Holds path state: two shared power flags, a shared time and a count for each object.
 */
using UnityEngine;

public class PathDynamic : MonoBehaviour
{
	public static bool ispower, ispowerBolt;
	public static float time;
	public int count;
}
