/*
 * Declares empty marker structs for ad data and identifiers, and the delegate signatures used for
 * ad results, progress, banners and state changes.
 */
using UnityEngine;


namespace Adman
{
    public struct AdmanData { }

    public struct AdmanId { }

    public struct UserId { }

    public delegate void BannerStringDelegate(string val);

    public delegate void BannerEmptyDelegate();

    public delegate void OnErrorDelegate(string msg);

    public delegate void OnSuccessDelegate(AdmanData data);

    public delegate void ChangeProgressDelegate(float position, float length);

    public delegate void StateChangedDelegate(AdmanState state);
}
