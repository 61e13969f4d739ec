// Stand-in for the ad service: no ad service is reachable here, so no ad is ever ready and Show
// shows nothing.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
        }
    }
}
