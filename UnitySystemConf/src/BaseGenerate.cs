/*
 * Builds runtime scene objects in code: cameras, NGUI labels and sprites, and clones of template
 * objects, each placed with a position, an Euler rotation and an optional parent. LoadGoods lays
 * out a row of clones of a template for a list of entries and calls LoadObject for each one.
 * LoadObject clones through CreateObject, then sets up a monster, item or hero head component;
 * monster and item heads also get a press handler that opens and closes ShowTip. The only shared
 * state is the cached label font.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseGenerate
{
    private static Font m_NguiFont = null;
    /// <summary>
    /// Lazily picks the label font: the font of a GameAllEx found in the scene, or else the
    /// built-in Arial. The result is cached in m_NguiFont, so the lookup stops once a non-null font
    /// is found, and a GameAllEx added later does not change it.
    /// </summary>
    private static Font NGUIFont
    {
        get
        {
            if (m_NguiFont == null)
            {
                // Falls back to the built-in font when no GameAllEx exists in the
                // scene.
                m_NguiFont = UnityEngine.Object.FindObjectOfType<GameAllEx>() != null ? UnityEngine.Object.FindObjectOfType<GameAllEx>().font : Resources.GetBuiltinResource<Font>("Arial.ttf");
            }
            return m_NguiFont;
        }
    }

    public static Camera CameraGen()
    {
        // Perspective camera at the origin with no rotation.
        return CameraGen(Vector3.zero, Vector3.zero, false);
    }

    //3d camera 
    public static Camera CameraGen(Vector3 pos, Vector3 rot, bool orth = false)
    {
        GameObject go = new GameObject("CameraGen");
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(rot);

        Camera cam = go.AddComponent<Camera>();
        // Clearing only depth lets this camera draw over the image that cameras with lower depth
        // have already rendered, instead of wiping the screen.
        cam.clearFlags = CameraClearFlags.Depth;
        cam.orthographic = orth;
        cam.renderingPath = RenderingPath.UsePlayerSettings;
        cam.depthTextureMode = DepthTextureMode.None;
        cam.depth = -1;
        cam.targetTexture = null;

        if (orth)
        {
            // Orthographic size is half the view height, so the view spans 2 world units
            // vertically; the near plane at -10 keeps objects up to 10 units behind the camera
            // visible.
            cam.orthographicSize = 1;
            cam.nearClipPlane = -10f;
            cam.farClipPlane = 10f;
        }
        else
        {
            cam.fieldOfView = 60f;
            cam.nearClipPlane = 0.1f;
            cam.farClipPlane = 200f;
        }
        return cam;
    }

    //ngui text
    public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, int fontSize, int depth, Color fontColor, Transform parent)
    {
        GameObject go = new GameObject("UILabelGen");
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(rot);
        UILabel label = go.AddComponent<UILabel>();
        label.ambigiousFont = NGUIFont;
        label.text = content;
        label.fontSize = fontSize;
        label.depth = depth;
        label.alignment = NGUIText.Alignment.Center;
        label.color = fontColor;
        // Parenting after placement keeps the world position and rotation set above.
        label.transform.parent = parent;
        return label;
    }

    //ngui text
    public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, Vector3 scal, int fontSize, int depth, Color fontColor, bool render, UILabel.Effect effect, Transform parent)
    {
        GameObject go = new GameObject("UILabelGen");
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(rot);
        UILabel label = go.AddComponent<UILabel>();
        label.ambigiousFont = NGUIFont;
        label.text = content;
        label.fontSize = fontSize;
        label.depth = depth;
        label.alignment = NGUIText.Alignment.Center;
        label.color = fontColor;
        label.transform.parent = parent;
        // Scale is applied after parenting, so scal is relative to the parent.
        label.transform.localScale = scal;
        label.effectStyle = UILabel.Effect.Outline;
        return label;
    }

    //ngui 精灵
    public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, int depth, Transform parent)
    {
        GameObject go = new GameObject("UISpriteGen");
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(rot);
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spritename;
        sprite.depth = depth;
        sprite.transform.parent = parent;
        return sprite;
    }

    public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, Vector3 scal, bool render, int depth, Transform parent)
    {
        GameObject go = new GameObject("UISpriteGen");
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(rot);
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spritename;
        sprite.depth = depth;
        // When render is false only the sprite component is disabled; the object stays active in
        // the hierarchy.
        sprite.enabled = render;
        sprite.transform.parent = parent;
        sprite.transform.localScale = scal;
        return sprite;
    }
    /// <summary>
    /// 创建实例
    /// </summary>
    public static GameObject CreateObject(GameObject obj, Vector3 pos, Vector3 rot, Vector3 scale, string name, Transform parent)
    {
        // A null template returns null without logging. Any exception while cloning or configuring
        // is logged, and whatever go holds at that point is returned, which may be null.
        if (obj == null)
        {
            return null;
        }
        GameObject go = null;
        try
        {
            // The clone is placed in world space first; parenting afterwards keeps that world
            // pose, and the scale set last is local to the parent.
            go = GameObject.Instantiate(obj, pos, Quaternion.Euler(rot)) as GameObject;
            go.name = name;
            go.transform.parent = parent;
            go.transform.localScale = scale;
        }
        catch (System.Exception e)
        {
            ILog.Warn("Object is null ! : " + e.Message);
        }
        return go;
    }

    /// <summary>
    /// 创建实例
    /// </summary>
    public static GameObject CreateObject(GameObject obj, Vector3 pos, Transform parent)
    {
        if (obj == null)
        {
            return null;
        }
        GameObject go = null;
        try
        {
            go = GameObject.Instantiate(obj) as GameObject;
            // The clone is activated even if the template is inactive and keeps the template's
            // name. pos is applied after parenting, so it is relative to parent, and scale resets
            // to one.
            go.SetActive(true);
            go.name = obj.name;
            go.transform.parent = parent;
            go.transform.localPosition = pos;
            go.transform.localScale = Vector3.one;
        }
        catch (System.Exception e)
        {
            ILog.Warn("Object is null ! : " + e.Message);
        }
        return go;
    }

    //直接赋值
    public static GameObject CreateObject(GameObject obj, Vector3 pos)
    {
        if (obj == null)
        {
            return null;
        }
        GameObject go = null;
        try
        {
            go = GameObject.Instantiate(obj) as GameObject;
            go.name = obj.name;
            // With no parent, the local position equals the world position.
            go.transform.localPosition = pos;
        }
        catch (System.Exception e)
        {
            ILog.Warn("Object is null ! : " + e.Message);
        }
        return go;
    }

    /// <summary>
    /// Returns one clone for each non-zero id, laid out left to right at x = index * width and y =
    /// -0.1. For items, GoldDic entries come first, with each value used as the count; arrayitem is
    /// then read as triples of id, min count and max count. Other types read arrayitem as a plain
    /// id list with count 1. Example: width 1.2, no GoldDic, arrayitem {101,1,3, 0,5,5, 202,2,2}
    /// places 101 at x 0 and 202 at x 1.2; the zero triple is skipped and takes no slot.
    /// </summary>
    public static List<GameObject> LoadGoods(int[] arrayitem, Dictionary<int, int> GoldDic, float width, Transform parent, GameObject target, DescTipType type)
    {
        List<GameObject> list = new List<GameObject>();
        // mid counts placed entries across both loops, so arrayitem entries continue the row after
        // the GoldDic ones.
        int mid = 0;
        if (type == DescTipType.Item && GoldDic != null)
        {
            foreach (int tid in GoldDic.Keys)
            {
                if (tid == 0)
                {
                    continue;
                }
                int id = tid;
                Vector3 pos = new Vector3(mid * width, -0.1f, 0);
                GameObject obj = LoadObject(id, pos, parent, target, type, GoldDic[tid],GoldDic[tid]);
                list.Add(obj);
                mid++; ;
            }
        }
            
        if (arrayitem != null)
        {
            if (type == DescTipType.Item)
            {
                // Triples require arrayitem.Length to be a multiple of 3; otherwise reading i + 1
                // or i + 2 throws.
                for (int i = 0; i < arrayitem.Length; i += 3)
                {
                    int id = arrayitem[i];
                    int MinNum = arrayitem[i + 1];
                    int MaxNum = arrayitem[i + 2];
                    if (id == 0)
                    {
                        continue;
                    }
                    Vector3 pos = new Vector3(mid * width, -0.1f, 0);
                    GameObject obj = LoadObject(id, pos, parent, target, type, MinNum,MaxNum);
                    list.Add(obj);
                    mid++;
                }
            }
            else
            {
                for (int i = 0; i < arrayitem.Length; i++)
                {
                    int id = arrayitem[i];
                    if (id == 0)
                    {
                        continue;
                    }

                    Vector3 pos = new Vector3(mid * width, -0.1f, 0);
                    GameObject obj = LoadObject(id, pos, parent, target, type, 1, 1);
                    list.Add(obj);
                    mid++;
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Clones target under parent at local pos and sets it up by type. Monsters and items get their
    /// head component added if it is absent, plus a press listener. Any other type expects
    /// UIherohead to be present on target already and gets no listener.
    /// </summary>
    public static GameObject LoadObject(int id, Vector3 pos, Transform parent, GameObject target, DescTipType type, int num,int maxNum)
    {
        GameObject headObj = CreateObject(target, pos, parent);
        if (type == DescTipType.Monster)
        {
            UIMonsterhead head = headObj.GetComponent<UIMonsterhead>();
            if (head == null)
            {
                head = headObj.AddComponent<UIMonsterhead>();
            }
            head.SetIcon(id, false);
            // The lambda captures id, type and headObj, so each clone opens its own tip while
            // pressed and closes it on release.
            UIEventListener.Get(headObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                {
                    ShowTip.Instance.Start(id, type, headObj.transform, false);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        else if (type == DescTipType.Item)
        {
            UIEquipPro head = headObj.GetComponent<UIEquipPro>();
            if (head == null)
            {
                head = headObj.AddComponent<UIEquipPro>();
            }
            head.SetItemPro(id);
			// A num of 0 shows no count, and equal num and maxNum show a fixed count. Otherwise a
			// range is shown: for example, num 1 and maxNum 3 call ShowRandomNum(1, 3).
			if ( num != 0 )
			{
				if ( maxNum == num )
				{
					head.ShowNum(num,true);
				}
				else
				{
					head.ShowRandomNum(num, maxNum);
				}
			}
            UIEventListener.Get(headObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                {
                    ShowTip.Instance.Start(id, type, headObj.transform, false);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        else
        {
            UIherohead head = headObj.GetComponent<UIherohead>();
            head.SetHeroHead(id, 0, false, false);
        }
        return headObj;
    }
}
