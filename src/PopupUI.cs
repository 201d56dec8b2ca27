/*
 * Shows or hides the result and join popups; opening either one refreshes its contents.
 */
using UnityEngine;

public class PopupUI : MonoBehaviour
{
    public ResultPopupUI resultPopup;
    public JoinPopUI joinPop;

    public void ResultPopup(bool isPop)
    {
        resultPopup.gameObject.SetActive(isPop);
        if (isPop)
            resultPopup.ShowResult();
    }

    public void JoinStatusPop(bool isPop)
    {
        joinPop.gameObject.SetActive(isPop);
        // Opening the join popup clears its texts, so Program prints nothing until a count
        // arrives.
        if (isPop)
            joinPop.Clear();
    }
}
