/*
 * Plain data holder for one GameObject with three renderer, shader and color slots plus a shadow
 * color; it has no behavior of its own.
 */
using UnityEngine;


public class stDarkObjInfo
{
	public GameObject obj;
	public Renderer render;
	public Renderer render1;
	public Renderer render2;
	public Shader shader;
	public Shader shader1;
	public Shader shader2;
	public Color clr;
	public Color clr1;
	public Color clr2;
	public Color shadowclr;
	public stDarkObjInfo()
	{
		obj = null;
		render = null;
		render1 = null;
		render2 = null;
		shader = null;
		shader1 = null;
		shader2 = null;
		// Colors start white instead of the all-zero default Color, which would be transparent
		// black.
		clr = Color.white;
		clr1 = Color.white;
		clr2 = Color.white;
		shadowclr = Color.white;
		
	}
}
