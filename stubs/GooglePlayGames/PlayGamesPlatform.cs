// Stand-in for the Google Play Games sign-in service (not rebuilt): it signs in a local player,
// whose id and name come from PLAY_GAMES_USER_ID and PLAY_GAMES_USER_NAME, and keeps the
// achievements reported for that player. Only a test's own call (refuse) makes it refuse.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames;

public class PlayGamesPlatform : ISocialPlatform
{
    public static bool refuse;
    LocalUser user = new LocalUser();
    Dictionary<string, double> progress = new Dictionary<string, double>();

    public static PlayGamesPlatform Instance { get; private set; }

    public LocalUser localUser
    {
        get { return user; }
    }

    public static void InitializeInstance(PlayGamesClientConfiguration configuration)
    {
        Instance = new PlayGamesPlatform();
    }

    public static void Activate()
    {
        Social.Active = Instance;
    }

    public void Authenticate(Action<bool> callback)
    {
        user.authenticated = !refuse;
        user.id = user.authenticated ? Environment.GetEnvironmentVariable("PLAY_GAMES_USER_ID") ?? "local-player" : null;
        user.userName = user.authenticated ? Environment.GetEnvironmentVariable("PLAY_GAMES_USER_NAME") ?? "Local Player" : null;
        callback(user.authenticated);
    }

    public string GetUserId()
    {
        return user.id;
    }

    public void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        if (user.authenticated)
        {
            this.progress[achievementID] = progress;
        }
        callback(user.authenticated);
    }

    public void LoadAchievements(Action<IAchievement[]> callback)
    {
        callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
    }
}
