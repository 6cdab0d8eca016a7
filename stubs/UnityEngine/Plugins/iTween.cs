// Stand-in for the iTween plug-in (iTween, iTweenPath): a move lands on its end at once; paths keep their nodes.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
    }

    // Puts the object where the move ends: the last node of the "path".
    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args["path"] is Vector3[] path && path.Length > 0)
        {
            target.transform.position = path[path.Length - 1];
        }
    }
}

public class iTweenPath : MonoBehaviour
{
    // Every named path, shared by all objects.
    public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    public string pathName = string.Empty;
    public List<Vector3> nodes = new List<Vector3>();
}
