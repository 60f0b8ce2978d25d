namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the plating colour selection tool window (PlatingColorSelectionControl).
    /// </summary>
    [System.Runtime.InteropServices.Guid("E320B345-6FB2-41B8-9CEB-A0B41586DB23")]
    public interface IPlatingColorSelectionControl : IColorControl
    {
    }
}
