namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// An item that an <see cref="ElementPanel"/> shows and selects.
    /// </summary>
    public interface IElementItem
    {
    }
}
