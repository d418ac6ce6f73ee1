using UnityEngine;

namespace Game_Platform
{
    /// <summary>
    /// Receiver of the native answers: the SDK sends each one as a string to the object named
    /// "PlatformListener", and every method here hands it on to PlatformMgr.instance.
    /// </summary>
    public class PlatformListener : MonoBehaviour
    {
        public void InitSDKComplete(string msg)
        {
            PlatformMgr.instance.InitSDKComplete(msg);
        }

        public void CheckComplete(string msg)
        {
            PlatformMgr.instance.CheckComplete(msg);
        }

        public void VerifyLoginFromSDK(string msg)
        {
            PlatformMgr.instance.VerifyLoginFromSDK(msg);
        }

        public void SDKPayComplete(string msg)
        {
            PlatformMgr.instance.SDKPayComplete(msg);
        }

        public void Relogin(string msg)
        {
            PlatformMgr.instance.Relogin();
        }

        public void ShowErrorMsg(string msg)
        {
            PlatformMgr.instance.ShowErrorMsg(msg);
        }

        public void FBShareFail(string msg)
        {
            PlatformMgr.instance.FBShareFail();
        }

        public void FBShareLinkSuccess(string msg)
        {
            PlatformMgr.instance.FBShareLinkSuccess(msg);
        }

        public void DownLoadGameProgress(string msg)
        {
            PlatformMgr.instance.DownLoadGameProgress(int.Parse(msg));
        }

        public void DownLoadGameEnd(string msg)
        {
            PlatformMgr.instance.DownLoadGameEnd(bool.Parse(msg));
        }
    }
}
