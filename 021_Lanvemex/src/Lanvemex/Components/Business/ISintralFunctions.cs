using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The Guid attribute keeps this interface's identity stable for interop.
    /// </summary>
    [Guid("9F1880DF-5D5C-4BFE-9283-69900425AFED")]
    public interface ISintralFunctions
    {
        /// <summary>
        /// Flag telling whether the functions are being updated as part of a change to the machine
        /// data.
        /// </summary>
        bool IsModeMachineDataChange
        {
            // Read by the update methods to pick their behavior.
            get;
            // Set by callers before the update when it is part of a machine data change.
            set;
        }

        /// <summary>
        /// Update the knitting programm
        /// </summary>
        bool UpdateGlobalFunction([NotNull] IDesignRegionData region);
        /// <summary>
        /// Update the function for the current tableitem
        /// </summary>
        bool LoadAndUpdateRowFunction(ITableItemRefRowSintralFunctionCall tableItem);

        /// <summary>
        /// Update the function for the RowSintralCall Table
        /// </summary>
        bool LoadRowFunction(ITableItemRefRowSintralFunctionCall tableItem);

        /// <summary>Checks whether the forms of a region must be resized for its Sintral functions.</summary>
        bool CheckFormForResize([NotNull] IDesignRegionData region);

        /// <summary>Clears the loaded Sintral functions (or their copy).</summary>
        void ClearFunctions(bool useCopy);

        /// <summary>Adds the Sintral functions that a design region of the pattern calls.</summary>
        void AddSintralFunctionsFromDesign(Data.PatternData.Pattern.IPatternData patternData, IDesignRegionData region);
    }
}
