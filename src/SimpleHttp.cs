using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts through WWW in a coroutine on one kept object. The callback gets the finished WWW, or
/// null when it was not done within timeout seconds; it may be null.
/// </summary>
public class SimpleHttp : MonoBehaviour
{
    private static SimpleHttp m_instance;

    public static void HttpPost(string url, Dictionary<string, string> headers, byte[] data, Action<WWW> callback, int timeout)
    {
        if (m_instance == null)
        {
            GameObject go = new GameObject();
            go.name = "SimpleHttp";
            UnityEngine.Object.DontDestroyOnLoad(go);
            m_instance = go.AddComponent<SimpleHttp>();
        }
        m_instance.StartCoroutine(m_instance.Post(url, headers, data, callback, timeout));
    }

    private IEnumerator Post(string url, Dictionary<string, string> headers, byte[] data, Action<WWW> callback, int timeout)
    {
        WWW www = new WWW(url, data, headers);
        DateTime start = DateTime.Now;
        while (!www.isDone)
        {
            if ((DateTime.Now - start).TotalSeconds > timeout)
            {
                www = null;
                break;
            }
            yield return null;
        }
        if (callback != null)
        {
            callback(www);
        }
    }
}
