// Stand-in for Unity's static services (PlayerPrefs, Debug, Time, Input, Screen, Application):
// only what the scripts call. Prefs live in memory; the device and the renderer are not rebuilt,
// so the host sets Input.acceleration and a screenshot only prints its file name.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>
        /// The device's tilt, set by the host.
        /// </summary>
        public static Vector3 acceleration;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum ScreenOrientation
    {
        AutoRotation = 5,
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static bool autorotateToLandscapeRight;
        public static bool autorotateToLandscapeLeft;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }

        public static void CaptureScreenshot(string filename)
        {
            Debug.Log("Screenshot: " + filename);
        }
    }
}
