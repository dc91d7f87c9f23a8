/*
 * Fades the TextSprite on the same object in or out by changing only its alpha. Each fade takes
 * about a third of a second. Hide also deactivates the object once its fade finishes.
 */
using UnityEngine;
using System.Collections;

public class TextFadeInAndOut : MonoBehaviour {
	
	private TextSprite _textSprite;
	
	void Awake()
	{
		_textSprite = GetComponent(typeof(TextSprite)) as TextSprite;
	}
	
	/// <summary>
	/// Alpha is taken as an int, so only 0 and 1 are meaningful here. The default makes the text
	/// fully opaque.
	/// </summary>
	public void ResetAlpha(int alpha = 1)
	{
		Color color = _textSprite.Color;
		_textSprite.Color = new Color(color.r, color.g, color.b, alpha);
	}
	
	private IEnumerator Appear()
	{
		var alpha = 0f;
		while(alpha < 1f)
		{
			// Alpha rises by 3 per second, so it reaches 1 after about 0.33s. The final step can
			// overshoot 1.
			alpha += Time.deltaTime * 3f;
			_textSprite.Color = new Color(_textSprite.Color.r, _textSprite.Color.g, _textSprite.Color.b, alpha);
			yield return 1;
		}
	}
	
	private IEnumerator Disappear()
	{
		var alpha = 1f;
		while(alpha > 0f)
		{
			alpha -= Time.deltaTime * 3f;
			_textSprite.Color = new Color(_textSprite.Color.r, _textSprite.Color.g, _textSprite.Color.b, alpha);
			yield return 1;
		}
		
		// Alpha is set back to opaque before deactivation, so a later reactivation shows the text
		// without a call to ResetAlpha.
		_textSprite.Color = new Color(_textSprite.Color.r, _textSprite.Color.g, _textSprite.Color.b, 1f);
		_textSprite.gameObject.SetActiveRecursively(false);
		yield return 1;
	}
	
	public void Show()
	{
		StartCoroutine(Appear());
	}
	
	public void Hide()
	{
		StartCoroutine(Disappear());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
