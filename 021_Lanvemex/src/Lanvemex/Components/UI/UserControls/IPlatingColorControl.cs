namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the plating colours tool window (PlatingColorControl).
    /// </summary>
    [System.Runtime.InteropServices.Guid("68865037-0383-445E-97A0-500879A5CD40")]
    public interface IPlatingColorControl : IColorControl
    {
    }
}
