namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The input groups of the footwear template's areas, which its other piece names and no piece
    /// holds (1 and 2 in their order).
    /// </summary>
    public sealed partial class TelrozoTemplateSetter35
    {
        private const int FOOT_AREA_INPUT_GROUP = 1;
        private const int BACK_AREA_INPUT_GROUP = 2;
    }
}
