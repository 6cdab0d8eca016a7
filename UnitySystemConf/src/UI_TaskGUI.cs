/*
 * Internal component holding public references that nothing in this class assigns.
 */
using UnityEngine;

class UI_TaskGUI : MonoBehaviour
{
    public UIEventListener BackListener;
    public UnityEngine.GameObject TaskGroupObj;
    public UIScrollView TaskGroupView;
    public UnityEngine.GameObject TaskInfoObj;

    public UI_TaskGUI()
    {

    }
}
