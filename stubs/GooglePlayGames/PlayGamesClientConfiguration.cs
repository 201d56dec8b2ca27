// Stand-in for the Google Play Games sign-in service (not rebuilt).
namespace GooglePlayGames.BasicApi;

public class PlayGamesClientConfiguration
{
    public class Builder
    {
        public PlayGamesClientConfiguration Build()
        {
            return new PlayGamesClientConfiguration();
        }
    }
}
