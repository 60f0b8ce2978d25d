using System.Collections.Generic;
using System.IO;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The reader of one setup file format that VisionSetupFile hands its stream and its import to.
    /// </summary>
    internal interface IImportSetupTargetData
    {
        ImportSetupResult Load(Stream stream);

        TableKind[] ExistingTableKinds { get; }

        bool Import(IEnumerable<TableKind> tableKinds, IDesignRegionData[] regions);

        IEnumerable<IEvidenceMessageBase> Errors { get; }
    }
}
