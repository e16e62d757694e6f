// Stand-in for NGUI, the UI kit: labels, sprites and NGUITools.AddChild. Only the members that the
// game calls; nothing is drawn, the host prints what they hold.
using UnityEngine;

public class UILabel : Behaviour
{
    public string text;
}

public class UISprite : Behaviour
{
    public string spriteName;
}

public static class NGUITools
{
    /// <summary>A copy of the prefab under the parent, at its local origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = Vector3.zero;
        return child;
    }
}
