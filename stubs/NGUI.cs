// Stand-in for NGUI's UILabel and UIPanel (outside code that can't be had): the members the scripts set,
// printed by the example's show instead of drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color;

    public override string ToString() { return "label " + name + " \"" + text + "\" " + color; }
}

public class UIPanel : MonoBehaviour
{
    public override string ToString() { return "panel " + name + (enabled ? " enabled" : " disabled"); }
}
