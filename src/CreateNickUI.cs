/*
 * Shows or hides the nick-entry panel through its active state.
 */
using UnityEngine;

public class CreateNickUI : MonoBehaviour
{
    public void PopNick(bool isPop)
    {
        gameObject.SetActive(isPop);
    }
}
