/*
 * Shows a text that drifts at a fixed velocity and fades out. Alpha is 1 minus the elapsed
 * seconds, so it is half at 0.5 s, and the object deactivates once more than 1 s has passed.
 */
using UnityEngine;
using menu;

[RequireComponent(typeof(TextSprite))]
public class FloatCost : MonoBehaviour 
{
	private TextSprite _textSprite;
	private Vector3 _v;
	private float _timeCount;
	
	void Awake()
	{
		_textSprite = GetComponent<TextSprite>();
	}
	
	public void Show(Vector3 pos, Vector3 v, string text)
	{
		gameObject.SetActive(true);
		transform.position = pos;
		_v = v;
		_timeCount = 0;
		_textSprite.Text = text;
	}
	
	void Update()
	{
		if(_timeCount > 1)
		{
			gameObject.SetActive(false);
		}
		
		transform.position += _v * Time.deltaTime;
		_timeCount += Time.deltaTime;
		Color oldColor = _textSprite.Color;
		_textSprite.Color = new Color(oldColor.r, oldColor.g, oldColor.b, 1f - _timeCount);
	}
}
