// Replacement for NGUI (Unity UI plug-in): UISprite, UITexture, UIAtlas, UISpriteData and UIFont, kept as data; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string spriteName)
    {
        foreach (UISpriteData data in spriteList)
        {
            if (data != null && data.name == spriteName)
            {
                return data;
            }
        }
        return null;
    }
}

public class UIFont : MonoBehaviour
{
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public float fillAmount = 1f;

    /// <summary>Shows or hides the sprite's object.</summary>
    public void SetActive(bool state)
    {
        gameObject.SetActive(state);
    }

    /// <summary>
    /// A missing prefab's sprite: the placeholder that adds it calls this, as for a view binding. The prefab's
    /// sprite would keep its atlas; a blank one (on the sprite's own object) stands for it.
    /// </summary>
    public void InitView()
    {
        if (atlas == null)
        {
            atlas = gameObject.AddComponent<UIAtlas>();
        }
    }

    /// <summary>The atlas entry named spriteName, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return atlas != null ? atlas.GetSprite(spriteName) : null;
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
