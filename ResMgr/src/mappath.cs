/*
 * Holds serialized line and cloud indices with a display style for a map path.
 */
using UnityEngine;

public class MapPath : MonoBehaviour
{
	public enum Style
	{
		Line, Cloud
	}
	
	[SerializeField]
	public int m_lineIndex;
	[SerializeField]
	public int m_cloudIndex;
	[SerializeField]
	public Style m_style;
}
