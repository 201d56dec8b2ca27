/*
 * Start wires the app together in order: one AI info for each seat but one (MaxPlayer - 1), the
 * main UI, sign-in through GameCenterMgr, then billing and the in-house ad. A successful sign-in
 * copies the platform nick into myInfo; a failed one opens the nick panel.
 */
using UnityEngine;

public class AppManager : Singleton<AppManager>
{
    public GameMaker gm;
    public NecTimers necTimers = new NecTimers();
    public MyInfo myInfo = new MyInfo();
    public AIInfo[] aiInfo;
    public GameCenterMgr gameCenterMgr;

    void Start()
    {
        gm = GetComponent<GameMaker>();
        aiInfo = new AIInfo[gm.MaxPlayer - 1];
        for (int i = 0; i < aiInfo.Length; i++)
        {
            aiInfo[i] = new AIInfo { Nick = "AI " + (i + 1), AICardType = Random.Range(0, DataMgr.UnitTable.Length) };
        }

        Singleton<UIMgr>.Instance.Init();
        Singleton<UIMgr>.Instance.SwitchMain();

        gameCenterMgr = new GameCenterMgr();
        // Handlers are attached before LoginGameCenter, so an answer given during that call is not
        // lost.
        gameCenterMgr.AuthenticatedDoneEvent += SignedIn;
        gameCenterMgr.AuthenticatedErrorEvent += Singleton<UIMgr>.Instance.OpenCreateNickPanel;
        gameCenterMgr.Initialization();
        gameCenterMgr.LoginGameCenter();

        FindObjectOfType<IAPMgr>().Init();
        FindObjectOfType<Inhouse>().StartInhouse();
    }

    void SignedIn()
    {
        myInfo.Nick = gameCenterMgr.GetNickName();
    }
}
