namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// The place of a yarn carrier slot on the rail: slot A is First, slot D is Fourth.
    /// </summary>
    public enum YarnCarrierOrder
    {
        First,
        Second,
        Third,
        Fourth
    }
}
