// Stand-in for the Unity Ads service: no video is played. By default an ad is ready and finishes;
// ADS=none in the environment makes none ready, ADS=skipped or ADS=failed gives that result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string Mode { get { return Environment.GetEnvironmentVariable("ADS"); } }

        public static bool IsReady() { return Mode != "none"; }
        public static bool IsReady(string placementId) { return IsReady(); }

        public static void Show(string placementId, ShowOptions options) {
            var result = !IsReady() || Mode == "failed" ? ShowResult.Failed : Mode == "skipped" ? ShowResult.Skipped : ShowResult.Finished;
            Console.WriteLine("Ad: video " + placementId + " shown: " + result);
            options.resultCallback(result);
        }
    }
}
