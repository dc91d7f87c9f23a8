/*
 * Shows the distance travelled as a whole number padded to four digits. The text is refreshed only
 * every fifth frame, and only when it changed.
 */
using UnityEngine;

public class UpdateDistanceUI : MonoBehaviour {
	
	private TextSprite _textSprite;
	
	void Awake () {
		_textSprite = GetComponent<TextSprite>();
	}
	
	void Update () {
		if(Time.frameCount % 5 == 0) {//dispatch 5 frame delay
			string StrForShow = FormatStr(Global.distance);
			if(_textSprite.Text != StrForShow)
				_textSprite.Text = StrForShow;
		}
	}
	
	/// <summary>
	/// Example: 7.9 becomes "0007" and 123 becomes "0123"; values of 1000 and above get no padding.
	/// </summary>
	string FormatStr(float dis) {
		int i = (int)dis;
		if(i < 10)
			return "000" + i;
		else if(i < 100)
			return "00" + i;
		else if(i < 1000)
			return "0" + i;
		else
			return "" + i;
	}
}
