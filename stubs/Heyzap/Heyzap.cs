// Stand-in for the Heyzap ad SDK: no network and no ads are shown; it keeps the SDK's rules.
// An ad is available only after a fetch on a started SDK; showing one tells the display
// listener "show", then "hide", and uses it up.
namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started;

        // Starts when given a publisher id; tells whether it started.
        public static bool Start(string publisherId)
        {
            started = !string.IsNullOrEmpty(publisherId);
            return started;
        }
    }

    class AdSlot
    {
        internal HZIncentivizedAd.AdDisplayListener listener;
        internal bool available;

        internal void Fetch() => available = HeyzapAds.started;

        internal void Show(string tag)
        {
            if (!available) return;
            available = false;
            listener?.Invoke("show", tag);
            listener?.Invoke("hide", tag);
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static readonly AdSlot slot = new AdSlot();
        public static void SetDisplayListener(AdDisplayListener listener) => slot.listener = listener;
        public static void Fetch() => slot.Fetch();
        public static bool IsAvailable() => slot.available;
        public static void Show() => slot.Show("default");
    }

    public static class HZInterstitialAd
    {
        static readonly AdSlot slot = new AdSlot();
        public static void SetDisplayListener(HZIncentivizedAd.AdDisplayListener listener) => slot.listener = listener;
        public static void Fetch() => slot.Fetch();
        public static void Show(string tag) => slot.Show(tag);
    }
}
