/*
 * Checks sign-in and achievements against the platform. The helper builds a scene with the
 * platform set to refuse or accept sign-in and returns the manager that the tests query for the
 * ID, the nick and achievement events.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SignInTests
{
    static GameCenterMgr Start(bool refuse)
    {
        // The refuse flag is static and shared, so it is set before the scene is built and cleared
        // after the first frames run; later scenes then sign in normally.
        PlayGamesPlatform.refuse = refuse;
        Scene scene = Scene.Build();
        Engine.Run(0.1f);
        PlayGamesPlatform.refuse = false;
        // The nick panel is open exactly when sign-in was refused.
        Assert.Equal(refuse, scene.ui.nickCtrlUI.gameObject.activeSelf);
        return AppManager.Instance.gameCenterMgr;
    }

    [Fact]
    public void SignInGivesTheNickOfTheMatch()
    {
        Scene scene = Match.Start();
        Assert.Equal("local-player", AppManager.Instance.gameCenterMgr.GetID());
        Assert.Equal("Local Player : 0", scene.ui.scoreUI.UserNicks[scene.gm.PlayerSlotNum].text);
    }

    [Fact]
    public void RefusedSignInOpensTheNickPanel()
    {
        Start(true);
        Assert.Equal("Player", AppManager.Instance.myInfo.Nick);
        Assert.Null(AppManager.Instance.gameCenterMgr.GetID());
    }

    [Fact]
    public void AchievementsAreReportedOnlyWhenSignedIn()
    {
        foreach (bool refuse in new[] { false, true })
        {
            GameCenterMgr mgr = Start(refuse);
            // Reset on every pass so a stale result from the first pass can't satisfy the second.
            string heard = "";
            mgr.AchievementGetDoneEvent += () => heard = "done";
            mgr.AchievementGetErrorEvent += () => heard = "error";
            mgr.ReportAchievement("first_goal");
            mgr.GetAchievements();
            Assert.Equal(refuse ? "error" : "done", heard);
            // The next assert expects this callback to have run before LoadAchievements returns;
            // on refusal nothing is reported, so heard ends empty.
            Social.LoadAchievements(list => heard = string.Join(",", System.Array.ConvertAll(list, a => a.id + " " + a.percentCompleted)));
            Assert.Equal(refuse ? "" : "first_goal 100", heard);
        }
    }
}
