using UnityEngine;

/// <summary>
/// Helpers on game objects, usable as extensions or as plain static calls.
/// </summary>
public static class UnityExtensions
{
    private const string MOBILE_DISSOLVE_SHADER = "Mobile/Dissolve";

    /// <summary>
    /// The first descendant with the name, depth first, inactive ones included; else what Find
    /// gives for a direct child (null here in Unity; the stand-in's placeholder prefab grows it).
    /// </summary>
    public static GameObject FindByName(this GameObject go, string name)
    {
        Transform found = FindChild(go.transform, name) ?? go.transform.Find(name);
        return found != null ? found.gameObject : null;
    }

    public static T FindByName<T>(this GameObject go, string name) where T : Component
    {
        GameObject found = FindByName(go, name);
        return found != null ? found.GetComponent<T>() : null;
    }

    private static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static void SetLayerRecursively(this GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            SetLayerRecursively(go.transform.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Puts every material under the object on the mobile dissolve shader, keeping its textures
    /// and colours, so a DissolveEffect can fade the object out.
    /// </summary>
    public static void ApplyMobileDissolveShader(this GameObject go)
    {
        Shader shader = Shader.Find(MOBILE_DISSOLVE_SHADER);
        if (shader != null)
        {
            foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in renderer.materials)
                {
                    material.shader = shader;
                }
            }
        }
    }
}
