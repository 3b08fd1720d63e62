// Stand-in for NGUI 2.x's UIGrid (NGUI is not available here): only what src/ uses.
// Reposition lays the active children out in cells, in child order.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    // Cells go along the arrangement (right for Horizontal, down for Vertical), starting a new
    // line after maxPerLine cells when maxPerLine is above zero. A child keeps its z.
    public void Reposition()
    {
        int along = 0;
        int line = 0;
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            float z = child.localPosition.z;
            if (arrangement == Arrangement.Horizontal)
            {
                child.localPosition = new Vector3(cellWidth * along, -cellHeight * line, z);
            }
            else
            {
                child.localPosition = new Vector3(cellWidth * line, -cellHeight * along, z);
            }
            along++;
            if (maxPerLine > 0 && along >= maxPerLine)
            {
                along = 0;
                line++;
            }
        }
    }
}
