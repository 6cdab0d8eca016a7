/*
 * Provides static helpers for editing skills. They spawn a skill camera at the pose of the object
 * tagged "PlayerCamera" and destroy the cameras made that way, rewrite the layer of an object and
 * all its descendants, restore effect objects to a layer stored on a component, and instantiate
 * prefabs with a scaled size. The spawned cameras and the mask plane are kept in static fields, so
 * every caller shares them.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObjectManager
{

    /// <summary>
    /// OnCreateCamera appends each camera it spawns here. OnDeleteCamera destroys the non-null
    /// entries, and a destroyed Unity object compares equal to null, so a second call skips those
    /// entries.
    /// </summary>
    private static List<GameObject> m_SkillCamera = new List<GameObject>();
    /// <summary>
    /// OnDeleteMaskPlane destroys this object and resets the field to null, so calling it again
    /// does nothing.
    /// </summary>
    private static GameObject m_MaskPlane = null;

    /// <summary>
    /// 创建技能摄像机,改摄像机与剧情摄像机是一样的
    /// CSkillEditor用
    /// </summary>
    /// <returns></returns>
    public static GameObject OnCreateCamera()
    {
        // The new camera copies this object's world position and rotation. If no object has the
        // tag, nothing is created and null is returned.
        GameObject objSceneCamera = GameObject.FindGameObjectWithTag("PlayerCamera");
        if (objSceneCamera == null)
        {
            ILog.Warn("查找不到PlayerCamera");
            return null;
        }
        // The cast requires the asset loaded from Resources to be a GameObject prefab.
        GameObject objSkillCamera = (GameObject)GameObject.Instantiate(Resources.Load("developement/SkillCamera"), objSceneCamera.transform.position, objSceneCamera.transform.rotation);
        m_SkillCamera.Add(objSkillCamera);
        return objSkillCamera;
    }

    public static void OnDeleteCamera()
    {
        for (int i = 0; i < m_SkillCamera.Count; i++)
        {
            if (m_SkillCamera[i] != null)
            {
                GameObject.Destroy(m_SkillCamera[i]);
            }
        }
    }

    /// <summary>
    /// 修改游戏物体及附属子对象的层（除去了excelayer层）CSkillEditor用
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
    public static void OnModificationLayer(GameObject obj, int layer, int excelayer = -1)
    {
        if (obj == null)
        {
            return;
        }
        // Only the root is tested against excelayer, so children already on that layer are still
        // overwritten. The default of -1 never equals a Unity layer (0 to 31), so by default
        // nothing is excluded.
        if (obj.layer == excelayer)
        {
            return;
        }
        obj.layer = layer;
        // Passing true includes inactive children, and the result also contains the root's own
        // Transform, whose layer was already set just above.
        Transform[] objList = obj.GetComponentsInChildren<Transform>(true);
        foreach (Transform objchild in objList)
        {
            if (objchild.gameObject.layer != layer)
            {
                objchild.gameObject.layer = layer;
            }
        }
    }

    /// <summary>
    /// Applies the same rules as the single-object overload to each entry. A null entry, or a root
    /// on excelayer, is skipped without stopping the loop.
    /// </summary>
    public static void OnModificationLayer(List<GameObject> objs, int layer, int excelayer = -1)
    {
        if (objs == null || objs.Count < 1)
        {
            return;
        }
        foreach (GameObject obj in objs)
        {
            if (obj == null)
            {
                continue;
            }
            if (obj.layer == excelayer)
            {
                continue;
            }
            obj.layer = layer;
            Transform[] objList = obj.GetComponentsInChildren<Transform>(true);
            foreach (Transform objchild in objList)
            {
                if (objchild.gameObject.layer != layer)
                {
                    objchild.gameObject.layer = layer;
                }
            }
        }
    }

    //根据存放的主角技能释放特效的所有子物体，将AllSlot层还原，player1和2temp不动  CSkillEditor用
    public static void restoreSkillEff2ItsOwnLayer(List<GameObject> objs)
    {
        if (objs == null || objs.Count < 1)
        {
            return;
        }
        foreach (GameObject obj in objs)
        {
            if (obj == null)
            {
                continue;
            }
            // Objects without this component keep their layers. Otherwise the root and every
            // descendant, inactive ones included, take m.partLayer.
            PartoceSystemManager m = (PartoceSystemManager)obj.GetComponent("PartoceSystemManager");
            if (m == null)
            {
                continue;
            }
            obj.layer = m.partLayer;
            Transform[] objList = obj.GetComponentsInChildren<Transform>(true);
            foreach (Transform objchild in objList)
            {
                objchild.gameObject.layer = m.partLayer;
            }
        }
    }

    /// <summary>
    /// 技能编辑器删除遮罩面
    /// </summary>
    public static void OnDeleteMaskPlane()
    {
        if (m_MaskPlane != null)
        {
            GameObject.Destroy(m_MaskPlane);
            m_MaskPlane = null;
        }
    }

    /// <summary>
    /// Scale multiplies the prefab's own scale rather than replacing it. A null prefab gives null.
    /// </summary>
    public static GameObject CreateObject(GameObject obj, Vector3 pos, Quaternion qua, Transform parent = null, float scale = 1.0f)
    {
        if (obj == null)
        {
            return null;
        }
        GameObject go = (GameObject)GameObject.Instantiate(obj, pos, qua);
        // Setting parent keeps the world position, so pos stays in world space.
        go.transform.parent = parent;
        // For example, a prefab scaled (2,2,2) and created with scale 0.5 ends up at (1,1,1).
        go.transform.localScale *= scale;
        return go;
    }
}
