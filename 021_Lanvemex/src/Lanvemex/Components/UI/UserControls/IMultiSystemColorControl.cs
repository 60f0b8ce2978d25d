namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the multi-system colours tool window (MultiSystemColorControl).
    /// </summary>
    public interface IMultiSystemColorControl : IColorControl
    {
    }
}
