namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// IShapeDataPresenter interface.
/// </summary>
public interface IShapeDataPresenter : IModifyEnqueue
{
    /// <summary>
    /// This gives the root shape data of the presenter.
    /// </summary>
    IShapeData Shapes { get; }
}
