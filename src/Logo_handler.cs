/*
 * Shows a splash scene that restores the saved play count, fades the camera in, and loads CarMenu
 * after six seconds or earlier when G is called.
 */
using UnityEngine;
using System.Collections;

public class Logo_handler : MonoBehaviour 
{
	public bool delPref;

	void Start () 
	{
		if(delPref)
		{
			// This runs before the read below, so count_Plays then reads as zero.
			PlayerPrefs.DeleteAll();
		}
		popup_OutOfMoves.count_Plays = PlayerPrefs.GetInt("count_Plays");

		StartCoroutine("gotoMenu");

		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom  (1F, 2F);
		PlayerPrefs.SetInt( MySelectionController.NO_CHANCE_LEFT , 0 );

	}
	
	void Update () 
	{
		
	}

	public void G()
	{
		Application.LoadLevel("CarMenu");
	}
	IEnumerator gotoMenu()
	{
		yield return new WaitForSeconds(6f);
		Application.LoadLevel("CarMenu");
	}
}
