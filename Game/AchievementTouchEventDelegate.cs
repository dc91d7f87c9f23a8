/*
 * Runs the achievement screen. Awake wires the back button, and Escape or a back click returns to
 * the first menu or the equip menu depending on the static `from`. Start calls Show, which
 * refreshes every achievement item and selects the index in
 * AchievementData.unAwardedAchievementIndex, or 0 when that is negative. It then scrolls the list
 * to the same place and hides both reward animations. Selecting an item refreshes the attribute
 * panel and moves the `light` sprite onto that item.
 */
using UnityEngine;

public class AchievementTouchEventDelegate : MonoBehaviour {
		
		/// <summary>
		/// Back checks for "menu" or "equip"; any other value makes Back do nothing. Being static,
		/// the value is shared by every instance.
		/// </summary>
		public static string from = "menu";
		public GameObject achievementMenu;
		public Sprite backBtn;
		public RGBARectangle mask;
		public AchievementAttributeUpdater attributeUpdater;
		public Sprite light;
		public AchievementItem[] achievements;
		public GetCoinsAnim coinAnim;
		public GetCoinsAnim gloryAnim;
		public UIList list;
		
		private void Awake(){			
			InitBackTouchEvent();
		}
		
		private void Start(){
			Show();			
		}
		
		private void InitBackTouchEvent(){
			backBtn.touchDown = delegate(TouchWrapper wrapper){
				backBtn.SetImage(achievement.R.achievement_back_press);
				return true;
			};
			
			backBtn.touchUp = delegate(TouchWrapper w){
				backBtn.SetImage(achievement.R.achievement_back);
				return true;
			};
			
			backBtn.touchClick = delegate(TouchWrapper wrapper){
				Back();
				
				SingletonMonoBehaviour<UISound>.instance.Play("common_button");
				return true;
			};
		}
		
		private void Back(){
			if(from == "menu"){
				UIController.LoadToFirstMenu();
			}else if (from == "equip"){
				UIController.LoadToEquipmenuFromAchievement();				
			}
		}
		
		public void UpdateAttribute(int index){
			attributeUpdater.Refresh(index);
		}
		
		public void SelectItem(int index){
			UpdateAttribute(index);		
			
			// Reparenting and then zeroing the local position puts the highlight exactly on the
			// chosen item.
			light.transform.parent = achievements[index].transform;
			light.transform.localPosition = Vector3.zero;
		}
		
		public void Show(){
			achievementMenu.SetActiveRecursively(true);
			
			for(int i=0; i < achievements.Length; i++){
				achievements[i].UpdateState();
			}
	
			int index = AchievementData.unAwardedAchievementIndex;
			// A negative index, such as -1, falls back to item 0 for both the selection and the
			// list scroll.
			SelectItem(index < 0 ? 0 : index);
			list.LayoutTo(index < 0 ? 0 : index);
			
			coinAnim.gameObject.SetActive(false);
			gloryAnim.gameObject.SetActive(false);
		}
		
		public void Hide(){		
			achievementMenu.SetActive(false);
		}
					 
		private void Update(){			
			if(Input.GetKeyUp(KeyCode.Escape)){				
				Back();
			}
		}
}
