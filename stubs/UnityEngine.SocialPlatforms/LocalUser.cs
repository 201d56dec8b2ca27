// Stand-in for Unity's local social user.
namespace UnityEngine.SocialPlatforms;

public class LocalUser
{
    public string id;
    public string userName;
    public bool authenticated;
}
