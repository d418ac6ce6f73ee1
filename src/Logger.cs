/*
 * Passes log text to Unity's Debug.Log and holds a platform channel string.
 */
using UnityEngine;

namespace Game_Statistic
{
    public static class Logger
    {
        public static string platChannel = string.Empty;

        public static void Log(string msg)
        {
            Debug.Log(msg);
        }
    }
}
