namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions that can be used to anchor an adview.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Anchored to the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Anchored to the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Anchored to the top left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Anchored to the top right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Anchored to the bottom left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Anchored to the bottom right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Centered at both the x and y coordinates of the screen.
        /// </summary>
        Center,
    }
}
