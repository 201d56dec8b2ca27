// Stand-in for Unity's achievement interface.
namespace UnityEngine.SocialPlatforms;

public interface IAchievement
{
    string id { get; }
    double percentCompleted { get; }
}
