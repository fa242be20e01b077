// Stand-in for the Unity engine's UI module (UnityEngine.UI): only the members the scripts call, plus
// the mesh of a Graphic's last rebuild and a click on a Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        public List<Vector3> vertices = new List<Vector3>();
        public List<int> indices = new List<int>();

        public void Clear()
        {
            vertices.Clear();
            indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            vertices.Add(position);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indices.AddRange(new int[] { idx0, idx1, idx2 });
        }
    }

    public class Graphic : MonoBehaviour
    {
        /// <summary>The mesh built by the last rebuild.</summary>
        public VertexHelper mesh;

        protected virtual void Start()
        {
        }

        /// <summary>Rebuilds at once, where the engine waits for the next canvas update.</summary>
        public void SetAllDirty()
        {
            mesh = new VertexHelper();
            OnPopulateMesh(mesh);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            /// <summary>A click.</summary>
            public void Invoke()
            {
                if (listeners != null)
                {
                    listeners();
                }
            }
        }
    }
}
