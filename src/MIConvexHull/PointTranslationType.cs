namespace MIConvexHull
{
    /// <summary>
    /// Point translation settings for finding the convex hull.
    /// </summary>
    public enum PointTranslationType
    {
        /// <summary>
        /// No translation.
        /// </summary>
        None,

        /// <summary>
        /// Translate all points to the positive internal, copying and mutating the inputs.
        /// </summary>
        TranslateInternal
    }
}
