/*
 * Debug overlay that takes a snapshot of every loaded Texture at Start and lists their names in
 * columns of 15. A button calls Resources.UnloadUnusedAssets.
 */
using UnityEngine;

public class ResourcesDebug : MonoBehaviour {

    UnityEngine.Object[] objects;
	void Start () {
        // FindObjectsOfTypeAll also returns assets that are not in a scene, and the array is taken
        // only this once.
        objects = Resources.FindObjectsOfTypeAll(typeof(Texture));

	}

    void OnGUI()
    {
        int index = 0;
        GUILayout.BeginHorizontal();

        for (int i = 0; i < objects.Length;i++ )
        {
            if (objects[i].name != string.Empty)
            {
                // A column opens before the 1st, 16th, 31st… name and closes after the 15th,
                // 30th…, so 20 names give columns of 15 and 5.
                if (index % 15 == 0)
                {
                    GUILayout.BeginVertical();
                }

                GUILayout.Label(objects[i].name);
                index++;

                if (index % 15 == 0)
                {
                    GUILayout.EndVertical();
                }
            }
        }

        // This closes a partly filled last column; with no named textures, no column was opened
        // and none is closed.
        if (index % 15 != 0)
        {
            GUILayout.EndVertical();
        }

        if (GUILayout.Button("unload"))
        {
            Resources.UnloadUnusedAssets();
        }

        GUILayout.EndHorizontal();
    }
}
