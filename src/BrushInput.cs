using UnityEngine;

/// <summary>
/// Mouse-only fallback for moving the brush. isReady follows the brush's: once it is ready, touches
/// are left to BGInput by the empty touch branch, and the mouse moves the brush only then.
/// </summary>
public class BrushInput : MonoBehaviour
{
    private bool isReady;
    private void Update()
    {
       
        if (LevelManager.Instance.MainUi.Brush == null)
        {
            return;
        }
        isReady = LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isReady;
        if (Input.touchSupported && Input.touchCount > 0 && isReady)
        {

        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isWait = true;
            }

            if (Input.GetMouseButton(0) && isReady)
            {
                Vector3 screenPoint = Input.mousePosition;   // Input.mousePosition 获取鼠标当前的屏幕坐标
                // The fixed 530 offset on both axes is subtracted in screen pixels, so where the
                // brush lands depends on the screen size. It also relies on a camera tagged
                // MainCamera.
                screenPoint.x -= 530;
                screenPoint.y -= 530;
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
                worldPoint.z = 0;
                LevelManager.Instance.MainUi.Brush.gameObject.transform.position = worldPoint;
                Debug.Log("位置" + LevelManager.Instance.MainUi.Brush.gameObject.transform.position);

            }
            if (Input.GetMouseButtonUp(0))
            {
                // Releasing the mouse sets isWait, as BGInput.OnEndDrag does on the same release.
                LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isWait = true;
              
            }
        }
    }
}
