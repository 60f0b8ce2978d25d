using Lanvemex.Components.ViewModelFactory;
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Parameter for calculation of a line.
    /// This is used to prescribe the limits of shape line calculation.
    /// </summary>
    
    [Guid("610F1FB3-FF9D-4034-A608-0BE95708ADBA")]
    public interface IShapeLineParameter : ILanvemexCloneable<IShapeLineParameter>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the curve type of the resulting line.
        /// </summary>
        Data.PatternData.Shape.ShapeCurveType CurveType { get; set; }

        /// <summary>
        /// Gets or sets the line function.
        /// </summary>
        ShapeLineFunction LineFunction { get; set; }

        /// <summary>
        /// Gets or sets the maximum narrowing step if the step calculation is set to "By knitting step".
        /// </summary>
        int MaxNarrowingStep { get; set; }

        /// <summary>
        /// Gets or sets the width already used by an overlapping line in the case after the first step width change in a sequence of steps with same width the remaining width isn´t enough another time.
        /// </summary>
        Data.PatternData.Shape.ShapeOverlapWidthNarrowing OverlapWidthFairIsle { get; set; }

        /// <summary>
        /// Gets or sets the shape input type of the calculation.
        /// </summary>
        Data.PatternData.Shape.ShapeInputType ShapeInputType { get; set; }

        /// <summary>
        /// Gets or sets the steppings.
        /// </summary>
        /// <value>
        /// The steppings.
        /// </value>
        Data.PatternData.Tables.ISteppingPresetRef Stepping { get; set; }

        /// <summary>
        /// Gets or sets the stepping logic.
        /// </summary>
        Data.PatternData.Shape.SteppingLogic SteppingLogic { get; set; }

        /// <summary>
        /// Gets or sets the stitch density view model.
        /// </summary>
        /// <value>
        /// The stitch density view model.
        /// </value>
        ITableItemStitchDensityViewModel StitchDensityViewModel { get; set; }

        /// <summary>
        /// Gets or sets the stitch density key.
        /// </summary>
        /// <value>
        /// The stitch density key.
        /// </value>
        Data.Key16 StitchDensityKey { get; set; }

        /// <summary>
        /// The line the parameter is read for, its curve values and its place (the shape line
        /// business's parameter), each kept as set; the general cell's target position is read
        /// and set in method form.
        /// </summary>
        Data.Key16 ParameterLine { get; set; }

        LineObjectCurveParameter LineObjectCurveParameter { get; set; }

        void ConnectedKey(Data.Key16 key);

        void IsLast(byte isLast);

        int GeneralCellTargetPos();

        void GeneralCellTargetPos(int position);

        /// <summary>
        /// Gets or sets the stitch density "to".
        /// </summary>
        /// <value>
        /// The stitch density "to".
        /// </value>
        double StitchDensityTo { get; set; }

        /// <summary>
        /// Gets or sets the stitch density x.
        /// </summary>
        /// <value>
        /// The stitch density x.
        /// </value>
        double StitchDensityX { get; set; }

        /// <summary>
        /// Gets or sets the stitch density y.
        /// </summary>
        /// <value>
        /// The stitch density y.
        /// </value>
        double StitchDensityY { get; set; }

        #endregion
    }
}
