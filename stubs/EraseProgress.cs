// Stand-in for the Scratch Card asset's EraseProgress: its scratch area is a grid of cells centred on the
// object; on each frame the pointer is held, the cells within the brush radius of the pointer's world point
// (Input.mousePosition through Camera.main) are erased.
using UnityEngine;

public class EraseProgress : MonoBehaviour
{
    const int Columns = 16;
    const int Rows = 8;

    /// <summary>The scratch area's width and height in world units.</summary>
    public Vector2 size = new Vector2(2, 1);
    public float brushRadius = 0.4f;
    readonly bool[] m_Erased = new bool[Columns * Rows];
    int m_ErasedCount;

    /// <summary>The share of the scratch area erased so far, 0 to 1.</summary>
    public float GetProgress() => (float)m_ErasedCount / m_Erased.Length;

    private void Update()
    {
        Camera camera = Camera.main;
        if (!Input.GetMouseButton(0) || camera == null)
            return;
        Vector3 pointer = camera.ScreenToWorldPoint(Input.mousePosition);
        Vector3 corner = transform.position - new Vector3(size.x / 2, size.y / 2);
        for (int i = 0; i < m_Erased.Length; i++)
        {
            var cell = corner + new Vector3((i % Columns + 0.5f) * size.x / Columns, (i / Columns + 0.5f) * size.y / Rows);
            float dx = cell.x - pointer.x, dy = cell.y - pointer.y;
            if (!m_Erased[i] && dx * dx + dy * dy <= brushRadius * brushRadius)
            {
                m_Erased[i] = true;
                m_ErasedCount++;
            }
        }
    }
}
