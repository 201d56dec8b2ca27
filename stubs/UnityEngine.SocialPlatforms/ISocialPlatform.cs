// Stand-in for Unity's social platform interface.
using System;

namespace UnityEngine.SocialPlatforms;

public interface ISocialPlatform
{
    LocalUser localUser { get; }
    void ReportProgress(string achievementID, double progress, Action<bool> callback);
    void LoadAchievements(Action<IAchievement[]> callback);
}
