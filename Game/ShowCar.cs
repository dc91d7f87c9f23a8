/*
 * Chooses among three top-gun objects on the car by TopGunData.DockLevel and isOn, and Hide
 * switches off the whole car.
 */
using UnityEngine;
//根据战斗中选择的炮，判断车子显示哪门炮
public class ShowCar : MonoBehaviour
{

	
	GameObject _showCar;
	
	public GameObject topGun01;
	public GameObject topGun02;
	public GameObject topGun03;
	
	void Awake()
	{
		_showCar = this.gameObject;
	}
	
	void Show()
	{	
		// Level 0 or off hides all three guns. Levels 1–3 keep topGun01, 4–6 keep topGun02, and 7
		// and above keep topGun03. The kept gun is left in whatever state it already had.
		if (TopGunData.DockLevel == 0 || !TopGunData.isOn)
		{
			topGun01.SetActiveRecursively(false);
			topGun02.SetActiveRecursively(false);
			topGun03.SetActiveRecursively(false);
		}
		else if(TopGunData.DockLevel < 4)
		{
			topGun02.SetActiveRecursively(false);
			topGun03.SetActiveRecursively(false);
		}
		else if (TopGunData.DockLevel < 7)
		{
			topGun01.SetActiveRecursively(false);
			topGun03.SetActiveRecursively(false);
		}
		else
		{
			topGun01.SetActiveRecursively(false);
			topGun02.SetActiveRecursively(false);
		}

	}
	
	
	void Hide()
	{
        _showCar.SetActiveRecursively(false);
	}
}
