// Stand-in for TextMeshPro (see README.md): a label's text and colour; nothing is drawn.
using UnityEngine;

namespace TMPro;

public class TMP_Text : Component
{
    public string text;
    public Color color;
}
