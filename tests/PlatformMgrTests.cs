/*
 * xUnit tests that drive the PlatformMgr singleton through its public methods and through strings
 * sent to the listener object, as native code would. Each test then checks up to three records:
 * the calls the channel SDK received, the messages delivered to game objects, and the requests and
 * answers of the local server. PlatformTestBase rebuilds the start-up before every test and clears
 * those records, so assertions only see what the test itself caused. Several tests move
 * mgr.platformID or a URL to reach channel-specific paths.
 */
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Game_Platform;
using Game_Statistic;
using UnityEngine;
using Xunit;

// PlatformMgr, the engine objects and the stand-ins are shared static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the host as the example makes it, an SDK start-up on channel 67, and
/// empty records of SDK calls, host messages and server requests.
/// </summary>
public abstract class PlatformTestBase
{
    /// <summary>
    /// The field holds the singleton itself, so every test shares one object, and a value a test
    /// sets on it, such as platformID, is still there when the next test's constructor runs.
    /// </summary>
    protected readonly PlatformMgr mgr = PlatformMgr.instance;

    /// <summary>
    /// Order matters here. The URLs are set after Host.Start so they point at the running server.
    /// The records are cleared only after InitSDK, so start-up's own SDK calls and messages never
    /// reach a test's assertions.
    /// </summary>
    protected PlatformTestBase()
    {
        Host.Start();
        Setting.LOGIN_URL = Host.server.url + "login";
        Setting.PAY_URL = Host.server.url + "pay";
        Setting.Device_URL = Host.server.url + "device";
        ChannelSdk.user = "tester";
        ChannelSdk.paid = false;
        // The callback is null here; tests that need the completion callback call InitSDK again
        // with their own.
        mgr.InitSDK(null, Application.persistentDataPath);
        ChannelSdk.calls.Clear();
        MessageLog.messages.Clear();
        Host.server.requests.Clear();
        Host.server.answers.Clear();
    }

    /// <summary>
    /// Sends a string to the "PlatformListener" object, as native code does.
    /// </summary>
    protected static void Native(string method, string msg)
    {
        // DontRequireReceiver makes a method name the listener lacks do nothing, instead of
        // logging an error.
        GameObject.Find("PlatformListener").SendMessage(method, msg, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Binding to port 0 makes the OS pick a free port, and stopping the listener closes it again.
    /// Requests to the returned URL should therefore fail to connect, which is how the login and
    /// pay failure paths are reached.
    /// </summary>
    protected static string ClosedPortUrl()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://127.0.0.1:" + port + "/";
    }
}

public class StartUpTests : PlatformTestBase
{
    [Fact]
    public void InitSDK_TakesTheSdkNameAndChannelAndCallsBackOnce()
    {
        int calls = 0;
        mgr.InitSDK(delegate { calls++; }, Application.persistentDataPath);
        // The channel is already in Logger.platChannel when InitSDK returns, before any native
        // completion arrives.
        Assert.Equal("HXENWOF", Logger.platChannel);
        // The native InitSDKComplete message carries the SDK's platform name, which the manager is
        // expected to keep as platformName.
        Native("InitSDKComplete", ChannelSdk.platformName);

        Assert.Equal(1, calls);
        Assert.Equal(Application.persistentDataPath, ChannelSdk.LastCall("HXInit")[0]);
        Assert.Equal(ChannelSdk.platformName, mgr.platformName);
        Assert.Equal("HXENWOF", mgr.platformChannel);
        Assert.Equal("http://api-intl.studio.example/HXENWOF/notify_payment", mgr.payNotifyUrl);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, mgr.imei);
    }

    [Fact]
    public void AppsCheck_CallsBackOnce()
    {
        int calls = 0;
        mgr.InitSDK(delegate { mgr.AppsCheck(delegate { calls++; }); }, Application.persistentDataPath);
        // CheckComplete arrives with an empty payload, and the check callback must fire exactly
        // once.
        Native("CheckComplete", string.Empty);

        Assert.Equal(1, calls);
    }

    [Fact]
    public void ChannelTables_BuildAndAnswerForTheChannel()
    {
        // The tables are indexed by channel id, and entry 67 is the channel the constructor starts
        // on.
        Assert.Equal("HXENWOF", PlatformMgr.GetPlatformList()[67]);
        Assert.Equal("JTENS", PlatformMgr.GetJtenPlatformList()[5]);
        Assert.Equal("com.draralix.sanguo150.en", PlatformMgr.GetBundleIDList()[67]);
        Assert.Equal("HXENWOF", PlatformMgr.GetPlatformChannel()[67]);
        Assert.Equal("YOUR_WX_APPID_60", PlatformMgr.GetWXAppID(67));
        // Channels with no entry get null rather than an empty id.
        Assert.Null(PlatformMgr.GetWXAppID(64));
        Assert.True(mgr.IsGooglePlay());
        Assert.False(mgr.IsInternalVersion() || mgr.IsAppStore() || mgr.IsOfficialPlatform());
        Assert.Null(mgr.GetPlatformAppID());
        // GetPlatformAppID depends on platformID: null on 67, a package-style id on 64.
        mgr.platformID = 64;
        Assert.Equal("tw.lzyy", mgr.GetPlatformAppID());
        Assert.Equal(mgr.imei, mgr.GetDeviceID());
        // The pattern means uppercase hex digits with no separators; an empty string also matches.
        Assert.Matches("^[0-9A-F]*$", mgr.GetMacAddress());
    }
}

public class LoginTests : PlatformTestBase
{
    [Fact]
    public void Login_VerifiesWithTheServerAndTellsTheGame()
    {
        int calls = 0;
        // Login calls back only after the server check. The request log gives the order: first the
        // login check with uid, token and platform, then a device report with status 2 and
        // show_flash 1.
        mgr.Login(delegate { calls++; });

        Assert.Equal(1, calls);
        Assert.True(mgr.isLogin);
        // loginUid is the platform name and the SDK user joined by an underscore, while
        // platformUid is the bare SDK user.
        Assert.Equal("GooglePlay_tester", mgr.loginUid);
        Assert.Equal("tester", mgr.platformUid);
        Assert.Contains("GameModel.PlatLoginSucceed", MessageLog.messages);
        Assert.Matches("^login\\?uid=tester&token=\\w+&platform=GooglePlay$", Host.server.requests[0]);
        Assert.Equal("device?platform=GooglePlay&device_id=" + mgr.imei + "&status=2&show_flash=1", Host.server.requests[1]);
    }

    [Fact]
    public void Login_FailsWithAnAlertWhenRefusedOrUnreachable()
    {
        // Two cases, one after the other: an empty SDK user, then a login URL on a closed port.
        // Both must end in the same verifyLoginFail alert and leave isLogin false.
        mgr.isLogin = false;
        ChannelSdk.user = string.Empty;
        mgr.Login();
        Assert.False(mgr.isLogin);
        Assert.Contains("UIManager.AlertKnow(verifyLoginFail)", MessageLog.messages);

        MessageLog.messages.Clear();
        ChannelSdk.user = "tester";
        Setting.LOGIN_URL = ClosedPortUrl() + "login";
        mgr.Login();
        Assert.False(mgr.isLogin);
        Assert.Contains("UIManager.AlertKnow(verifyLoginFail)", MessageLog.messages);
    }

    [Fact]
    public void Login_OnChannel28WithARefreshStatePostsNothing()
    {
        mgr.platformID = 28;
        // The ext part is URL-encoded JSON. On channel 28, a state of refresh must send nothing to
        // the server and nothing to the game.
        Native("VerifyLoginFromSDK", "uid=tester&token=t1&ext=" + Uri.EscapeDataString("{\"state\":\"refresh\"}"));

        Assert.Empty(Host.server.requests);
        Assert.Empty(MessageLog.messages);
    }

    [Fact]
    public void Logout_LogsInAgainThroughTheSdk()
    {
        mgr.Login();
        MessageLog.messages.Clear();
        // Logout is expected to switch accounts through the SDK and end logged in again, with the
        // success message as the last one.
        mgr.Logout();

        Assert.NotNull(ChannelSdk.LastCall("HXSwitchAccount"));
        Assert.True(mgr.isLogin);
        Assert.Equal("GameModel.PlatLoginSucceed", MessageLog.messages.Last());
    }

    [Fact]
    public void NativeMessages_ReachGameModel()
    {
        mgr.isLogin = true;
        // Relogin must clear isLogin. The other two messages pass their payload through, and the
        // order of delivery is kept.
        Native("Relogin", string.Empty);
        Native("ShowErrorMsg", "network error");
        Native("FBShareFail", string.Empty);

        Assert.False(mgr.isLogin);
        Assert.Equal(new[] { "GameModel.Relogin", "GameModel.ShowErrorMsg(network error)", "GameModel.FBShareFail" },
            MessageLog.messages);
    }

    [Fact]
    public void RoleReports_GoToTheSdkWithTheirKind()
    {
        // Each report is one SDK call with these arguments: id, name, level, a fixed 1, an empty
        // string, two numbers and the kind. Registering with an empty name sends "default" and
        // level "1", with 0 and then 100 in the number slots.
        mgr.GameRegist(7, string.Empty, 100);
        mgr.GameLogin(7, "Hero", 3, 100, 200);
        mgr.GameUpgradeLevel(7, "Hero", 4, 100, 300);

        Assert.Equal(new object[] { "7", "default", "1", 1, string.Empty, 0, 100, "createRole" }, ChannelSdk.calls[0].Value);
        Assert.Equal(new object[] { "7", "Hero", "3", 1, string.Empty, 100, 200, "loginRole" }, ChannelSdk.calls[1].Value);
        Assert.Equal(new object[] { "7", "Hero", "4", 1, string.Empty, 100, 300, "upgradeRole" }, ChannelSdk.calls[2].Value);
    }
}

public class PayTests : PlatformTestBase
{
    private void Pay()
    {
        mgr.Pay(5, 6.5, "60 gems", 1001, "Hero", 3, "p60", 0, 0, string.Empty);
    }

    [Fact]
    public void Pay_OrdersAndReportsAPaidRecharge()
    {
        mgr.Login();
        // paid makes the SDK report the payment as made, so the recharge result must reach
        // RechargeListener as True.
        ChannelSdk.paid = true;
        Pay();

        object[] pay = ChannelSdk.LastCall("HXPay");
        // The last server answer is the order reply. Its order_id must be SDK argument 10, and
        // argument 11 is "0" on this channel.
        Hashtable order = DataUtils.HttpGetInfo(Host.server.answers.Last());
        Assert.Equal(order["order_id"], pay[10]);
        // The first four arguments are the SDK user, the amount 6.5, the description, and the
        // product id 5 as a string.
        Assert.Equal(new object[] { "tester", 6.5, "60 gems", "5" }, pay.Take(4));
        Assert.Equal(mgr.payNotifyUrl, pay[5]);
        Assert.Equal("0", pay[11]);
        Assert.Contains("RechargeListener.PlatRechargeResult(True)", MessageLog.messages);
    }

    [Fact]
    public void Pay_FailsWithAnAlertOrStaysSilentWhenUnpaid()
    {
        // Unpaid, the order is still placed and HXPay called, but no RechargeListener message at
        // all may follow.
        Pay();
        Assert.NotNull(ChannelSdk.LastCall("HXPay"));
        Assert.DoesNotContain(MessageLog.messages, m => m.StartsWith("RechargeListener."));

        ChannelSdk.calls.Clear();
        // A pay URL that answers like the login endpoint, and one on a closed port, must both stop
        // before HXPay and raise rechargeConnectFail once each.
        Setting.PAY_URL = Host.server.url + "login";
        Pay();
        Setting.PAY_URL = ClosedPortUrl() + "pay";
        Pay();
        Assert.Null(ChannelSdk.LastCall("HXPay"));
        Assert.Equal(2, MessageLog.messages.Count(m => m == "UIManager.AlertKnow(rechargeConnectFail)"));
    }

    [Fact]
    public void Pay_FollowsTheChannelRules()
    {
        ChannelSdk.paid = true;
        // Channel 26 must pass the access_token from the login's gameSign as argument 12.
        mgr.platformID = 26;
        mgr.Login();
        Pay();
        Assert.Equal(DataUtils.HttpGetInfo(mgr.gameSign)["access_token"], ChannelSdk.LastCall("HXPay")[12]);

        // On channel 56, after AppsCheck, the product id becomes a package-qualified name and
        // argument 11 becomes "1".
        mgr.platformID = 56;
        mgr.AppsCheck(null);
        Pay();
        Assert.Equal("com.torralia.cn.ylws.p60", ChannelSdk.LastCall("HXPay")[3]);
        Assert.Equal("1", ChannelSdk.LastCall("HXPay")[11]);

        ChannelSdk.calls.Clear();
        // Channel 28 skips the SDK. After a native login with state ok, Pay must send one
        // QQPayWithBalance message. Its JSON carries the order id, the amount, the token as
        // openkey, the uid as openid and the ext state.
        mgr.platformID = 28;
        Native("VerifyLoginFromSDK", "uid=tester&token=t2&ext=" + Uri.EscapeDataString("{\"state\":\"ok\"}"));
        Pay();
        Assert.Null(ChannelSdk.LastCall("HXPay"));
        string qq = MessageLog.messages.Single(m => m.StartsWith("RechargeListener.QQPayWithBalance("));
        // The JSON is the text between the first '(' and the closing ')' of the logged message.
        Hashtable sent = (Hashtable)MiniJSON.jsonDecode(qq.Substring(qq.IndexOf('(') + 1).TrimEnd(')'));
        Assert.Equal(DataUtils.HttpGetInfo(Host.server.answers.Last())["order_id"], sent["orderid"]);
        Assert.Equal(6.5, sent["amount"]);
        Assert.Equal("t2", sent["openkey"]);
        Assert.Equal("tester", sent["openid"]);
        Assert.Equal("ok", sent["state"]);
    }
}

public class ShareAndDownloadTests : PlatformTestBase
{
    /// <summary>
    /// Both FBShare tests expect the screenshot at this fixed path.
    /// </summary>
    private readonly string shareFile = Path.Combine(Application.persistentDataPath, "fb_share.png");

    [Fact]
    public void FBShare_WritesTheScreenAndSharesIt()
    {
        // FBShare must write the screen to a PNG, pass its path to FBShareImage, and leave no
        // ScreenshotHelper on the UI camera.
        mgr.FBShare(null);

        byte[] png = File.ReadAllBytes(shareFile);
        // In a PNG, the IHDR width and height are big-endian 32-bit integers at offsets 16 and 20
        // (an 8-byte signature, then a 4-byte length and a 4-byte type). Matching them against
        // Screen shows the image covers the whole screen.
        Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        Assert.Equal(shareFile, ChannelSdk.LastCall("FBShareImage")[0]);
        Assert.Null(UICamera.mainCamera.gameObject.GetComponent<ScreenshotHelper>());
    }

    [Fact]
    public void FBShare_WithoutAUICameraSharesNothing()
    {
        // The first share ensures UICamera.mainCamera is set. Removing its UICamera component then
        // leaves FBShare with no camera, and the finally block puts it back so later tests still
        // have one.
        mgr.FBShare(null);
        GameObject camera = UICamera.mainCamera.gameObject;
        UnityEngine.Object.Destroy(camera.GetComponent<UICamera>());
        try
        {
            ChannelSdk.calls.Clear();
            mgr.FBShare(null);
            Assert.False(File.Exists(shareFile));
            Assert.Null(ChannelSdk.LastCall("FBShareImage"));
        }
        finally
        {
            camera.AddComponent<UICamera>();
        }
    }

    [Fact]
    public void FBShareLink_ReachesGameModel()
    {
        mgr.FBShareLink();

        // The link share must produce exactly one message, and that message carries a post id.
        Assert.Matches("^GameModel\\.FBShareComplete\\(post_\\w+\\)$", Assert.Single(MessageLog.messages));
    }

    [Fact]
    public void Download_ReportsProgressThenInstalls()
    {
        string source = Path.Combine(Path.GetTempPath(), "download-test.bin");
        // The 40000 bytes hold i mod 256, so a truncated or reordered copy fails the final
        // comparison.
        File.WriteAllBytes(source, Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray());
        List<string> events = new List<string>();
        // A file URI lets the download run without the server. The expected progress values are
        // whole percents ending at 100, and succeed comes after them.
        mgr.AndroidStartDownLoadGame(delegate { events.Add("succeed"); }, delegate { events.Add("fail"); },
            delegate(int progress) { events.Add(progress.ToString()); }, new Uri(source).AbsoluteUri, "game.apk");

        Assert.Equal(new[] { "40", "81", "100", "succeed" }, events);
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "game.apk")));

        events.Clear();
        // After a finished download, InstallGame must report installed once. GotoGooglePlay only
        // adds an SDK call and fires no install event.
        mgr.InstallGame(delegate { events.Add("installed"); }, delegate { events.Add("install failed"); });
        mgr.GotoGooglePlay();
        Assert.Equal(new[] { "installed" }, events);
        Assert.NotNull(ChannelSdk.LastCall("GotoGooglePlay"));
    }

    [Fact]
    public void Download_OfAMissingFileFailsAndCannotBeInstalled()
    {
        List<string> events = new List<string>();
        mgr.AndroidStartDownLoadGame(delegate { events.Add("succeed"); }, delegate { events.Add("fail"); },
            delegate(int progress) { events.Add(progress.ToString()); },
            new Uri(Path.Combine(Path.GetTempPath(), "no-such-download.bin")).AbsoluteUri, "game.apk");
        // For a missing source file, fail must come with no progress at all, and InstallGame must
        // then report install failed.
        mgr.InstallGame(delegate { events.Add("installed"); }, delegate { events.Add("install failed"); });

        Assert.Equal(new[] { "fail", "install failed" }, events);
    }
}
