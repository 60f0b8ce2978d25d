using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Interface of shape size layout for printing.
/// </summary>
public interface IShapeSizeLayout : IDataContract, IPrintItemsPresenter
{
    /// <summary>
    /// Reference to shape size to get layout information.
    /// </summary>
    [NotNull]
    IShapeSize ShapeSize { get; }

    /// <summary>
    /// ID of paper.
    /// </summary>
    [NotNull]
    string PaperId { get; }

    /// <summary>
    /// Creates IPrintItem separate objects for each shape size 
    /// on default layout and copies the layout structures according to the settings in default layout.
    /// </summary>
    /// <param name="defaultLayout">The default layout.</param>
    void Create(IDefaultLayout defaultLayout);

    /// <summary>
    /// Checks selected single shapes of all size, adds/removes shape size layout items according to selection, and updates values.
    /// </summary>
    /// <param name="defaultLayout">The default print layout containing references on selected shapes.</param>
    void Update(IDefaultLayout defaultLayout);

    /// <summary>
    /// Copies size layout to target layout
    /// </summary>
    /// <param name="targetLayout">The target layout.</param>
    void CopyTo(IShapeSizeLayout targetLayout);
}
