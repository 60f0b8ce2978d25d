namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The symbols of the stepping info's texts (SteppingInfoBusiness): the inverse mark, put
    /// before the steppings of lines read in reverse order, is a minus.
    /// </summary>
    internal static class SteppingSymbols
    {
        public const string Inverse = "-";
    }
}
