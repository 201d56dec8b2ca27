/*
 * Fills the result popup from GameMaker: for each team, one line per player with nick and score,
 * then the team total. Init blanks all four texts and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Each team's nicks with their scores, and its total.
/// </summary>
public class ResultPopupUI : MonoBehaviour
{
    public Text redNicks, blueNicks;
    public TextMeshProUGUI redTotal, blueTotal;

    public void Init()
    {
        redNicks.text = blueNicks.text = "";
        redTotal.text = blueTotal.text = "";
        gameObject.SetActive(false);
    }

    public void ShowResult()
    {
        ShowTeam(DataType.TeamType.Red, redNicks, redTotal);
        ShowTeam(DataType.TeamType.Blue, blueNicks, blueTotal);
    }

    void ShowTeam(DataType.TeamType t, Text nicks, TextMeshProUGUI total)
    {
        GameMaker gm = Singleton<AppManager>.Instance.gm;
        string[] n = gm.TeamNicks(t);
        int[] s = gm.TeamScore(t);
        nicks.text = "";
        // The loop runs over the score array, so n needs at least as many nicks; for example,
        // nicks A, B with scores 2, 0 give "A : 2\nB : 0\n".
        for (int i = 0; i < s.Length; i++)
        {
            nicks.text += n[i] + " : " + s[i] + "\n";
        }
        total.text = gm.TeamTotalScore(t).ToString();
    }
}
