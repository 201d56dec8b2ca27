using UnityEngine;

/// <summary>
/// Sits on the game camera, which is on only during a match.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
    public void ActiveCam(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
