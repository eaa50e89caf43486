// An example of the game's Gradient effect (src/UnityEngine/UI/Gradient.cs) doing the UI's part:
// Unity's UI hands the effect the vertices of its graphic; here a quad's four are handed over by
// hand and each is printed with the colour that the effect gives it.
// Run: dotnet run examples/Gradient.cs
#:project ../src/Assembly-CSharp.csproj
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

Gradient gradient = new GameObject("Text").AddComponent<Gradient>();
List<UIVertex> quad = new List<UIVertex>();
foreach (float y in new[] { 0f, 10f, 30f, 40f })
{
    quad.Add(new UIVertex { position = new Vector3(0, y, 0) });
}
gradient.ModifyVertices(quad);
foreach (UIVertex vertex in quad)
{
    Color32 c = vertex.color;
    Console.WriteLine("y " + vertex.position.y + ": " + c.r + ", " + c.g + ", " + c.b + ", " + c.a);
}
