using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Serialisable grading properties.
  /// </summary>
  [Guid("377CBFE1-0AD5-4178-B3A7-D92266875564")]
  public interface IGradingPropertiesData : IDataContractRef, IModifyEnqueue {
    /// <summary>
    ///   Gets or sets the user input unit.
    /// </summary>
    ShapeInputUnit UserInputUnit {get; set;}

    /// <summary>
    ///   Gets or sets the stitch density to.
    /// </summary>
    double StitchDensityTo {get; set;}

    /// <summary>
    ///   Indicates whether hand knitting method should be used.
    /// </summary>
    bool IsHandKnittingMethod {get; set;}

    /// <summary>
    ///   Gets or sets the stepping logic.
    /// </summary>
    SteppingLogic SteppingLogic {get; set;}

    /// <summary>
    ///   Gets or sets the deviation measuring unit monitoring.
    /// </summary>
    DeviationMeasuringUnitMonitoring DeviationMeasuringUnitMonitoring {get; set;}

    /// <summary>
    ///   Gets ot setts the maximum deviation in length.
    /// </summary>
    double MaximumDeviationLength {get; set;}

    /// <summary>
    ///   Gets ot setts the maximum deviation in width.
    /// </summary>
    double MaximumDeviationWidth {get; set;}

    /// <summary>
    ///   Gets the default shape line value.
    /// </summary>
    [NotNull]
    IDefaultShapeLineValues DefaultShapeLineValues {get;}
    event EventHandler<EventArgs<GradingPropertiesDataProperties>> Changed;

    /// <summary>
    /// The stepping width of the shape.
    /// </summary>
    double SteppingWidth { get; set; }

    /// <summary>
    /// Whether the stitches of the shape are counted.
    /// </summary>
    bool CountStitches { get; set; }
  }
}
