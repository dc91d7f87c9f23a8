/*
 * Pulses the sprite's alpha between 0.4 and 1 on a 2 s cycle and forces its color to white.
 */
using UnityEngine;

public class FlashSlow : MonoBehaviour 
{   
	
	Sprite _sprite;
	
	void Awake()
	{
		_sprite = GetComponent(typeof(Sprite)) as Sprite;
	}
	
	void Update()
	{
	    float cycleTime = Time.time % 2f;
		
	    if(cycleTime < 1)
	    {	
	    	// For example, cycleTime 0.5 gives 0.4 + 0.5 × 0.6 = 0.7.
	    	_sprite.color = new Color(1f, 1f, 1f, 0.4f + cycleTime / 1 * 0.6f);
		}
	    else
	    {
	    	_sprite.color = new Color(1f, 1f, 1f, 0.4f + (2f - cycleTime) / 1 * 0.6f);
		}
		
	}
	
}
