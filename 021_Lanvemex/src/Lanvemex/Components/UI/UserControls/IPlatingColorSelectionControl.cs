namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the plating colour selection tool window (PlatingColorSelectionControl).
    /// </summary>
    public interface IPlatingColorSelectionControl : IColorControl
    {
    }
}
