// Stand-in for Unity's UI components (UnityEngine.UI; the engine is not rebuilt): each keeps what
// the scripts set, and nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Button : Behaviour
    {
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>
    /// A mesh effect: the UI hands it the vertices of its graphic to change.
    /// </summary>
    public abstract class BaseVertexEffect : MonoBehaviour
    {
        public abstract void ModifyVertices(List<UIVertex> verts);

        public bool IsActive()
        {
            return enabled && gameObject.activeSelf;
        }
    }
}
