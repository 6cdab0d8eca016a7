// Replacement for NGUI (Unity UI plug-in): UIInput, an edit field that keeps its text and, as NGUI does, shows it in
// its label (the one set, else the first UILabel under it).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>Whether the field has the keyboard focus; kept as set.</summary>
    public bool isSelected;
    /// <summary>The label that shows the value.</summary>
    public UILabel label;

    private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? string.Empty;
            if (label == null) { label = GetComponentInChildren<UILabel>(); }
            if (label != null) { label.text = mValue; }
        }
    }
}
