using System;
using System.Buffers.Binary;
using System.Globalization;
using System.IO;
using Game_Platform;
using UnityEngine;

/// <summary>
/// Plays the host's part, as a game calls the platform bridge. Arguments, all optional:
/// user, role name, item id, price.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string user = args.Length > 0 ? args[0] : "player1";
        string roleName = args.Length > 1 ? args[1] : "Hero";
        // int.Parse throws on text that is not a whole number; for example "7" gives item 7.
        int itemID = args.Length > 2 ? int.Parse(args[2]) : 1;
        // The invariant culture makes "4.99" parse as 4.99 whatever the machine's locale, since
        // some locales read the dot as a group separator.
        double price = args.Length > 3 ? double.Parse(args[3], CultureInfo.InvariantCulture) : 0.99;
        int roleID = 1001;
        int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        Host.Start();
        ChannelSdk.user = user;
        PlatformMgr mgr = PlatformMgr.instance;

        // Each callback starts the next step: AppsCheck is asked for only inside the init
        // callback, and Login only inside the apps check callback.
        mgr.InitSDK(delegate
        {
            Console.WriteLine("init callback: platformName=" + mgr.platformName + " platformChannel=" + mgr.platformChannel
                + " payNotifyUrl=" + mgr.payNotifyUrl + " imei=" + mgr.imei + " IsGooglePlay=" + mgr.IsGooglePlay());
            Console.WriteLine("channel: wxAppID=" + PlatformMgr.GetWXAppID(mgr.platformID) + " appID=" + mgr.GetPlatformAppID()
                + " deviceID=" + mgr.GetDeviceID() + " mac=" + mgr.GetMacAddress());
            mgr.AppsCheck(delegate
            {
                Console.WriteLine("apps check callback");
                mgr.Login(delegate { Console.WriteLine("login callback"); });
            });
        }, Application.persistentDataPath);
        WriteLogin(mgr);

        mgr.GameRegist(roleID, roleName, now);
        mgr.GameLogin(roleID, roleName, 1, now, now);
        mgr.GameUpgradeLevel(roleID, roleName, 2, now, now);

        mgr.Pay(itemID, price, "item " + itemID, roleID, roleName, 2, "p" + itemID, 0, 0, string.Empty);
        // This is null when no HXPay call was recorded; otherwise entries 10, 3 and 1 of its
        // argument array are printed under the labels shown.
        object[] pay = ChannelSdk.LastCall("HXPay");
        Console.WriteLine(pay == null ? "HXPay was not called" : "HXPay: order id=" + pay[10] + " product id=" + pay[3] + " price=" + pay[1]);

        mgr.FBShare(null);
        string png = Path.Combine(Application.persistentDataPath, "fb_share.png");
        byte[] image = File.ReadAllBytes(png);
        // A PNG stores width and height as big-endian 32-bit integers at bytes 16 and 20, in the
        // IHDR chunk after the 8-byte signature.
        Console.WriteLine("share image: " + png + " " + BinaryPrimitives.ReadInt32BigEndian(image.AsSpan(16))
            + "x" + BinaryPrimitives.ReadInt32BigEndian(image.AsSpan(20)));
        mgr.FBShareLink();

        string update = Path.Combine(Path.GetTempPath(), "game-update.apk");
        File.WriteAllBytes(update, new byte[100000]);
        mgr.AndroidStartDownLoadGame(delegate { Console.WriteLine("download succeeded"); },
            delegate { Console.WriteLine("download failed"); },
            delegate(int progress) { Console.WriteLine("download progress " + progress + "%"); },
            new Uri(update).AbsoluteUri, "game.apk");
        mgr.InstallGame(delegate { Console.WriteLine("install succeeded"); }, delegate { Console.WriteLine("install failed"); });
        mgr.GotoGooglePlay();

        mgr.Logout();
        WriteLogin(mgr);
    }

    private static void WriteLogin(PlatformMgr mgr)
    {
        Console.WriteLine("login: isLogin=" + mgr.isLogin + " loginUid=" + mgr.loginUid + " platformUid=" + mgr.platformUid);
    }
}
