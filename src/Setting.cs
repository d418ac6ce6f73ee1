/// <summary>
/// Addresses of the game's own server. Fields rather than constants, so a build or the host can
/// point them at another server.
/// </summary>
public static class Setting
{
    public static string LOGIN_URL = "http://api-intl.studio.example/HXENWOF/login";
    public static string PAY_URL = "http://api-intl.studio.example/HXENWOF/pay";
    public static string Device_URL = "http://api-intl.studio.example/HXENWOF/device";
}
