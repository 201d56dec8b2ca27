using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Who joined the match, how many are in, and the countdown to kick-off.
/// </summary>
public class JoinPopUI : MonoBehaviour
{
    public Text statusText;
    public Text countText;
    public Text countDownText;

    public void Clear()
    {
        statusText.text = countText.text = countDownText.text = "";
    }

    public void UpdateStatus(string nick, int count)
    {
        statusText.text = nick + " joined";
        countText.text = count + " / " + Singleton<AppManager>.Instance.gm.MaxPlayer;
    }

    /// <summary>
    /// time is how far this count has run, 0 to 1.
    /// </summary>
    public void UpdateCountDown(int count, float time)
    {
        countDownText.text = count.ToString();
    }
}
