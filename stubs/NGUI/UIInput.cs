// Replacement for NGUI (Unity UI plug-in): UIInput, an edit field that keeps its text and shows it on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>Whether the field has the keyboard focus; kept as set.</summary>
    public bool isSelected;

    /// <summary>The label that shows the text; the prefab sets it, else it is the first label under the field.</summary>
    public UILabel label;

    private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? string.Empty;
            UILabel shown = label != null ? label : GetComponentInChildren<UILabel>();
            if (shown != null)
            {
                shown.text = mValue;
            }
        }
    }
}
