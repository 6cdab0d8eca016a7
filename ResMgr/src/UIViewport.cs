using UnityEngine;

/// <summary>
/// Restricts the attached camera's rendering to the part of the screen between the "topLeft" and "bottomRight"
/// transforms, as seen by the source camera. The camera's orthographic size is scaled by the height of that area.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1.0f;

    private Camera mCam;

    void Start ()
    {
		mCam = camera;

		if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate ()
    {
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Converts screen pixels to 0..1 viewport coordinates with a bottom-left origin, so y
			// starts at br.y. Example: tl (100,500) and br (300,200) on 800x600 give (0.125,
			// 0.333, 0.25, 0.5).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
    }
}
