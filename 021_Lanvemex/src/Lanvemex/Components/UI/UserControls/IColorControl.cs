namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Common base of the colour controls (ColorBaseControl, IPatternColorControl, IAllColorTypesColorSelectionController).
    /// </summary>
    public interface IColorControl
    {
    }
}
