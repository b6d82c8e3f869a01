namespace SignLexicon.Enums
{
    /// <summary>
    /// Represents the possible videos orientations:
    /// Left means that the LIS is horizontal and on top while the
    /// ASL is vertical and on bottom, Up means that the LIS is vertical
    /// and on left while the ASL is horizontal and on right.
    /// </summary>
    public enum VideosOrientation
    {
        /// <summary>
        /// None means no orientation and is rejected by the change command, so it is never applied
        /// to the layout: it is the default value, and with it no video bounds are applied.
        /// </summary>
        None,

        /// <summary>
        /// Represents the horizontal LIS and vertical ASL orientation.
        /// </summary>
        Left,

        /// <summary>
        /// Represents the vertical LIS and horizontal ASL orientation.
        /// </summary>
        Up,

        /// <summary>
        /// Represents the LIS and the ASL side by side, of the same size.
        /// </summary>
        Center,

        /// <summary>
        /// Represents the small LIS on the left and the large ASL on the right.
        /// </summary>
        Right
    }
}
