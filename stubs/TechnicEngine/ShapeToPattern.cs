// Stand-in for the technique engine's shape to pattern conversion (IShapeToPattern): it keeps the
// shape data and the comb setting and creates no pattern (null, the callers' "not done").
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.TechnicEngine
{
    public sealed class ShapeToPattern : IShapeToPattern
    {
        private ICombAndClampData combAndClampData;

        public IShapeData ShapeData { get; set; }

        public bool HasComb { get; set; }

        public ICombAndClampData GetCombAndClampData()
        {
            return combAndClampData;
        }

        public void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw)
        {
            combAndClampData = combAndClampDataRw as ICombAndClampData;
        }

        public IPatternData CreatePatternFromGradingShapes(ITableItemRefFabricPiece[] selectedFabricPieces, IShapeSize[] selectedShapeSizes, IMachineData machineData)
        {
            return null;
        }

        public IPatternData CreatePatternFromSingleShape(ISingleShape singleShape, IMachineData machineData)
        {
            return null;
        }

        public IPatternData CreatePatternFromSingleShapes(ISingleShape[] singleShapes, IMachineData machineData)
        {
            return null;
        }
    }
}
