/*
 * Wraps Google Play Games sign-in and achievements behind plain events. Initialization must run
 * first, because it builds the client configuration and activates the platform that the Social
 * calls below are sent to. LoginGameCenter then authenticates, and Authenticated turns the result
 * into either the done event or the error event. Achievement reports are sent only while the local
 * user is signed in, and the achievement list is requested at most once per instance.
 */
using UnityEngine;
using System;
using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameCenterMgr
{
    public delegate void AuthenticatedDelegate();
    public event AuthenticatedDelegate AuthenticatedDoneEvent = null;

    public delegate void AuthenticatedErrorDelegate();
    public event AuthenticatedErrorDelegate AuthenticatedErrorEvent = null;

    public delegate void AchievementGetDelegate();
    public event AchievementGetDelegate AchievementGetDoneEvent = null;

    public delegate void AchievementGetErrorDelegate();
    public event AchievementGetErrorDelegate AchievementGetErrorEvent = null;

    public PlayGamesClientConfiguration config;
    public string userID;

    /// <summary>
    /// Set on the first GetAchievements call and cleared only by Initialization, so later calls
    /// return without loading again, even after a failed load.
    /// </summary>
    private bool isAlreadyRequestAchieveList;

    public void Initialization()
    {
        isAlreadyRequestAchieveList = false;

        config = new PlayGamesClientConfiguration.Builder().Build();
        // ! IMPORTANT
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    public void LoginGameCenter()
    {
        // Auto login
        PlayGamesPlatform.Instance.Authenticate(Authenticated);
    }

    public string GetID()
    {
        // ! IMPORTANT
        userID = PlayGamesPlatform.Instance.GetUserId();
        return userID;
    }

    public string GetNickName()
    {
        return Social.localUser.userName;
    }

    public void GetAchievements()
    {
        if (isAlreadyRequestAchieveList)
            return;
        isAlreadyRequestAchieveList = true;
        Social.LoadAchievements(AchievementsDone);
    }

    public void ReportAchievement(string achieveName)
    {
        ReportAchievement(achieveName, ReportProgressDone);
    }

    public void ReportAchievement(string achieveName, Action<bool> actionEvent)
    {
        if (Social.localUser.authenticated)
        {
            // Progress 100.0 marks the achievement fully unlocked; when the user is not
            // authenticated nothing is sent and actionEvent is never called.
            Social.ReportProgress(achieveName, 100.0, actionEvent);
        }
    }

    private void ReportProgressDone(bool b)
    {
        Debug.Log("ReportProgress : " + b);
    }

    private void AchievementsDone(IAchievement[] ia)
    {
        // A null or empty array counts as failure, so an account that returns no achievements
        // raises the error event.
        if (ia != null && ia.Length > 0)
        {
            if (AchievementGetDoneEvent != null)
                AchievementGetDoneEvent();
        }
        else
        {
            if (AchievementGetErrorEvent != null)
                AchievementGetErrorEvent();
        }
    }

    private void Authenticated(bool isSuccess)
    {
        if (isSuccess)
        {
            if (AuthenticatedDoneEvent != null)
                AuthenticatedDoneEvent();
        }
        else
        {
            if (AuthenticatedErrorEvent != null)
                AuthenticatedErrorEvent();
        }
    }
}
