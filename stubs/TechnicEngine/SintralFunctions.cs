// Stand-in for the technique engine's Sintral function update (ISintralFunctions): it updates and
// loads no function and answers each call with "not done".
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.TechnicEngine
{
    public sealed class SintralFunctions : ISintralFunctions
    {
        public bool IsModeMachineDataChange { get; set; }

        public bool UpdateGlobalFunction(IDesignRegionData region)
        {
            return false;
        }

        public bool LoadAndUpdateRowFunction(ITableItemRefRowSintralFunctionCall tableItem)
        {
            return false;
        }

        public bool LoadRowFunction(ITableItemRefRowSintralFunctionCall tableItem)
        {
            return false;
        }

        /// <summary>Finds no form to resize.</summary>
        public bool CheckFormForResize(IDesignRegionData region)
        {
            return false;
        }

        public void ClearFunctions(bool useCopy)
        {
        }

        public void AddSintralFunctionsFromDesign(IPatternData patternData, IDesignRegionData region)
        {
        }
    }
}
