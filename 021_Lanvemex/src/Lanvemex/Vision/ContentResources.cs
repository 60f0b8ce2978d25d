namespace Lanvemex.Vision
{
    /// <summary>
    /// The text the cycle item puts between a colour value that doesn't parse and the colour
    /// type.
    /// </summary>
    internal static class ContentResources
    {
        public const string COLOR_NOT_DEFINED_TO_SERVE_AS_A_LANVEMEX_VALUE = " is not defined to serve as a value of ";
    }
}
