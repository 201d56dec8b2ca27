// Stand-in for Unity's web request: a real HTTP GET through System.Net.Http, which follows the
// proxy setting (HttpClient.DefaultProxy, from the environment's HTTP_PROXY).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking;

public class UnityWebRequest : IDisposable
{
    string url;
    public bool isNetworkError, isHttpError;
    public string error;
    public DownloadHandler downloadHandler = new DownloadHandler();

    public static UnityWebRequest Get(string uri)
    {
        return new UnityWebRequest { url = uri };
    }

    public AsyncOperation Send()
    {
        return new AsyncOperation { task = Fetch() };
    }

    async Task Fetch()
    {
        try
        {
            using var client = new HttpClient();
            using HttpResponseMessage response = await client.GetAsync(url);
            downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
            isHttpError = !response.IsSuccessStatusCode;
            error = isHttpError ? "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase : null;
        }
        catch (Exception e)
        {
            isNetworkError = true;
            error = e.Message;
        }
    }

    /// <summary>
    /// Does nothing here, while Unity's Dispose frees the request's native resources.
    /// </summary>
    public void Dispose()
    {
    }
}
