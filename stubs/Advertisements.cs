// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service is reached. It keeps its state
// (initialised, with which id) and ends each ad shown as the host has set, Finished unless told otherwise.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static string gameId;
        public static int initializations, shown;
        public static bool ready = true;
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string appId, bool testMode)
        {
            gameId = appId;
            initializations++;
        }

        public static bool IsReady() { return gameId != null && ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            options.resultCallback?.Invoke(nextResult);
        }

        internal static void Reset()
        {
            gameId = null;
            initializations = shown = 0;
            ready = true;
            nextResult = ShowResult.Finished;
        }
    }
}
