/*
 * Opens and closes the main screen by activating its object.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
    public void OpenMain()
    {
        gameObject.SetActive(true);
    }

    public void CloseMain()
    {
        gameObject.SetActive(false);
    }
}
