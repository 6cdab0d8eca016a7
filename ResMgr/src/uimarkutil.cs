/*
 * Generates a MonoBehaviour source file for a GUIMark-ed object, named after the object plus UI,
 * with one public m_ field per descendant. It then attaches that class by name and fills each
 * field through reflection. GetFieldName picks the field type, one of UILabel, UISprite,
 * UITexture, UISlider or Camera, or else GameObject. The generator and the binders both rely on
 * it, so names and types line up.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public class UIMarkUtil
{
    /// <summary>
    /// Resolves Plugins/Scripts/UI/UIFrames under Application.dataPath to an absolute path,
    /// creating the folder on first use so the generator can write into it.
    /// </summary>
    public static string ScriptPath
    {
        get
        {
			string path = Path.GetFullPath(UnityEngine.Application.dataPath + "/Plugins/Scripts/UI/UIFrames");
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			
			return path;
        }
    }

    /// <summary>
    /// Accepts any Unity object and ignores anything that is not a GameObject.
    /// </summary>
    public static void AttachGUIScript(UnityEngine.Object go)
    {
        GameObject obj = go as GameObject;
        if (obj == null)
        {
            return;
        }
        AttachUIScript(obj);
    }

    /// <summary>
    /// 为指定GameObject创建脚本
    /// </summary>
    /// <param name="obj"></param>
    public static bool CreateUIScript(GameObject obj)
    {
        if (obj == null)
        {
            return false;
        }
        string className = GetClassName(obj);
        string path = Path.Combine(ScriptPath, className + ".cs");
        // FileMode.Create overwrites a script generated earlier for the same object.
        FileStream fs = new FileStream(path, FileMode.Create);

        StreamWriter write = new StreamWriter(fs);
        write.Write("using UnityEngine;\nusing System;\n\npublic class " + className + " : MonoBehaviour\n{\n");

        Transform[] children = obj.GetComponentsInChildren<Transform>(true);
        // Includes the root and inactive children. For example, a root Panel with a child Title
        // carrying a UILabel gives m_Panel as GameObject and m_Title as UILabel.
        foreach (Transform t in children)
        {
            string tName = GetFieldName(t.gameObject);
            string name = t.name;
            if (!string.IsNullOrEmpty(tName))
            {
                write.Write("    public " + tName + " m_" + name + " = null;\n");
            }
            else
            {
                write.Write("    public GameObject m_" + name + " = null;\n");
            }
        }

        write.Write("}");
        write.Flush();
        write.Close();

        return true;
    }

    public static string GetFieldName(GameObject obj)
    {
        Component[] coms = obj.GetComponents<Component>();

        // The first matching component in component order decides the type; null entries left by
        // missing scripts are skipped.
        foreach (Component c in coms)
        {
            if (c == null)
                continue;

            string name = c.GetType().Name;
            if (name == "UILabel" || name == "UISprite" || name == "UITexture" || name == "UISlider" || name == "Camera")
            {
                return name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 为指定的GameObject添加脚本
    /// </summary>
    /// <param name="obj"></param>
    public static void AttachUIScript(GameObject obj)
    {
        GUIMark gm = obj.GetComponent<GUIMark>();
        if (gm == null || !gm.Open)
        {
            Debug.Log("GUIMark：" + obj.name + "，未开启，跳过！");
            return;
        }

        string componName = GetClassName(obj);
        // Looks the generated class up by name, so its script must already be compiled.
        Component goUI = obj.GetComponent(componName);
        if (goUI == null)
        {
            goUI = obj.AddComponent(componName);
        }
		else
		{
			// If any bound field no longer matches the hierarchy, the component is replaced by a
			// fresh one before the rebinding below.
			bool bChang = bUIMarkChang(obj,goUI);
			if (bChang)
			{
				UnityEngine.Object.DestroyImmediate(goUI,true);
				goUI = obj.AddComponent(componName);
			}
		}

        if (goUI == null)
        {
            return;
        }
        Transform[] coms = obj.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in coms)
        {
            string typeName = GetFieldName(t.gameObject);
            string name = t.name;
            object com = null;

            if (!string.IsNullOrEmpty(typeName))
            {
                com = t.GetComponent(typeName);
            }
            else
            {
                com = t.gameObject;
            }

            typeName = "m_" + name;
            // Descendants without a matching public field are skipped, so the class may declare
            // only some of them.
            FieldInfo field = goUI.GetType().GetField(typeName);
            if (field == null)
                continue;

            object val = field.GetValue(goUI);
            // Writes only values that differ; != on object compares references.
            if (val != com)
            {
                field.SetValue(goUI, com);
            }
        }
    }
	
	//返回true的时候，表示和现有的GameObject已经发生的变化
	public static bool bUIMarkChang(GameObject obj, Component com)
	{
		// Uses the same lookup as AttachUIScript and returns true at the first existing field
		// whose value differs.
		Transform[] coms = obj.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in coms)
		{
		    string typeName = GetFieldName(t.gameObject);
			string name = t.name;
			
		    object com1 = null;
			
		    if (!string.IsNullOrEmpty(typeName))
		    {
		        com1 = t.GetComponent(typeName);
		    }
		    else
		    {
		        com1 = t.gameObject;
		    }

            typeName = "m_" + name;
		    FieldInfo field = com.GetType().GetField(typeName);
			if (field == null) continue;
			
		    object val = field.GetValue(com);
		    if (val != com1)
		    {
                return true;
		    }
		}
		return false;
	}

    public static string GetClassName(GameObject obj)
    {
        // An object named Bag gives class BagUI and file BagUI.cs.
        return obj.name + "UI";
    }
    
}
