namespace Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel
{
    /// <summary>
    /// Which mouse input a <see cref="FabricPieceOutlineInteractionCanvas"/> answers with its
    /// event.
    /// </summary>
    internal enum EventType
    {
        /// <summary>The canvas takes no mouse input and raises no event.</summary>
        Off
    }
}
