// Stands in for Unity Ads (UnityEngine.Advertisements). The ad service always fills: once
// initialised every placement is ready, and Show reports start and a Finished result.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        private static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();

        public static bool isInitialized { get; private set; }
        public static string gameId { get; private set; }
        /// <summary>The placements shown so far, in order.</summary>
        public static readonly List<string> shown = new List<string>();

        public static void Initialize(string gameId, bool testMode = false)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
        }

        public static void AddListener(IUnityAdsListener listener) { if (!listeners.Contains(listener)) listeners.Add(listener); }
        public static bool IsReady(string placementId) => isInitialized;

        /// <summary>Listeners whose behaviour has been destroyed hear nothing more.</summary>
        public static void Show(string placementId)
        {
            listeners.RemoveAll(l => l is Object && (Object)l == null);
            if (!isInitialized)
            {
                foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsDidError("Unity Ads is not initialized");
                return;
            }
            shown.Add(placementId);
            foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsDidStart(placementId);
            foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
        }
    }
}
