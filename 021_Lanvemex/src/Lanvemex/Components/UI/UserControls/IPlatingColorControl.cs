namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the plating colours tool window (PlatingColorControl).
    /// </summary>
    public interface IPlatingColorControl : IColorControl
    {
    }
}
