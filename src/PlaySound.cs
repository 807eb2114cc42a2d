using UnityEngine;

/// <summary>
/// Plays the sound named in the name field through AudioManager.
/// </summary>
public class PlaySound : MonoBehaviour
{
    public string name;
    public void MyPlaySound()
    {
        AudioManager.Instance.PlaySound(name);
    }
}
