/*
 * Declares the ad playback states and the tag names of an ad description; each member's integer
 * value comes from its position in the declaration.
 */
namespace Adman
{
    /// <summary>
    /// Values count up from zero, so inserting a member shifts every later value.
    /// </summary>
    public enum AdmanState
    {
        Initial,
        FetchingInfo,
        FirstQuartile,
        Midpoint,
        SecondQuartile,
        ThirdQuartile,
        ReadyForPlayback,
        MissingAd,
        PlaybackAction,
        Playing,
        Rewind,
        Paused,
        Impression,
        PlaybackStarted,
        PlaybackResumed,
        PlaybackStopped,
        PlaybackCompleted,
        Error
    }

    public enum TagName
    {
        CompanionAds,
        Duration,
        Impression,
        Creative,
        TrackingEvents,
        StaticResource,
        MediaFiles,
        Extensions
    }
}
