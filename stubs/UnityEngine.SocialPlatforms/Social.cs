// Stand-in for Unity's Social API.
using System;

namespace UnityEngine.SocialPlatforms;

public static class Social
{
    /// <summary>
    /// Null until set, unlike Unity, which supplies a default platform.
    /// </summary>
    public static ISocialPlatform Active { get; set; }

    public static LocalUser localUser
    {
        get { return Active.localUser; }
    }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        Active.ReportProgress(achievementID, progress, callback);
    }

    public static void LoadAchievements(Action<IAchievement[]> callback)
    {
        Active.LoadAchievements(callback);
    }
}
