// Stand-in for the Unity engine (UnityEngine): Camera, keeping its settings and mapping between screen and world with a real projection; it draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public enum DepthTextureMode
    {
        None = 0,
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
    }

    public class RenderTexture : Texture
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public DepthTextureMode depthTextureMode = DepthTextureMode.None;
        public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
        public RenderTexture targetTexture;
        // Normalized viewport on the screen.
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera cam in allCameras)
                {
                    if (cam.gameObject.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        // Enabled cameras on active objects.
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera cam = (Camera)o;
                    if (cam.enabled)
                    {
                        list.Add(cam);
                    }
                }
                return list.ToArray();
            }
        }

        public int pixelWidth { get { return Math.Max(1, (int)(rect.width * Screen.width)); } }
        public int pixelHeight { get { return Math.Max(1, (int)(rect.height * Screen.height)); } }

        private float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        // Half the view's height at distance 1 (perspective) or in world units (orthographic).
        private float HalfHeight(float distance)
        {
            if (orthographic)
            {
                return orthographicSize;
            }
            return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
        }

        // Screen x, y in pixels; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = HalfHeight(local.z);
            float ndcX = 0f;
            float ndcY = 0f;
            if (halfH != 0f)
            {
                ndcX = local.x / (halfH * Aspect);
                ndcY = local.y / halfH;
            }
            return new Vector3(
                rect.x * Screen.width + (ndcX + 1f) * 0.5f * pixelWidth,
                rect.y * Screen.height + (ndcY + 1f) * 0.5f * pixelHeight,
                local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float ndcX = (position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f;
            float ndcY = (position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f;
            float halfH = HalfHeight(position.z);
            Vector3 local = new Vector3(ndcX * halfH * Aspect, ndcY * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic)
            {
                return new Ray(near, transform.rotation * Vector3.forward);
            }
            return new Ray(near, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }
}
