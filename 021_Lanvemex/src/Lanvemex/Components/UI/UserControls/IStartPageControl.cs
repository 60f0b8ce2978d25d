namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the start page dialog (StartPageControl).
    /// </summary>
    [System.Runtime.InteropServices.Guid("1296B226-BEF2-4FCE-BE46-B17C415162AA")]
    public interface IStartPageControl
    {
    }
}
