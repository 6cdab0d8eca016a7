/*
 * Marker whose Open flag lets UIMarkUtil attach the generated UI script.
 */
using UnityEngine;

/// <summary>
/// GUI标签器，如果给Button，label等GUI组件添加了GUIMark，则把GameObject的名称公布给外界
/// </summary>
public class GUIMark : MonoBehaviour {
    public bool Open = true;
    public bool UseDepend = true;
}
