namespace GoogleMobileAds.Api
{
    // Positions at which an ad can be placed on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// The values are explicit. Renumbering changes what any stored or passed integer means.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
