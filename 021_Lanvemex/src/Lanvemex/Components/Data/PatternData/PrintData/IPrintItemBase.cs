using System;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// This is the read-only view that every print item shares. Position is in millimetres and Rotation
/// is in degrees. To edit an item, take its writable Rw instance and store it back with
/// IPrintItems.Set, which matches items by Id.
/// </summary>
public interface IPrintItemBase : IDataContract
{
    /// <summary>
    /// GUID of print item.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is customized.
    /// </summary>
    bool IsCustomized { get; }

    /// <summary>
    /// Gets a value indicating whether print item shall be hidden.
    /// </summary>
    /// <value>
    /// <c>true</c> if print item shall be hidden; otherwise, <c>false</c>.
    /// </value>
    bool IsHidden { get; }

    /// <summary>
    /// Gets a value indicating whether the item is fixed on its page, so that the print settings
    /// don't carry it over to another paper (kept as set).
    /// </summary>
    bool IsFixed { get; }

    /// <summary>
    /// Gets the position in [mm].
    /// </summary>
    Position<double> Position { get; }

    /// <summary>
    /// Gets the scale factor.
    /// </summary>
    double Scaling { get; }

    /// <summary>
    /// Gets the rotation angle in [deg].
    /// </summary>
    double Rotation { get; }

    /// <summary>
    /// Gets a value indicating whether the item holds nothing to print (a text item without text, an
    /// image item without image): the default print layout removes such items before it saves.
    /// </summary>
    bool IsEmpty { get; }

    /// <summary>
    /// Gets the id of the print layout designer window the item is placed in (read by the print
    /// layout controller when it copies a window's items to the default layout).
    /// </summary>
    Guid WindowId { get; }

    /// <summary>
    /// Scales the specified x scale.
    /// </summary>
    /// <param name="xScale">The x scale.</param>
    /// <param name="yScale">The y scale.</param>
    void Scale(double xScale, double yScale);

    /// <summary>
    /// Gets the width of the item on its page, as the page editor last placed it (kept as set, not
    /// saved).
    /// </summary>
    double Width { get; }

    /// <summary>
    /// Gets the height of the item on its page, as the page editor last placed it (kept as set, not
    /// saved).
    /// </summary>
    double Height { get; }
}
