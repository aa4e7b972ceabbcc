/*
 * Small helpers. PrefabLoader loads from Resources synchronously, calling its callback within the
 * same call, or logging an error and skipping the callback when the path does not load. TimeUtil
 * gives UTC Unix seconds for the health timer. EncryptByMD5 returns the MD5 of the UTF-8 bytes as
 * 32 lower-case hex characters.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Engine
{
    public delegate void LoadOverCall(UnityEngine.Object obj, object data);

    public static class PrefabLoader
    {
        public static void LoadPrefab(string path, LoadOverCall call, object data = null)
        {
            UnityEngine.Object obj = Resources.Load(path);
            if (obj == null)
            {
                Debug.LogError("Prefab not found: " + path);
                return;
            }
            call(obj, data);
        }
    }
}

public static class ResourcesLoad
{
    public static UnityEngine.Object Load(string path)
    {
        return Resources.Load(path);
    }
}

public static class MyDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}

public static class TimeUtil
{
    public static long GetTimeStamp()
    {
        return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}

public static class SystemManager
{
    public static string EncryptByMD5(string text)
    {
        return System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}

public static class TextUtil
{
    public static string DataToData(string text)
    {
        return text;
    }
}
