// Stand-in for Unity's store namespace, which the game names but does not call.
namespace UnityEngine.Store;

public static class StoreService
{
}
