using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The shape to pattern interface class.
    /// </summary>
    [Guid("9DD42146-B6AF-4250-A3DA-B88FC65B894D")]    
    public interface IShapeToPattern
    {
        /// <summary>
        /// Gets or sets the ShapeData.
        /// </summary>
        IShapeData ShapeData { get; set; }

        /// <summary>
        /// Gets the comb and clamp data.
        /// </summary>
        ICombAndClampData GetCombAndClampData();

        /// <summary>
        /// Gets or sets a value indicating whether sizes or gradings has a comb.
        /// </summary>
        bool HasComb { get; set; }

        /// <summary>
        /// Sets the comb and clamp data.
        /// </summary>
        /// <param name="combAndClampDataRw">The comb and clamp data.</param>
        void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw);

        /// <summary>
        /// Converts all grading shapes into grading patterns.
        /// </summary>
        /// <param name="machineData">Data for the machine.</param>
        /// <returns>Grading Pattern</returns>
        IPatternData CreatePatternFromGradingShapes(ITableItemRefFabricPiece[] selectedFabricPieces, IShapeSize[] selectedShapeSizes, IMachineData machineData);

        /// <summary>
        /// Converts a shape into a pattern.
        /// </summary>
        /// <param name="singleShape">The ISingleShape.</param>
        /// <param name="machineData">Data for the machine.</param>
        /// <returns>Pattern</returns>
        IPatternData CreatePatternFromSingleShape(ISingleShape singleShape, IMachineData machineData);

        /// <summary>
        /// Converts a number of piece shapes into a pattern.
        /// </summary>
        /// <param name="singleShapes">The ISingleShape array.</param>
        /// <param name="machineData">Data for the machine.</param>
        /// <returns>Pattern</returns>
        IPatternData CreatePatternFromSingleShapes(ISingleShape[] singleShapes, IMachineData machineData);
    }
}
