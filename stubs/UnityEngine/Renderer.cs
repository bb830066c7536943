// Part of the Unity engine stand-in: renderers and their materials (what would be drawn; nothing is).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Materials;
        int m_SortingOrder;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }

        public Material material
        {
            get
            {
                if (m_Materials == null || m_Materials.Length == 0)
                    m_Materials = new Material[] { new Material() };
                // The stored material is returned as it is, whereas Unity first copies a shared
                // material for this renderer, so here a change reaches every renderer holding the
                // same Material.
                return m_Materials[0];
            }
            set
            {
                if (m_Materials == null || m_Materials.Length == 0)
                    m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material[] materials
        {
            get
            {
                if (m_Materials == null || m_Materials.Length == 0)
                    return new Material[] { material };
                // Only the array is copied and the Material objects stay shared, unlike Unity,
                // which gives this renderer its own copies.
                return (Material[])m_Materials.Clone();
            }
            internal set { m_Materials = value; }
        }

        // Without meshes, what is drawn is taken as the unit cube around the object's origin.
        public Bounds bounds { get { return Bounds.Around(Matrix4x4.LocalToWorld(transform), Vector3.zero, Vector3.one); } }

        // A copied renderer draws with its own copies of the materials.
        internal override void OnCloned(Dictionary<Object, Object> map)
        {
            base.OnCloned(map);
            if (m_Materials == null)
                return;
            m_Materials = (Material[])m_Materials.Clone();
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null)
                    m_Materials[i] = new Material(m_Materials[i]);
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Material : Object
    {
        Texture m_MainTexture;
        Shader m_Shader;
        int m_RenderQueue = 2000;
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        internal Material()
        {
        }

        internal Material(Material source)
        {
            name = source.name;
            m_MainTexture = source.m_MainTexture;
            m_Shader = source.m_Shader;
            m_RenderQueue = source.m_RenderQueue;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
        public int renderQueue { get { return m_RenderQueue; } set { m_RenderQueue = value; } }

        // Copy on write, so materials copied member by member (Instantiate) keep their own colours.
        public void SetColor(string name, Color color)
        {
            m_Colors = new Dictionary<string, Color>(m_Colors);
            m_Colors[name] = color;
        }
    }

    public sealed class Shader : Object
    {
    }

    public sealed class Light : Behaviour
    {
    }
}
