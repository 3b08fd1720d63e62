// Stand-in for NGUI 2.x's UIGrid (NGUI is not available here): only what src/ uses.
// Reposition lays the active children out in cells, in child order.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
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

    // Cells go right, starting a new line below after maxPerLine cells when maxPerLine is above zero.
    // A child keeps its z.
    public void Reposition()
    {
        int along = 0;
        int line = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            child.localPosition = new Vector3(cellWidth * along, -cellHeight * line, child.localPosition.z);
            along++;
            if (maxPerLine > 0 && along >= maxPerLine)
            {
                along = 0;
                line++;
            }
        }
    }
}
