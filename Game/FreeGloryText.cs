/*
 * Reveals nine text sprites in turn, each in its own 0.2 s slot, fading it from transparent to
 * opaque while sliding it left from x 100 by its entry in _moveDistance. Show resets every sprite
 * to its start state, then runs the 1.8 s sequence.
 */
using UnityEngine;
using System.Collections;

public class FreeGloryText : MonoBehaviour
{
	public Sprite text0;
	public Sprite text1;
	public Sprite text2;
	public Sprite text3;
	public Sprite text4;
	public Sprite text5;
	public Sprite text6;
	public Sprite text7;
	public Sprite text8;
	
	private Sprite[] _text = new Sprite[9];
	/// <summary>
	/// Slide distance for each sprite: text0 ends at 100 - 160 = -60 and text8 at 100 - 32 = 68.
	/// </summary>
	private int[] _moveDistance = new int[9]{ 160, 145, 130, 115, 90, 75, 62, 47, 32 };
	private int _initPosition = 100;
	
	private void Awake()
	{
		_text[0] = text0;
		_text[1] = text1;
		_text[2] = text2;
		_text[3] = text3;
		_text[4] = text4;
		_text[5] = text5;
		_text[6] = text6;
		_text[7] = text7;
		_text[8] = text8;
	}
	
	private IEnumerator Appear()
	{
		float startTime = Time.time;
		
		for(int i = 0; i < 9; ++i)
		{
			while(Time.time - startTime < 0.2f * (i + 1))
			{
				_text[i].color = new Color(1.0f, 1.0f, 1.0f, (Time.time - startTime - 0.2f * i) / 0.2f);
				_text[i].transform.localPosition = new Vector3(_initPosition - _moveDistance[i] * (Time.time - startTime - 0.2f * i) / 0.2f, _text[i].transform.localPosition.y, _text[i].transform.localPosition.z);
				
				yield return 1;
			}
			
			// Final values are set after each slot, so a sprite whose slot is skipped by one long
			// frame still ends fully visible and in place.
			_text[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			_text[i].transform.localPosition = new Vector3(_initPosition - _moveDistance[i], _text[i].transform.localPosition.y, _text[i].transform.localPosition.z);
		}
	}
	
	public void Show()
	{
		for(int i = 0; i < 9; ++i)
		{
			_text[i].color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			_text[i].transform.localPosition = new Vector3(_initPosition, _text[i].transform.localPosition.y, _text[i].transform.localPosition.z);
		}
		
		StartCoroutine(Appear());
	}
}
