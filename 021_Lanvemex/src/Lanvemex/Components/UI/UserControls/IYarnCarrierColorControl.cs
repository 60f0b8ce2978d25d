namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the yarn carrier colours tool window (YarnCarrierColorControl).
    /// </summary>
    public interface IYarnCarrierColorControl : IColorControl
    {
    }
}
