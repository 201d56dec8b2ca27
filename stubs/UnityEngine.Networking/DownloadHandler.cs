// Stand-in for Unity's download handler.
namespace UnityEngine.Networking;

public class DownloadHandler
{
    public byte[] data;

    public string text
    {
        get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); }
    }
}
