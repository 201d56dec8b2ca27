/*
 * Runs one match. PlayStart spawns the ball and MaxPlayer cars, assigns the first half of the
 * slots to red and the rest to blue, puts the local player in a random slot and fills every other
 * slot from the AI profiles in order, then sets IsPlaying. While IsPlaying is set, LateUpdate
 * polls the round timer and calls EndGame when it reaches zero; EndGame shows the time-over popup
 * and, 1 s later, the result popup. The ball calls Goal, which updates the tallies, freezes the
 * players and releases them 2 s later. GameToMain removes the ball and returns to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameMaker : MonoBehaviour
{
    public Color[] teamColor;

    public GameObject joyStick;
    public Transform ballTransform;
    public Transform[] playerPoss;
    public Transform[] goalPoss;
    public PlayerCtrl[] players;
    [HideInInspector] public GameObject gameBall;
    public GameObject initBall; 
    public GameObject ply;

    public int MaxPlayer;
    /// <summary>
    /// Per-player goal totals, indexed by the same slot number as players and each player's
    /// playerNum.
    /// </summary>
    public int[] goalCount;
    public bool IsPlaying;


    public int PlayerSlotNum;

    public GameObject[] popS;

    public Transform redGoalPost, blueGoalPost;

    /// <summary>
    /// Team goal tallies, kept separately from the per-player totals; Goal increments redTeamCnt
    /// when its flag is true.
    /// </summary>
    private int redTeamCnt;
    private int blueTeamCnt;


    public float ThisAppVersion = 1.0f;

    int leftTime;

    public void PlayStart()
    {
        redTeamCnt = 0;
        blueTeamCnt = 0;

        Singleton<AppManager>.Instance.necTimers.ResetGameTime();

        joyStick.SetActive(true);
        gameBall = Instantiate(initBall, ballTransform.position, Quaternion.identity);

        goalCount = new int[MaxPlayer];
        // Integer Random.Range excludes its upper bound, so the local player's slot is 0–5.
        PlayerSlotNum = Random.Range(0, 6);

        // Advances only on AI slots, so the AI profiles are used in order and MaxPlayer − 1 of
        // them are needed.
        int iAi=0;
        for (int i = 0; i < MaxPlayer; i++)
        {
            goalCount[i] = 0;

            GameObject tObj = Instantiate(ply, playerPoss[i].position, Quaternion.identity);

            players[i] = tObj.GetComponent<PlayerCtrl>();

            // With MaxPlayer = 6, slots 0–2 join red and slots 3–5 join blue.
            if(i< MaxPlayer/2)
            {
                //팀 A
                players[i].Initialized(i, DataType.OwnType.Ai, DataType.TeamType.Red, teamColor[0]);
            }else
            {
                //팀 B
                players[i].Initialized(i, DataType.OwnType.Ai, DataType.TeamType.Blue, teamColor[1]);
            }

            if (i == PlayerSlotNum)
            {
                players[PlayerSlotNum].SetPlayer(DataType.OwnType.Player, Singleton<AppManager>.Instance.myInfo.Nick,
                Singleton<AppManager>.Instance.myInfo.SelectIdx,
                Singleton<AppManager>.Instance.myInfo.myUnit[Singleton<AppManager>.Instance.myInfo.SelectIdx].MoveSpd,
                Singleton<AppManager>.Instance.myInfo.myUnit[Singleton<AppManager>.Instance.myInfo.SelectIdx].Weight);
            }
            else
            {
                int iType = 5;
                // With MaxPlayer = 6 the threshold is (3 − 1) × 2 = 4. For PlayerSlotNum = 1 and i
                // = 2 the sum is 3, which is below 4, so the type is drawn from 4–6; otherwise it
                // is drawn from 1–3.
                if(PlayerSlotNum+i < ((MaxPlayer / 2)-1) * 2)
                {
                    //공격형일 수록 4
                    iType = Random.Range(4, 7);
                } else
                {
                    //방어형일 수록 1
                    iType = Random.Range(1, 4);
                }

                players[i].SetAI(Singleton<AppManager>.Instance.aiInfo[iAi].Nick,
                    Singleton<AppManager>.Instance.aiInfo[iAi].AICardType,
                    DataMgr.UnitTable[Singleton<AppManager>.Instance.aiInfo[iAi].AICardType].MoveSpd,
                    DataMgr.UnitTable[Singleton<AppManager>.Instance.aiInfo[iAi].AICardType].Weight, iType);

                iAi++;
            }
        }

        // A second pass overrides the role of every slot, including the local player's, by parity:
        // even slots get ballStorker and odd slots get bumper.
        for (int i = 0; i < MaxPlayer; i++)
        {
            if (i % 2 == 0)
            {
                players[i].SetAiType(PlayerCtrl.AIType.ballStorker);
            }
            else
            {
                players[i].SetAiType(PlayerCtrl.AIType.bumper);
            }
        }

        Singleton<UIMgr>.Instance.scoreUI.ShowScore(goalCount, redTeamCnt, blueTeamCnt);

        IsPlaying = true;
    }

    public int TeamTotalScore(DataType.TeamType t)
    {
        int totalScore = 0;
        for (int i = 0; i < MaxPlayer; i++)
        {
            if (players[i].teamType == t)
            {
                totalScore += goalCount[i];
            }
        }

        return totalScore;
    }

    public int[] TeamScore(DataType.TeamType t)
    {
        // Sized for half of MaxPlayer, which matches the even split done in PlayStart.
        int[] t_goalCount = new int[MaxPlayer/2];

        int l_goalCount = 0;
        for (int i = 0; i < MaxPlayer; i++)
        {
            if (players[i].teamType == t)
            {
                t_goalCount[l_goalCount] = goalCount[i];
                l_goalCount++;
            }
        }

        return t_goalCount;
    }

    public string[] TeamNicks(DataType.TeamType t)
    {
        // Has a fixed four slots; when a team has fewer players, the unfilled entries stay null.
        string[] p_Nicks = new string[4];

        int l_goalCount = 0;
        for (int i = 0; i < MaxPlayer; i++)
        {
            if (players[i].teamType == t)
            {
                p_Nicks[l_goalCount] = players[i].mNick;
                l_goalCount++;
            }
        }

        return p_Nicks;
    }


    public void GameToMain()
    {
        // Started by name, so StopCoroutine("ReformApp") can stop it.
        StartCoroutine("ReformApp");
    }

    IEnumerator ReformApp()
    {
        for (int i = 0; i < players.Length; i++) {
            players[i].GameDone();
        }
        Destroy(gameBall);
        // Destroy is carried out at the end of the frame, so waiting one physics step lets the
        // ball disappear before the main screen is shown.
        yield return new WaitForFixedUpdate();
        
        Singleton<UIMgr>.Instance.SwitchMain();
    }

    public void EndGame()
    {
        Singleton<AudioMgr>.Instance.Play(AudioMgr.SndIdx.StartGameSnd);
        joyStick.SetActive(false);
        // Clearing IsPlaying stops LateUpdate from calling EndGame again on every following frame.
        IsPlaying = false;
        Singleton<UIMgr>.Instance.scoreUI.TimeOverPop();
        Invoke("CallEnd", 1.0f);
    }

    void CallEnd()
    {
        for (int i = 0; i < players.Length; i++)
        {
            players[i].Preset();
        }
        Singleton<UIMgr>.Instance.popUI.ResultPopup(true);
    }

    /// <summary>
    /// pNum indexes goalCount and goalPoint is added to that entry; isRedOrBlue true credits red
    /// and false credits blue.
    /// </summary>
    public void Goal(bool isRedOrBlue,int pNum, int goalPoint)
    {
        Singleton<AudioMgr>.Instance.Play(AudioMgr.SndIdx.Cere);//응원 사운드

        for (int i = 0; i < popS.Length; i++)
        {
            popS[i].SetActive(true);
        }


        if (isRedOrBlue)
            redTeamCnt++;
        else
            blueTeamCnt++;

        goalCount[pNum]+= goalPoint;

        Singleton<UIMgr>.Instance.scoreUI.ShowScore(goalCount, redTeamCnt, blueTeamCnt);


        // Every player is put into its starting state here and released by WaitDone in
        // GoalActionDone 2 s later.
        for(int i =0;i< players.Length; i++)
        {
            players[i].Starting();
        }

        Singleton<UIMgr>.Instance.scoreUI.GoalPop(true);

        Invoke("GoalActionDone", 2.0f);
    }

    void GoalActionDone()
    {
        Singleton<UIMgr>.Instance.scoreUI.GoalPop(false);


        for (int i = 0; i < players.Length; i++)
        {
            players[i].WaitDone();
        }
    }

    void LateUpdate()
    {
        if (!IsPlaying)
            return;

        // The remaining round time as an int; any value of zero or less ends the match.
        leftTime = Singleton<AppManager>.Instance.necTimers.GameRoundTime();

        if (leftTime > 0)
        {
            Singleton<UIMgr>.Instance.scoreUI.TimerUpdate(leftTime);
        }
        else
        {
            Singleton<UIMgr>.Instance.scoreUI.TimerUpdate(0);
            EndGame();
        }
    }
}
