/*
 * Each instance serves one request: set url, call CreateWebRequest, then Download. The coroutine
 * waits for the request, passes it to onCompelete and destroys its own GameObject.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

// A GET of one url on its own GameObject; onCompelete gets the finished request.
public class UnityDownloadComp : MonoBehaviour
{
    public delegate void OnCompeleteEvent(UnityWebRequest www);

    public string url;
    public OnCompeleteEvent onCompelete;
    private UnityWebRequest www;

    public static UnityDownloadComp Get()
    {
        return new GameObject("UnityDownloadComp").AddComponent<UnityDownloadComp>();
    }

    public void CreateWebRequest()
    {
        www = UnityWebRequest.Get(url);
    }

    public void Download()
    {
        // Calling this before CreateWebRequest leaves www null, and the coroutine throws.
        StartCoroutine(DoDownload());
    }

    IEnumerator DoDownload()
    {
        yield return www.SendWebRequest();
        if (onCompelete != null)
            onCompelete(www);
        Destroy(gameObject);
    }
}
