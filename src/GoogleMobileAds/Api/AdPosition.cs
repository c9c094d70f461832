namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the layout position for the banner.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The top of the screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// The bottom of the screen, horizontally centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// The upper-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The upper-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The lower-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The lower-right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The center of the screen, horizontally and vertically.
        /// </summary>
        Center
    }
}
