using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the shape attribute symbols tool window (ShapeAttributeSymbolsControl).
    /// </summary>
    public interface IShapeAttributeSymbolsControl : ICleanup
    {
    }
}
