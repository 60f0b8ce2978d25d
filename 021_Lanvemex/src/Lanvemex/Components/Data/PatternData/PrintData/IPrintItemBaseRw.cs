using System;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Common properties of print items.
/// </summary>
public interface IPrintItemBaseRw : IDataContract
{
    /// <summary>
    /// GUID of print item.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is customized.
    /// </summary>
    bool IsCustomized { get; set; }

    /// <summary>
    /// Sets a value indicating whether print item shall be hidden.
    /// </summary>
    /// <value>
    ///   <c>true</c> if print item shall be hidden; otherwise, <c>false</c>.
    /// </value>
    bool IsHidden { get; set; }

    /// <summary>
    /// Whether the item shows its text; a shape size's layout clears it on the items that the
    /// default layout no longer holds (A's PrintItemsPresenter.Update).
    /// </summary>
    bool HasText { get; set; }

    /// <summary>
    /// Gets or sets the position in [mm].
    /// </summary>
    Position<double> Position { get; set; }

    /// <summary>
    /// Gets or sets the scale factor.
    /// </summary>
    double Scaling { get; set; }

    /// <summary>
    /// Gets or sets the rotation angle in [deg].
    /// </summary>
    double Rotation { get; set; }

    /// <summary>
    /// Scales the specified x scale.
    /// </summary>
    /// <param name="xScale">The x scale.</param>
    /// <param name="yScale">The y scale.</param>
    void Scale(double xScale, double yScale);

    /// <summary>
    /// Gets or sets the width of the item on its page (kept as set, not saved).
    /// </summary>
    double Width { get; set; }

    /// <summary>
    /// Gets or sets the height of the item on its page (kept as set, not saved).
    /// </summary>
    double Height { get; set; }
}
