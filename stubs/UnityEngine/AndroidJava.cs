// Stand-in for the Unity engine's Java bridge: UnityPlayer.currentActivity is the channel SDK
// stand-in (stubs/ChannelSdk.cs), which takes each Call.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            ChannelSdk.Call(methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
            {
                throw new InvalidOperationException("no Java field " + className + "." + fieldName);
            }
            return new T();
        }
    }
}
