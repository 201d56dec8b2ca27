/*
 * Copies the player's gold from AppManager's MyInfo into its label on each UpdateGoldCanvas call.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefreshGoldComponent : MonoBehaviour
{
    public Text goldText;

    public void UpdateGoldCanvas()
    {
        goldText.text = Singleton<AppManager>.Instance.myInfo.Gold.ToString();
    }
}
