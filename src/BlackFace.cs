/*
 * A Face variant whose eye-finish step hides the first closed-eye object and shows Full_ZhenYan.
 */
using UnityEngine;

public class BlackFace : Face
{
    public GameObject Full_ZhenYan;
    public override void EyeOver()
    {
        eye_ObjClose[0].SetActive(false);
        Full_ZhenYan.SetActive(true);
    }

    public override void SetHairFalse()
    {
        
    }
}
