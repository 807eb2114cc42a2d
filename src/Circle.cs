using UnityEngine;

/// <summary>
/// Turns the object a quarter degree about Z each frame, so speed depends on frame rate.
/// </summary>
public class Circle : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 0.25f));
    }
}
