/*
 * Declares the bridge's callback delegates and its coin type enum.
 */
namespace Game_Platform
{
    public delegate void PlatInitDelegate();

    public delegate void DownLoadGameProgressDelegate(int progress);

    public enum PLAT_COIN_TYPE
    {
        MONEY,
        YUANBAO,
    }
}
