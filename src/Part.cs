using UnityEngine;

public class Part : MonoBehaviour
{
    public PartType type;
    FaceData.Part PartData;

    /// <summary>
    /// Stores a face part preset and loads its sprite from Resources when texture2DName is
    /// non-empty. It hides the object if the preset marks it unused.
    /// </summary>
    public void InitPart(FaceData.Part PartData)
    {
        this.PartData = PartData;
        if(this.PartData.texture2DName != "")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(this.PartData.texture2DName);
        }
        if(this.PartData.isUse == false)
        {
            gameObject.SetActive(false);
        }
    }
}
