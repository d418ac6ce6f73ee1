using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part, which in the game is GameModel and its UI: starts the game-server stand-in and
/// points Setting at it, makes "GameModel" with the children "UIManager" and "RechargeListener",
/// each with a MessageLog, and a camera with NGUI's UICamera.
/// </summary>
public static class Host
{
    public static GameServer server;

    public static void Start()
    {
        if (server != null)
        {
            return;
        }
        server = new GameServer();
        Setting.LOGIN_URL = server.url + "login";
        Setting.PAY_URL = server.url + "pay";
        Setting.Device_URL = server.url + "device";

        GameObject gameModel = NewObject("GameModel", null);
        NewObject("UIManager", gameModel);
        NewObject("RechargeListener", gameModel);

        GameObject camera = new GameObject();
        camera.name = "UICamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
    }

    private static GameObject NewObject(string name, GameObject parent)
    {
        GameObject go = new GameObject();
        go.name = name;
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.AddComponent<MessageLog>();
        return go;
    }
}

/// <summary>
/// Writes out, and keeps, each message that PlatformMgr sends to the host's objects.
/// </summary>
public class MessageLog : MonoBehaviour
{
    public static readonly List<string> messages = new List<string>();

    private void Write(string message)
    {
        string line = gameObject.name + "." + message;
        messages.Add(line);
        Debug.Log("[host] " + line);
    }

    public void PlatLoginSucceed() { Write("PlatLoginSucceed"); }
    public void Relogin() { Write("Relogin"); }
    public void ShowErrorMsg(string msg) { Write("ShowErrorMsg(" + msg + ")"); }
    public void FBShareFail() { Write("FBShareFail"); }
    public void FBShareComplete(string msg) { Write("FBShareComplete(" + msg + ")"); }
    public void ShowNetWaiting(string tip) { Write("ShowNetWaiting(" + tip + ")"); }
    public void HideNetWaiting() { Write("HideNetWaiting"); }
    public void AlertKnow(string msg) { Write("AlertKnow(" + msg + ")"); }
    public void PlatRechargeResult(bool succeed) { Write("PlatRechargeResult(" + succeed + ")"); }
    public void QQPayWithBalance(string json) { Write("QQPayWithBalance(" + json + ")"); }
    public void QQPayCallback(string json) { Write("QQPayCallback(" + json + ")"); }
}
