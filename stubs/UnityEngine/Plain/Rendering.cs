// Stand-in for the Unity engine (UnityEngine): renderers, materials, shaders and textures; they keep what they are given and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Every shader name is known: the stand-in draws nothing, so any name serves.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        private T Get<T>(string propertyName, T fallback)
        {
            object value;
            return m_Properties.TryGetValue(propertyName, out value) && value is T ? (T)value : fallback;
        }

        public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }

        // The stand-in's shaders are blank: every property is there, at its default until set.
        public bool HasProperty(string propertyName) { return true; }
        public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetVector(string propertyName, Vector4 vector) { m_Properties[propertyName] = vector; }

        internal static Material Blank()
        {
            return new Material(Shader.Find("Diffuse"));
        }
    }

    public class Renderer : Component
    {
        // Shared with the prefab it was copied from until the first read of material(s) makes its own copies.
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized]
        private bool m_Instanced;
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// A zero-size box at the object's position here, unlike Unity, which bounds the rendered
        /// mesh in world space.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public Material material
        {
            get
            {
                Material[] mats = materials;
                return mats.Length > 0 ? mats[0] : null;
            }
            set
            {
                materials = new Material[] { value };
            }
        }

        // Art that the folder lacks has no materials: a renderer then holds one blank material.
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    Material[] own = new Material[Math.Max(1, sharedMaterials.Length)];
                    for (int i = 0; i < own.Length; i++)
                    {
                        Material shared = i < sharedMaterials.Length ? sharedMaterials[i] : null;
                        own[i] = shared != null ? new Material(shared) : Material.Blank();
                    }
                    sharedMaterials = own;
                    m_Instanced = true;
                }
                return (Material[])sharedMaterials.Clone();
            }
            set
            {
                sharedMaterials = value ?? new Material[0];
                m_Instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth = 1f;
        public float endWidth = 1f;
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    public class Texture2D : Texture
    {
        public TextureFormat format;
        private byte[] m_Image;

        /// <summary>
        /// mipmap is ignored here; Unity uses it to decide whether the texture gets a mip chain.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        // Keeps the bytes; a PNG also gives its size. Empty data fails.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            // Any non-empty data succeeds here, unlike Unity, which returns false for bytes it
            // cannot decode; only a PNG header changes the size, so other formats keep the size
            // given at construction.
            m_Image = data;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return true;
        }
    }
}
