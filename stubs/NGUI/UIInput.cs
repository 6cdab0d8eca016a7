// Replacement for NGUI (Unity UI plug-in): UIInput, an edit field that keeps its text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>Whether the field has the keyboard focus; kept as set.</summary>
    public bool isSelected;

    private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? string.Empty; }
    }
}
