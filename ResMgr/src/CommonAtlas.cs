/*
 * Indexes the assigned icon atlases by the number in their names when the component starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonAtlas : MonoBehaviour
{
	public UIAtlas[] atlas;
	public Dictionary<int,UIAtlas> m_IconAtlas = new Dictionary<int, UIAtlas>();
	public readonly string IconAtlasName = "newUIsource_Icon";
	
	void Start() {
		InitIconAtlas();
	}
	public void InitIconAtlas()
	{
		string icon = IconAtlasName;
		foreach (UIAtlas m in atlas) {
			if (!m) continue;
			Material mat = m.spriteMaterial;
			Shader shader = mat.shader;
			if (m.name.Contains(icon))
			{
				// Stripping the prefix from newUIsource_Icon12 leaves 12. A non-integer remainder
				// makes int.Parse throw, and a repeated id keeps the first atlas.
				int id = int.Parse(m.name.Replace(icon,string.Empty));
				if (!m_IconAtlas.ContainsKey(id))
				{
					m_IconAtlas.Add(id,m);
				}
			}
		}
	}
}
