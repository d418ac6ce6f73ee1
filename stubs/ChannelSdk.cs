// Stand-in for the Android channel SDK (sign-in, billing, Facebook, downloads) behind
// UnityPlayer.currentActivity. It answers as UnitySendMessage would: one string to the object
// "PlatformListener". Each call is written out with its arguments and kept for tests.
// Billing answers unpaid; only a test's own call sets paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using UnityEngine;

public static class ChannelSdk
{
    // The platform name that this SDK reports when it is initialised.
    public const string platformName = "GooglePlay";

    public static string user = "guest";
    public static bool paid;
    public static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

    private static readonly HttpClient http = new HttpClient();
    private static string downloadedFile;

    public static void Call(string funcName, object[] args)
    {
        Debug.Log("[ChannelSdk] " + funcName + "(" + string.Join(", ", args) + ")");
        calls.Add(new KeyValuePair<string, object[]>(funcName, args));
        switch (funcName)
        {
            case "HXInit":
                Send("InitSDKComplete", platformName);
                Send("CheckComplete", string.Empty);
                break;
            case "HXLogin":
            case "HXSwitchAccount":
                Send("VerifyLoginFromSDK", "uid=" + Uri.EscapeDataString(user) + "&token=" + Guid.NewGuid().ToString("N"));
                break;
            case "HXPay":
                Send("SDKPayComplete", paid ? "ret=0" : "ret=1");
                break;
            case "FBShareLink":
                Send("FBShareLinkSuccess", "post_" + Guid.NewGuid().ToString("N"));
                break;
            case "DownLoadGame":
                DownLoadGame((string)args[0], (string)args[1]);
                break;
            case "InstallApk":
                Send("DownLoadGameEnd", downloadedFile != null && File.Exists(downloadedFile) ? "true" : "false");
                break;
        }
    }

    /// <summary>
    /// The arguments of the latest call of that name, or null when there was none.
    /// </summary>
    public static object[] LastCall(string funcName)
    {
        KeyValuePair<string, object[]> call = calls.FindLast(c => c.Key == funcName);
        return call.Value;
    }

    private static void DownLoadGame(string url, string saveName)
    {
        downloadedFile = null;
        string path = Path.Combine(Application.persistentDataPath, saveName);
        bool succeed = true;
        try
        {
            Uri uri = new Uri(url);
            Stream input;
            long length;
            if (uri.IsFile)
            {
                input = File.OpenRead(uri.LocalPath);
                length = input.Length;
            }
            else
            {
                HttpResponseMessage response = http.Send(new HttpRequestMessage(HttpMethod.Get, uri), HttpCompletionOption.ResponseHeadersRead);
                response.EnsureSuccessStatusCode();
                input = response.Content.ReadAsStream();
                length = response.Content.Headers.ContentLength ?? 0;
            }
            using (input)
            using (FileStream output = File.Create(path))
            {
                byte[] buffer = new byte[16384];
                long done = 0;
                int sent = -1;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    int percent = length > 0 ? (int)(done * 100 / length) : 0;
                    if (percent != sent)
                    {
                        Send("DownLoadGameProgress", percent.ToString());
                        sent = percent;
                    }
                }
            }
            downloadedFile = path;
        }
        catch (Exception ex) when (ex is IOException || ex is HttpRequestException || ex is UriFormatException)
        {
            Debug.Log("[ChannelSdk] download failed: " + ex.Message);
            succeed = false;
        }
        Send("DownLoadGameEnd", succeed ? "true" : "false");
    }

    /// <summary>
    /// The message is delivered at once, inside the caller's Call, so every answer arrives before
    /// Call returns. UnitySendMessage from Java instead queues the message for Unity's main thread.
    /// </summary>
    private static void Send(string methodName, string msg)
    {
        GameObject listener = GameObject.Find("PlatformListener");
        if (listener != null)
        {
            listener.SendMessage(methodName, msg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
