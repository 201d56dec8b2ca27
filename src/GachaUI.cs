using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card draw panel: it shows the gold there is to draw with.
/// </summary>
public class GachaUI : MonoBehaviour
{
    public Text goldText;

    public void Init()
    {
        gameObject.SetActive(false);
    }

    public void UpdateGacha()
    {
        goldText.text = Singleton<AppManager>.Instance.myInfo.Gold.ToString();
    }
}
