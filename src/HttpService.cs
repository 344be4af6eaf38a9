/*
 * Runs HTTP GET and POST requests as coroutines on a lazily created singleton and reports each
 * result through a callback with a success flag and the response text. Each request is tried up to
 * three times, with a one-second wait after every failed attempt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HttpService : MonoBehaviour
{
    private static HttpService _instance;
    public static HttpService Instance
    {
        get
        {
            if (_instance == null)
            {
                // Creates a host object on first access when no instance has registered itself
                // yet.
                _instance = new GameObject("HttpService").AddComponent<HttpService>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Keeps the first instance; a later one stays a separate component and is never returned
        // by Instance.
        if (_instance == null)
            _instance = this;
    }


    public void Post(string url, string content, System.Action<bool, string> callback)
    {
        StartCoroutine(DoPost(url, content, callback));
    }

    public IEnumerator DoPost(string url, string content, System.Action<bool, string> callback)
    {
        byte[] contentBytes = System.Text.Encoding.UTF8.GetBytes(content);
        Dictionary<string, string> postHeader = new Dictionary<string, string>();
        postHeader.Add("Content-Type", "text/json");
        // Content-Length is the UTF-8 byte count, not the character count; "é" is one character
        // but two bytes.
        postHeader.Add("Content-Length", contentBytes.Length + string.Empty);

        Debug.Log("DoPost->Send:" + content);
        bool success = false; int tries = 0;
        WWW www = null;
        // Tries at most three times. If every attempt fails, the loop ends with tries at 3 and www
        // holding the last failed response.
        while (!success && tries < 3)
        {
            www = new WWW(url, contentBytes, postHeader);
            yield return www;
            if (www.error == null) success = true;
            else yield return new WaitForSeconds(1.0f);
            Debug.Log("WWW Post, try:" + tries);
            tries += 1;
        }
        Debug.Log("DoPost error ->" + www.error);
        Debug.Log("DoPost response->" + www.text);
        // The callback reports success only if the final attempt had no error.
        if (callback != null) callback(www.error == null, www.text);
    }


    public void Get(string url, System.Action<bool, string> callback)
    {
        StartCoroutine(DoGet(url, callback));
    }
    private IEnumerator DoGet(string url, System.Action<bool, string> callback)
    {
        bool success = false; int tries = 0;
        WWW www = null;
        while (!success && tries < 3)
        {
            www = new WWW(url);
            yield return www;
            if (www.error == null) success = true;
            else yield return new  WaitForSeconds(1.0f);
            tries += 1;
        }
        // Passes the loop's success flag together with the last attempt's text.
        callback(success, www.text);
    }

}
