// Stand-in for Unity's Analytics namespace, which the game names but does not call.
namespace UnityEngine.Analytics;

public static class Analytics
{
}
