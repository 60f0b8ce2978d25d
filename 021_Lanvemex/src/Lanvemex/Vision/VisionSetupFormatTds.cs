using System.Collections.Generic;
using System.IO;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The readers of the setup file formats that VisionSetupFile creates: the text setup (.tds, also
    /// the one inside a .vse/.zip archive) and the binary Vs6 setup. They read no setup: every
    /// stream is refused as InvalidFormat, through VisionSetupFile's own
    /// failure result, with no table kinds to import.
    /// </summary>
    internal class VisionSetupFormatTds : IImportSetupTargetData
    {
        private readonly IPatternData patternData;

        public VisionSetupFormatTds(IPatternData patternData)
        {
            this.patternData = patternData;
        }

        public ImportSetupResult Load(Stream stream)
        {
            stream.Dispose();
            return ImportSetupResult.InvalidFormat;
        }

        public TableKind[] ExistingTableKinds
        {
            get { return new TableKind[0]; }
        }

        public bool Import(IEnumerable<TableKind> tableKinds, IDesignRegionData[] regions)
        {
            return false;
        }

        public IEnumerable<IEvidenceMessageBase> Errors
        {
            get { return new IEvidenceMessageBase[0]; }
        }
    }

    /// <summary>
    /// The binary Vs6 setup reader (see VisionSetupFormatTds).
    /// </summary>
    internal sealed class VisionSetupFormatVs6 : VisionSetupFormatTds
    {
        public VisionSetupFormatVs6(IPatternData patternData) : base(patternData)
        {
        }
    }
}
