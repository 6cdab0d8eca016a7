/*
 * Holds one hero's placement and animation settings (position, scale, Y rotation, action names,
 * id, replace flag), all set by the single constructor.
 */
using UnityEngine;

public class CHeroPosCfg
{
    public Vector3 pos;
    public float scale = 0;
    public string playaction;
    public string actiondefault;
    public float roty = 0;

    public string playRandomAction;	// 待机动作列表，多个用#分割
    public string fressRandomAction;	// 定帧动作列表，多个用#分割

    public int heroId = 0; // 如10001

    public string name;

    public bool replace = false;

    public bool isfreepos = false;

    /// <summary>
    /// Copies every argument directly into the field of the same name, with no checks, so null
    /// strings stay null.
    /// </summary>
    public CHeroPosCfg(Vector3 pos0, float scale0, 
                        string playaction0, string actiondefault0,
                        float roty0,
                        string playRandomAction0, string fressRandomAction0,
                        int heroId0, string name0, bool replace0)
    {
        pos = pos0;
        scale = scale0;
        playaction = playaction0;
        actiondefault = actiondefault0;
        roty = roty0;
        playRandomAction = playRandomAction0;
        fressRandomAction = fressRandomAction0;
        heroId = heroId0;
        name = name0;

        replace = replace0;

        // The constructor has no parameter for this flag, so it always starts false and only a
        // later assignment to the public field can turn it on.
        isfreepos = false;
    }
}
