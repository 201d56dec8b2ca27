/*
 * Fetches a CSV table in a coroutine and turns it into a string-keyed dictionary with
 * TableGenerator. The image URL under key "0" is then downloaded and shown as a sprite on the ad
 * Image. The link under key "1" is opened by ClickLink. StartInhouse has to run and the table
 * download has to succeed before linkURL or ClickLink can read inhouseTable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.IO;

public class Inhouse : MonoBehaviour
{
    Dictionary<string, string> inhouseTable;
    Texture2D adTex;

    public Image ad;

    public void ClickLink()
    {
        Debug.Log("AFd");
        Application.OpenURL(linkURL());
    }

  

    public void StartInhouse()
    {
    
            StartCoroutine(GetText());
    }
 

    public string linkURL()
    {
        // Before GetText has parsed a table, inhouseTable is still null.
        return inhouseTable["1"];
    }

    public Texture2D LoadInhouseAdTex()
    {       

        return adTex;
    }

    IEnumerator GetText()
    {
        using (UnityWebRequest www = UnityWebRequest.Get("http://ads.example/ads/sci_ad_t.csv"))
        {
            // Waits for the request to complete. On failure, only the error is logged, so no table
            // is stored and no image is requested.
            yield return www.Send();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                inhouseTable = TableGenerator.GetStringStringKey(www.downloadHandler.text);
                // The image download is started only after the table has been parsed, because its
                // URL comes from the table.
                StartCoroutine(GetAdImg(inhouseTable["0"]));
            }
        }
    }

    IEnumerator GetAdImg(string url)
    {
        // Start a download of the given URL
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // Wait until the download is done
            yield return www.Send();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                // Load the downloaded image as Texture2D
                adTex = new Texture2D(480, 320, TextureFormat.RGB24, false);
                
                // LoadImage resizes and reformats the texture to fit the decoded image, so the
                // 480x320 RGB24 setup is only the starting state.
                adTex.LoadImage(www.downloadHandler.data);
                adTex.Apply();
                Rect rec = new Rect(0, 0, adTex.width, adTex.height);
                // The sprite covers the whole texture, with its pivot at the centre.
                ad.sprite = Sprite.Create(adTex, rec, new Vector2(0.5f, 0.5f));
               
            }
        }
    }

}
