// Small working replacement for the iTween plug-in: each tween runs as a coroutine on the engine stand-in's loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static iTween cameraFade;
	public float alpha;
	int tweens;

	public static void CameraFadeAdd() => cameraFade = new GameObject("iTween Camera Fade", typeof(iTween)).GetComponent<iTween>();
	public static void CameraFadeFrom(float amount, float time) => cameraFade?.Fade(amount, cameraFade.alpha, time);
	public static void CameraFadeTo(float amount, float time) => cameraFade?.Fade(cameraFade.alpha, amount, time);
	/// <summary>
	/// Fades and rotations here are linear, unlike iTween, whose default ease is easeOutExpo.
	/// </summary>
	void Fade(float from, float to, float time) => Run(t => alpha = Mathf.Lerp(from, to, t), time);

	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Vector3 from = target.transform.eulerAngles;
		(target.GetComponent<iTween>() ?? target.AddComponent<iTween>()).Run(t => target.transform.eulerAngles = Vector3.Lerp(from, eulerAngles, t), time);
	}

	void Run(Action<float> apply, float time) => StartCoroutine(Tween(apply, time, ++tweens));
	IEnumerator Tween(Action<float> apply, float time, int id)
	{
		for (float timer = 0; timer < time && id == tweens; )
		{
			timer += Time.deltaTime;
			apply(timer / time);
			yield return null;
		}
	}
}
