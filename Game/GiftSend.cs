/*
 * Shows a gift-gun popup. Awake keeps a single instance, finds the Background, GunName and Gun
 * children and hides the popup. Show fills in the images for a gun type and plays GiftSend, and a
 * click on the background hides the popup again.
 */
using Lantevan.Base;
using UnityEngine;

public class GiftSend : SingletonMonoBehaviour<GiftSend>
{
	public static bool hasBeenRecommand = true;

	public static GunData.GunType lastGift;

	private Sprite _background;

	private Sprite _gunName;
	private Sprite _gunImage;

	private void Awake()
	{
		if ((SingletonMonoBehaviour<GiftSend>._instance != null) && (SingletonMonoBehaviour<GiftSend>._instance != this))
		{
			Debug.LogError("More than one instance of GiftSend Class");
			Destroy(this);
			return;
		}
		_instance = this;

		_background = transform.Find("Background").GetComponent<Sprite>();
		_gunName = transform.Find("GunName").GetComponent<Sprite>();
		_gunImage = transform.Find("Gun").GetComponent<Sprite>();

		_background.touchDown = w => true;
		_background.touchClick = w =>
		{
			gameObject.SetActiveRecursively(false);
			return true;
		};

		gameObject.SetActiveRecursively(false);
	}

	public void Show(GunData.GunType type)
	{
		transform.position = new Vector3(0, 0, -10);
		// The gun type's integer value is the index into both image arrays. Show also stores the
		// gift in lastGift and sets hasBeenRecommand to false.
		_gunImage.SetImage(GunData.gunBigImages[(int)type]);
		_gunName.SetImage(GunData.gunWhiteNamesImage[(int)type]);
		gameObject.SetActiveRecursively(true);
		animation["GiftSend"].normalizedTime = 0;
		animation.Play("GiftSend");
		hasBeenRecommand = false;
		lastGift = type;
	}
}
