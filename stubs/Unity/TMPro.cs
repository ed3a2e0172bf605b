// Stand-in for TextMeshPro's TextMeshPro component.
using UnityEngine;

namespace TMPro;

public class TextMeshPro : Behaviour
{
    public string text { get; set; }

    public Color color { get; set; }

    public float fontSizeMax { get; set; }
}
