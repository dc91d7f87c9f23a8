/*
 * Editor context-menu helpers: one gives every Sprite under this object a material looked up by
 * its texture name and a vertex-color shader, and the other two activate or deactivate the whole
 * hierarchy.
 */
using UnityEngine;

public class ChangeAllChildrenToVertexColorShader : MonoBehaviour 
{
    [ContextMenu("do change")]
    void DoChage()
    {
        // GetComponentsInChildren includes this object itself and skips inactive children.
        Sprite[] sprites = GetComponentsInChildren<Sprite>();

        for (int i = 0; i < sprites.Length;i++ )
        {
            sprites[i].renderer.material = ResourcesManager.instance.FindMaterial(sprites[i].texture.name, Shader.Find("Lantevan2D/UnlitTransparentVertexColor"));
        }
    }

    [ContextMenu("Active ALl")]
    void ActiveAll()
    {
        gameObject.SetActiveRecursively(true);
    }

    [ContextMenu("Deactive ALl")]
    void DeactiveAll()
    {
        gameObject.SetActiveRecursively(false);
    }
}
