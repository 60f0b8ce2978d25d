namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the start page dialog (StartPageControl).
    /// </summary>
    public interface IStartPageControl
    {
    }
}
