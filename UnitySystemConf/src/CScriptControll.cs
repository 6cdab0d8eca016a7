/*
 * Two plain data holders for timed script effects. CScriptControll keeps a display duration,
 * distance, density, scale and height, all set in its constructor. NoParamScript looks up a
 * MonoBehaviour on a GameObject by component name and pairs it with a trigger time and a duration.
 * Both carry a FirstCall flag that callers can read and reset.
 */
using UnityEngine;


/// <summary>
/// 模型脚本控制类
/// </summary>
public class CScriptControll
{


    private float m_durTm;

    private float m_distance;      //距离

    private float m_density;      //密度

    private float m_scale;      //缩放比例

    private float m_height;  //高度

    private bool m_bFristCall;    //第一次调用



    /// <summary>
    /// FirstCall always starts true here, and every value can still be changed afterwards through
    /// its property.
    /// </summary>
    public CScriptControll(float durTm, float distance, float density, float scale, float height)
    {
        DurTm = durTm;   //显示时间

        Distance = distance;   //距离

        Density = density;

        Scale = scale;

        Height = height;      //高度

        FirstCall = true;

    }


    public float DurTm
    {
        get { return m_durTm; }
        set { m_durTm = value; }
    }

    public float Distance
    {
        get { return m_distance; }
        set { m_distance = value; }
    }

    public float Density
    {
        get { return m_density; }
        set { m_density = value; }
    }

    public float Scale
    {
        get { return m_scale; }
        set { m_scale = value; }
    }

    public float Height
    {
        get { return m_height; }
        set { m_height = value; }
    }
    public bool FirstCall
    {
        get { return m_bFristCall; }
        set { m_bFristCall = value; }
    }

}


/// <summary>
/// 特效脚本
/// </summary>
public class NoParamScript
{


    public NoParamScript(GameObject go, string name, float t, float durTm)
    {
        // When go is null or a destroyed Unity object, nothing is assigned: Scp stays null, showTm
        // and durTm stay 0, and FirstCall stays false.
        if (go)
        {
            mScp = (MonoBehaviour)go.GetComponent(name);//不可以挂载在主角身上，避免依赖关系
            mT = t;
            mDurTm = durTm;
            FirstCall = true;
        }
    }


    //脚本
    private MonoBehaviour mScp;
    public MonoBehaviour Scp
    {
        get { return mScp; }
    }


    //触发时间
    private float mT;
    public float showTm
    {
        get { return mT; }
    }

    //持续时间
    private float mDurTm;
    public float durTm
    {
        get { return mDurTm; }
    }


    private bool mbFirstCall;    //第一次调用

    public bool FirstCall
    {
        get { return mbFirstCall; }
        set { mbFirstCall = value; }
    }

}
