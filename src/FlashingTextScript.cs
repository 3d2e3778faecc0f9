/*
 * Makes the attached Text blink a line-tension warning: each enable starts a loop that blanks the
 * text for 0.2 seconds, then shows the message for 0.2 seconds, without end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class FlashingTextScript : MonoBehaviour 
{
	private Text flashingText;

	void OnEnable() 
	{
		flashingText = GetComponent<Text>();
		StartCoroutine(BlinkText());
	}

	public IEnumerator BlinkText() 
	{
		while (true) 
		{
			flashingText.text = "";
			yield return new WaitForSeconds(0.2f);
			flashingText.text = "Release reel to reduce line tension!";
			yield return new WaitForSeconds(0.2f);
		}
	}
}
