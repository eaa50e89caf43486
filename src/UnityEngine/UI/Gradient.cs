/*
 * Tints UI geometry vertically: ModifyVertices finds the lowest and highest vertex y, then colors
 * each vertex by interpolating from bottomColor to topColor by its relative height.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseVertexEffect
    {
        [SerializeField] private Color32 topColor = Color.white;
        [SerializeField] private Color32 bottomColor = Color.black;

        public override void ModifyVertices(List<UIVertex> vertexList)
        {
            // Returns early while the component is inactive or there are no vertices, which also
            // keeps vertexList[0] in range.
            if (!IsActive() || vertexList.Count == 0)
            {
                return;
            }

            int count = vertexList.Count;

            float bottomY = vertexList[0].position.y;
            float topY = vertexList[0].position.y;

            for (int i = 1; i < count; i++)
            {
                float y = vertexList[i].position.y;

                if (y > topY)
                {
                    topY = y;
                }
                else if (y < bottomY)
                {
                    bottomY = y;
                }
            }

            float height = topY - bottomY;

            for (int i = 0; i < count; i++)
            {
                var vertex = vertexList[i];
                // Example: with bottomY 0 and topY 50, a vertex at y 25 gets t = 0.5, which is the
                // halfway color.
                vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / height);
                vertexList[i] = vertex;
            }
        }
    }
}
