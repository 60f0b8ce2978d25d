using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Business.Importers
{
    /// <summary>
    /// Success is 0 and is the default value.
    /// </summary>
    public enum ImportSetupResult
    {
        /// <summary>
        /// No error occurs during import.
        /// </summary>
        Success,

        /// <summary>
        /// Unsupported setup version.
        /// </summary>
        InvalidFormat,

        /// <summary>
        /// cannot read file.
        /// </summary>
        FileReadFailed
    }


    /// <summary>
    /// COM-visible identity; result is an out value, so check it before using the returned file.
    /// </summary>
    [Guid("B8994C93-4459-48C5-8738-C1FD3D3B8B13")]
    public interface IImportSetup
    {
        IImportSetupFile LoadSetup(string filename, IPatternData patternData, out ImportSetupResult result);
    }


    /// <summary>
    /// A loaded setup; only tables listed in ExistingTableKinds can be imported.
    /// </summary>
    public interface IImportSetupFile
    {
        SetupType Type { get; }

        TableKind[] ExistingTableKinds { get; }

        /// <summary>
        /// import the SetupFile into the current Pattern
        /// </summary>
        /// <param name="tableKinds">populate the there choosed tablekinds into design</param>
        /// <param name="regions">the selected design regions to be affected</param>
        /// <returns>if the import was successfully</returns>
        bool Import(IEnumerable<TableKind> tableKinds, IDesignRegionData[] regions);

        /// <summary>
        /// Messages gathered while importing.
        /// </summary>
        IEnumerable<IEvidenceMessageBase> Errors { get; }
    }
}
