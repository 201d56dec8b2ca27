// Stand-in for Unity's Application.OpenURL, a device: it logs and keeps the URL.
namespace UnityEngine;

public static class Application
{
    public static string openedURL;

    public static void OpenURL(string url)
    {
        openedURL = url;
        Debug.Log("OpenURL " + url);
    }
}
