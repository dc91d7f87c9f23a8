/*
 * Pulses the sprite's alpha between 0.3 and 1 on a 1.5 s cycle and forces its color to white.
 */
using UnityEngine;

public class Flash : MonoBehaviour 
{   
	
	Sprite _sprite;
	
	void Awake()
	{
		_sprite = GetComponent(typeof(Sprite)) as Sprite;
	}
	
	void Update()
	{
	    float cycleTime = Time.time % 1.5f;
		
	    if(cycleTime < 0.75f)
	    {	
	    	// For example, cycleTime 0.375 gives 0.3 + 0.5 × 0.7 = 0.65.
	    	_sprite.color = new Color(1f, 1f, 1f, 0.3f + cycleTime / 0.75f * 0.7f);
		}
	    else
	    {
	    	_sprite.color = new Color(1f, 1f, 1f, 0.3f + (1.5f - cycleTime) / 0.75f * 0.7f);
		}
	}
	
}
