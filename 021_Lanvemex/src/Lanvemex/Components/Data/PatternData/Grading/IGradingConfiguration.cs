using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Interface representing serialisable grading configurations. Is saved together with graded data.
  /// </summary>
  public interface IGradingConfiguration:IDataContractRef, ITableDataPresenter {
    /// <summary>
    ///   Gets or sets fabric type.
    /// </summary>
    FabricType FabricType {get; set;}

    /// <summary>
    ///   Gets or sets shape id.
    /// </summary>
    Guid ShapeId {get; set;}

    /// <summary>
    ///   Gets control values for shape type controls. Can be empty as reading is dependend on connection.
    /// </summary>
    [NotNull]
    IEnumerable<KeyValuePair<Guid, Guid>> ShapeTypeControlValues { get; }

    /// <summary>
    ///   Gets control value for passed shape control.
    /// </summary>
    /// <param name="shapeTypeControlId">Id of the control to get the value for.</param>
    /// <returns>Control value id if found; null otherwise.</returns>
    /// <exception cref="ArgumentNullException">if <paramref name="shapeTypeControlId" /> equals Guid.Empty.</exception>
    Guid? GetShapeTypeControlValue(Guid shapeTypeControlId);

    /// <summary>
    ///   Sets control value for passed shape control.
    /// </summary>
    /// <param name="shapeTypeControlId">Id of the control to get the value for.</param>
    /// <param name="controlValueId">Id of the value to set.</param>
    /// <exception cref="ArgumentNullException">if <paramref name="shapeTypeControlId" /> or <paramref name="controlValueId" /> equals Guid.Empty.</exception>
    void SetShapeTypeControlValue(Guid shapeTypeControlId, Guid controlValueId);

    /// <summary>
    ///   Removes control value of given shape control.
    /// </summary>
    /// <param name="shapeTypeControlId">Shape control to remove value of.</param>
    /// <exception cref="ArgumentNullException">if <paramref name="shapeTypeControlId" /> equals Guid.Empty.</exception>
    void RemoveShapeTypeControlValue(Guid shapeTypeControlId);

    /// <summary>
    ///   Id of the knitting element representing the filler element.
    ///   Must be given all the time. Fallback (if never set) is sna1-7.one.
    /// </summary>
    UnionKeyOrId FillElement {get; set;}

    /// <summary>
    ///   Gets the starts values for the body.
    /// </summary>
    [NotNull]
    IStartDataRef StartDataBodyRef { get; }

    /// <summary>
    ///   Gets the starts values for the sleeve.
    /// </summary>
    [NotNull]
    IStartDataRef StartDataSleeveRef { get; }

    /// <summary>
    ///   Gets the starts values for collar and other parts.
    /// </summary>
    [NotNull]
    IStartDataRef StartDataCollarAndBlendRef { get; }
    event EventHandler<EventArgs<GradingConfigurationProperties>> Changed;
  }
}
