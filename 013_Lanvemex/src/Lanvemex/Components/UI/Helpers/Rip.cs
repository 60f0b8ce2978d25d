namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// The raster image processor that the print labels ask about (LabelControl: "Logo and Graphic
    /// labels lose scale handles when Helpers.Rip.IsC2v1() is true"). No processor of that kind
    /// is present, so the answer is no.
    /// </summary>
    internal static class Rip
    {
        public static bool IsC2v1()
        {
            return false;
        }
    }
}
