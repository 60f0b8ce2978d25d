using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// These settings dock this element's line to a line of a base shape.
/// </summary>
public interface IShapeElementAnchorRef : IDataContractRef
{
    /// <summary>
    /// CopyTo requires a non-null target.
    /// </summary>
    void CopyTo([NotNull] IShapeElementAnchorRef target);
    #region Props for base anchor point

    /// <summary>
    /// Gets or sets the line key base.
    /// Contains only a Key if a Shape is anchored to an other shape.
    /// Works together with docking, e.g. .1, .2, .3 ...
    /// </summary>
    UnionKeyOrId LineKeyBase { get; set; }

    #endregion

    #region Props for current element anchor point

    /// <summary>
    /// Gets or sets the line key element.
    /// Contains only a Key if a Shape is anchored to an other shape.
    /// Works together with docking, e.g. .1, .2, .3 ...
    /// </summary>
    UnionKeyOrId LineKeyElement { get; set; }

    /// <summary>
    /// Gets or sets the type of the docking for BASE.
    /// </summary>
    /// <value>
    /// The type of the dock.
    /// </value>
    ShapeDocking DockingTypeBase { get; set; }

    /// <summary>
    /// Gets or sets the type of the docking for shape line.
    /// Could be inner or outer line of the docked shape.
    /// </summary>
    /// <value>
    /// The type of the dock.
    /// </value>
    ShapeDocking DockingTypeElement { get; set; }

    /// <summary>
    /// Gets or sets the anchor shape element position in length.
    /// </summary>
    Position<double> PositionElement { get; set; }

    /// <summary>
    /// Gets or sets the anchor shape element position in stitch length.
    /// </summary>
    Position<int> PositionElementAbsolutStitches { get; set; }
    #endregion
    event EventHandler<EventArgs<ShapeElementAnchorRefProperties>> Changed;
}
