using UnityEngine;
using System.Collections;

[AddComponentMenu("Utilities/HUDFPS")]
public class HUDFPS : MonoBehaviour
{
	// If want the FPS counter to change color based on quality
	public bool updateColor = true;
	
	// Allow the script to also be used on mobile devices
	public bool allowDrag = true;
	
	// Frequency of update FPS in second
	public float frequency = 0.5F;
	
	// Number of decimals of accuracy the the FPS counter
	public int nbDecimal = 1;


	string sFPS = string.Empty;
	Color color = Color.white;
	public Rect startRect = new Rect(10, 10, 75, 50); // The Rect the window is initially displayed at.
	GUIStyle style;
	float accum;
	int frames;
	
	void Start()
	{
		StartCoroutine(FPS());
	}
	
	void Update()
	{
		// Count frames, Time.timeScale allows FPS to be paused
		accum += Time.timeScale/Time.deltaTime;
		// Each frame adds its rate scaled by timeScale, so with timeScale 0 the counter reads 0.
		++frames;
	}
	
	// Count FPS over a given frequency
	IEnumerator FPS()
	{
		// Infinite loop
		while (true)
		{
			// Update FPS
			float fps = accum/frames;
			// The first pass runs from Start before any Update, so frames is 0 and fps is NaN
			// until the next tick. Decimals are clamped to 0..10, so nbDecimal 1 gives format f1.
			sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));
			// 30 or more shows green, above 10 up to 30 shows red, and 10 or less shows yellow.
			color = (fps >= 30) ? Color.green : ((fps > 10) ? Color.red : Color.yellow);
			accum = 0;
			frames = 0;

			// Wait for refresh event
			yield return new WaitForSeconds(frequency);
		}
	}

    void OnGUI()
    {
        // Copy the default label skin, change the colour and the alignement
        if (style == null)
        {
            style = new GUIStyle(GUI.skin.label);
            style.fontSize = 18;
            style.normal.textColor = Color.white;
            style.alignment = TextAnchor.MiddleCenter;
        }

        GUI.color = (updateColor) ? color : Color.white;

        // Window id 0 is fixed, so another GUI.Window using id 0 in the same OnGUI would clash
        // with it.
        startRect = GUI.Window(0, startRect, DoMyWindow, "");
    }

    void DoMyWindow(int windowID)
    {


        GUI.Label(new Rect(0, 0, startRect.width, startRect.height), sFPS, style);

        if (allowDrag)
        {
            // The drag area is clipped to the window, so the whole window acts as the handle.
            GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
        }
    }
}
