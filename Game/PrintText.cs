/*
 * Types text onto a TextSprite one character at a time. It uses real time, so it keeps typing
 * while the game is paused. End shows the whole text at once and stops typing.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(TextSprite))]
public class PrintText : MonoBehaviour {

	string content = "in less than a year,80% of the human beingsare infected after the outbreak of virus z. these walking dead wanders around to prey. joe and michelle, survivors in town  connor, learn that there is a survivor settlement in solan desert to the east. they are driving there.....";
	private TextSprite _textSprite;
	
	void Awake()
	{
		_textSprite = GetComponent<TextSprite>();
	}
	
	public void Print()
	{
		StartCoroutine(PrintCoroutine());
	}
	
	public void Print(string content)
	{
		this.content = content;
		
		Print();
	}
	
	IEnumerator PrintCoroutine()
	{
		_textSprite.Text = string.Empty;
		int index = 0;
		
		float lastTime = Time.realtimeSinceStartup;
		while(index < content.Length)
		{
			// At most one character appears per frame, once 0.1 s has passed. So 50 characters
			// take at least 5 s, and longer at low frame rates.
			if(Time.realtimeSinceStartup - lastTime > 0.1f)
			{
				_textSprite.Text = content.Substring(0, index + 1);
				index ++;
				lastTime = Time.realtimeSinceStartup;
			}
			
			yield return 0;
		}
	}
	
	public void End()
	{
		_textSprite.Text = content + string.Empty;
		StopAllCoroutines();
	}
}
