/*
 * Drives the match HUD: per-player nickname lines, team scores, a countdown timer and the goal and
 * time-over popups. Player names and owner types are read from AppManager.Instance.gm.players.
 * OpenGameUI resets the timer styling that TimerUpdate changes near the end.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ScoreUI : MonoBehaviour
{
    public Text[] UserNicks;
    public TextMeshProUGUI RedTeamScore;
    public TextMeshProUGUI BlueTeamScore;
    public TextMeshProUGUI TimerText;
    public GameObject gameUIObjects;
    public GameObject timeOverOb;
    public GameObject GoalObject;

    private int red, blue;

    public void GoalPop(bool isPop)
    {
        GoalObject.SetActive(isPop);
    }

    public void TimeOverPop()
    {
        timeOverOb.SetActive(true);
    }

    public void OpenGameUI()
    {
        TimerText.transform.localScale = Vector3.one;
        TimerText.color = Color.white;
        gameUIObjects.SetActive(true);
    }

    public void CloseGameUI()
    {
        gameUIObjects.SetActive(false);
        // The time-over popup is hidden as well, so the next OpenGameUI starts without it.
        timeOverOb.SetActive(false);
    }

    public void ShowScore(int[] pGoalCnt,int r,int b)
    {
        red = r;
        blue = b;
        // UserNicks and pGoalCnt are indexed by player slot and need at least as many entries as
        // there are players. Human Player lines are white and all others black.
        for (int i = 0; i < AppManager.Instance.gm.players.Length; i++)
        {
            UserNicks[i].text = AppManager.Instance.gm.players[i].mNick + " : " + pGoalCnt[i];
            if (AppManager.Instance.gm.players[i].ownType == DataType.OwnType.Player)
            {
                UserNicks[i].color = Color.white;
            }
            else
            {
                UserNicks[i].color = Color.black;
            }
        }
        RedTeamScore.text = red.ToString();
        BlueTeamScore.text = blue.ToString();
    }

    public void ScoreUpdate(int plySlot,int score)
    {
        // Uses a "Score :" label format that differs from the one in ShowScore.
        UserNicks[plySlot].text = AppManager.Instance.gm.players[plySlot].mNick + " Score : " + score;
    }

    public void TimerUpdate(int sec)
    {
        // At 10 seconds or less the timer turns yellow and is drawn at 1.5×, until OpenGameUI
        // resets it. For example, 11 shows normally and 10 is highlighted.
        if(sec<=10)
        {
            TimerText.color = Color.yellow;
            TimerText.transform.localScale = Vector3.one * 1.5f;
        }
        TimerText.text = sec.ToString();
    }
}
