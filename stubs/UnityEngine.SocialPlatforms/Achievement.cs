// Stand-in for an achievement as the sign-in platform lists it.
namespace UnityEngine.SocialPlatforms;

public class Achievement : IAchievement
{
    public string id { get; set; }
    public double percentCompleted { get; set; }
}
