/*
 * Holds references to a UI font, fonts and atlases set in the inspector.
 */
using UnityEngine;

public class UIPreAtlas:MonoBehaviour
{
	public UIFont uifont;
	public Font[] ambfont;
	public UIAtlas[] atlas;
}
