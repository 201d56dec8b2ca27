/*
 * Central UI hub that switches between the main menu and a match. SwitchPlay resets the countdown
 * fields and sets isStartStatus. FixedUpdate then shows the AI players joining one at a time at
 * random intervals, in aiInfo order, until the count reaches MaxPlayer. Next it runs a 3-2-1-0
 * countdown, plays the start sound at 0, and calls StartPlayWithoutZoom, which starts the match
 * through GameMaker.PlayStart. SwitchMain rolls new weather and restores the menu screens, and
 * LateUpdate refreshes the gold and gacha displays every frame.
 */
using UnityEngine;


using MoreMountains.NiceVibrations;

/// <summary>
/// UI관리
/// </summary>
public class UIMgr : Singleton<UIMgr>
{
    public ScoreUI scoreUI;
    public PopupUI popUI;
    public MainUI mainUI;

    public CameraCtrl camCtrl;
    public CreateNickUI nickCtrlUI;

    public RefreshGoldComponent goldUI;

    public GachaUI gachaUI;
    public GameObject[] Weathers;

    /// <summary>
    /// 게임시작시 필요한 시작 연출관련 변수들
    /// </summary>
    bool isStartStatus;
    /// <summary>
    /// Shared timer: it accumulates the time between simulated joins and then the progress within
    /// each countdown number.
    /// </summary>
    float timeRe;
    int joinCnt;
    int curCount;
    bool isOnce;

    public void Init()
    {
        gachaUI.Init();
        popUI.resultPopup.Init();
    }


    public void ChangeWeather()
    {
        // Random.Range(0, 100) yields 0–99, and values up to 30 are 31 of them, so there is a 31%
        // chance of weather. The second roll of 0–49 then splits evenly, 25 values each, between
        // the two weather objects.
        int rand = Random.Range(0, 100);

        if (rand <= 30)
        {
            rand = Random.Range(0, 50);

            if(rand >= 25)
            {
                Weathers[0].gameObject.SetActive(true);
                Weathers[1].gameObject.SetActive(false);
            }
            else
            {
                Weathers[0].gameObject.SetActive(false);
                Weathers[1].gameObject.SetActive(true);
            }

        }
        else
        {
            Weathers[0].gameObject.SetActive(false);
            Weathers[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 진동 미디엄
    /// </summary>
    public void Vib()
    {
        // Haptics fire only when the stored vibration setting is on.
        if(Singleton<AppManager>.Instance.myInfo.IsVib)
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
    }

    public void OpenCreateNickPanel()
    {
        nickCtrlUI.PopNick(true);
    }

    public void SwitchMain()
    {
        ChangeWeather();
        popUI.ResultPopup(false);
        nickCtrlUI.PopNick(false);
        mainUI.OpenMain();
        scoreUI.CloseGameUI();

        camCtrl.ActiveCam(false);

        goldUI.gameObject.SetActive(true);
    }

    public void SwitchPlay()
    {
        curCount = 3;
        // Starts at 1 so that the local player counts as already joined.
        joinCnt = 1;
        timeRe = 0.0f;
        isStartStatus = true;

        camCtrl.ActiveCam(true);
        mainUI.CloseMain();



        popUI.JoinStatusPop(true);

        goldUI.gameObject.SetActive(false);
    }


    private void StartPlayWithoutZoom()
    {
        popUI.JoinStatusPop(false);
        scoreUI.OpenGameUI();
        Singleton<AppManager>.Instance.gm.PlayStart();
    }


    void FixedUpdate()
    {
        if (!isStartStatus)
            return;



        if (joinCnt < Singleton<AppManager>.Instance.gm.MaxPlayer)
        {
            timeRe += Time.fixedDeltaTime;

            // A new random threshold is drawn on every step, so a join happens on the first step
            // where the elapsed time beats that step's draw.
            if (timeRe > Random.RandomRange(0.1f,2.0f))
            {
                // The first join shows aiInfo[0] with a count of 2, the same profile order
                // PlayStart uses for AI slots.
                popUI.joinPop.UpdateStatus(Singleton<AppManager>.Instance.aiInfo[joinCnt - 1].Nick, joinCnt + 1);
                joinCnt++;
                timeRe = 0.0f;
            }
        }
        else
        {
            
            if (curCount >= 0)
            {
                // At 1.5× speed each number lasts about 0.67 s, so counting 3, 2, 1 and 0 takes
                // about 2.7 s.
                timeRe += Time.fixedDeltaTime * 1.5f;


                // Count 0 lasts for several physics steps, so isOnce keeps the start sound from
                // playing more than once.
                if(!isOnce && curCount == 0)
                {
                    Singleton<AudioMgr>.Instance.Play(AudioMgr.SndIdx.StartGameSnd);
                    isOnce = true;
                }

                popUI.joinPop.UpdateCountDown(curCount, timeRe);


                if (timeRe > 1.0f)
                {
                    timeRe = 0.0f;
                    curCount--;
                }
            } else
            {
                isOnce = false;
                StartPlayWithoutZoom();
                // Clearing the flag stops FixedUpdate from starting the match again on later
                // steps.
                isStartStatus = false;
            }
        }
    }

    private void LateUpdate()
    {
        goldUI.UpdateGoldCanvas();

        gachaUI.UpdateGacha();
    }
}
