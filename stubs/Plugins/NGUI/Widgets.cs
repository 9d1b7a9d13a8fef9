// Stand-in for NGUI's widgets, panels and atlases, with the game's own edits that the files call
// (FourceUpdate and the static panel updates): plain, they keep what is set on them. An atlas
// lists its sprites by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name;
        public int width;
        public int height;
    }

    public List<Sprite> spriteList = new List<Sprite>();

    public Sprite GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public int depth;
    public Color color = Color.white;
    /// <summary>How often the widget was made to update at once (the game's FourceUpdate).</summary>
    public int forcedUpdates;
    public UIPanel panel { get { return GetComponentInParent<UIPanel>(); } }
    public void RemoveFromPanel() { }
    public virtual void MakePixelPerfect() { }
    public void FourceUpdate() { forcedUpdates++; }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public override void MakePixelPerfect()
    {
        UIAtlas.Sprite sprite = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sprite == null) return;
        width = sprite.width;
        height = sprite.height;
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public Material material;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public int rebuilds;
    public void RebuildSpriteList() { rebuilds++; }
}

public class UIButton : MonoBehaviour
{
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();
    /// <summary>
    /// This stub changes the list on Awake and OnDestroy, unlike NGUI, which adds a root in
    /// OnEnable and removes it in OnDisable.
    /// </summary>
    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }
}

public class UIPanel : MonoBehaviour
{
    public int depth;
    public static int updates;
    public static void UpdateAll() { updates++; }
    public static void SortPanel() { }
    public static void UpdateRenderOrder() { }
    public static void DestroyUnusedDrawCall() { }
}

public static partial class NGUITools
{
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go.AddComponent<T>();
    }

    public static T AddWidget<T>(GameObject go) where T : UIWidget { return AddWidget<T>(go, 0); }

    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T widget = AddChild<T>(go);
        widget.depth = depth;
        return widget;
    }

    /// <summary>A box collider the size of the widgets on the object.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        UIWidget w = go.GetComponent<UIWidget>();
        // This stub sizes the box to one widget on the object, or to the screen without one, while
        // NGUI fits it to the bounds of all widgets under the object.
        box.size = w != null ? new Vector3(w.width, w.height, 0f) : new Vector3(Screen.width, Screen.height, 0f);
        return box;
    }
}
