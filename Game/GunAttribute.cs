/*
 * Tracks a gun's ammunition as one total of remaining bullets, split into clips of a fixed size. A
 * flag is set when the current clip runs dry and is cleared by Reload. Only the gun type is saved,
 * so a restored gun starts at full capacity.
 */
using UnityEngine;

public class GunAttribute
{
	public readonly GunAttributeStatic attributeStatic;
	int _restBullet;
	bool _isNeedReload;
	
	internal GunAttribute (GunAttributeStatic attributeStatic)
	{
		this.attributeStatic = attributeStatic;
		_restBullet = attributeStatic.BulletCapacity;
		_isNeedReload = false;
	}
	
	internal GunAttribute (GunAttributePref pref)
	{
		attributeStatic = GunData.FindAttributeStatic((GunData.GunType)pref.type);
		_restBullet = attributeStatic.BulletCapacity;
	}
	
	public void Reset ()
	{
		_restBullet = attributeStatic.BulletCapacity;
		_isNeedReload = false;
	}
	
	public int RestClipNum {
		get {
			return _restBullet / attributeStatic.bulletCapacityPerClip;
		}
	}
	
	public int RestBullet {
		get {
			return _restBullet;
		}
	}
	
	public int CurrentClipBulletNum {
		get {
			// With 10 per clip and 25 left, the clip holds 5; with 20 left it holds a full 10, or
			// 0 if a reload is pending.
			int restInClip = _restBullet % attributeStatic.bulletCapacityPerClip;
			if (restInClip == 0 && _restBullet > 0) {
				if (_isNeedReload) {
					return 0;
				} else {
					return attributeStatic.bulletCapacityPerClip;
				}
			}
			
			return restInClip;
		}
	}
	
	public void Reload ()
	{
		_isNeedReload = false;
	}
	
	/// <summary>
	/// Returns true when the caller must reload because the clip ran out or no bullets remain.
	/// Asking for 3 with 5 in the clip takes 3 and returns false; asking for 5 or more takes all 5.
	/// </summary>
	public bool ConsumeBullet (int number, out int acturalConsumedBullet)
	{
		if (_restBullet == 0) {
			acturalConsumedBullet = 0;
			return true;
		}
		
		int currentClipBullets = CurrentClipBulletNum;
		if (currentClipBullets > number) {
			_restBullet -= number;
			acturalConsumedBullet = number;
			return false;
		} else {
			acturalConsumedBullet = currentClipBullets;
			_restBullet -= currentClipBullets;
			_isNeedReload = true;
			return true;
		}
	}

	internal GunAttributePref CreatePrefClass ()
	{
		return new GunAttributePref (attributeStatic.type);
	}
	
	internal class GunAttributePref
	{
		public int type;

		public GunAttributePref ()
		{
		}
		
		public GunAttributePref (GunData.GunType type)
		{
			this.type = (int)type;
		}
	}
	
}
