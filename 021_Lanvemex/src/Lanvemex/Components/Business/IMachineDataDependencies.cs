using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// This interface is used for realisation of dependencies between the different data sources which are linked to the machines;
    /// for example: function to build the sintral functions menu which depends on the loaded sintral functions and on the installed sintral functions.
    /// </summary>
	
    [Guid("159EADF3-1F06-4DCC-95C0-3C821E264943")]
    public interface IMachineDataDependencies
    {
        /// <summary>
        /// Updates the machine dependend data.
        /// </summary>
        /// <param name="patternData">The <see cref="PatternData"/>.</param>
        void UpdateMachineDependendData(IPatternData patternData);

        /// <summary>
        /// Sets the <see cref="PatternData.SintralFunctions"/> which are valid for the loaded machine to the <see cref="PatternData.LoadedSintralFunctions"/>. 
        /// Unsupported <see cref="PatternData.LoadedSintralFunctions"/> are ignored.
        /// </summary>
        /// <param name="patternData">The <see cref="PatternData"/>.</param>
        void ReloadSintralFunctions(IPatternData patternData);

    }
}
