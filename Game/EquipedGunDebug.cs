/*
 * Debug overlay drawn below a 200-pixel gap that lists the four equipped gun slots. Each row shows
 * the gun's name and its clip count against RestBullet minus that count, or "empty" for an
 * unfilled slot.
 */
using UnityEngine;

public class EquipedGunDebug : MonoBehaviour {


    public EquipedGunDebug()
    {
    }

    void OnGUI()
    {
        GUILayout.Space(200);
        GUILayout.Label("====Weapon Debug====");

        for (int i = 0; i < 4;i++ )
        {
            GUILayout.BeginHorizontal();

            GunAttribute gun = GunStore.GetEquipedGunAt(i);
            if (gun != null)
            {
                GUILayout.Label("position" + i + ":" + gun.attributeStatic.name);
                // With RestBullet 30 and 10 in the clip, this shows "10/20".
                GUILayout.Label(gun.CurrentClipBulletNum + "/" + (gun.RestBullet - gun.CurrentClipBulletNum));
            }
            else
            {
                GUILayout.Label("position" + i + ":empty");
            }


            GUILayout.EndHorizontal();
        }
    }
}
