/*
 * Opens a Vision setup file and hands it to a format-specific loader, which then serves the table
 * kinds, errors and import. Load has to run first. It picks the stream: the first .tds entry of a
 * zip archive for Binary, or the file itself otherwise. It then creates the loader and stores it
 * in data, which every other member reads. Before Load, ExistingTableKinds and Errors return null,
 * Import returns false and Type reports Undefined.
 */
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    internal sealed class VisionSetupFile : IImportSetupFile
    {
        private readonly IPatternData patternData;
        private IImportSetupTargetData data;

        public VisionSetupFile(IPatternData target)
        {
            this.patternData = target;
        }

        public ImportSetupResult Load(string filename, SetupType type)
        {
            // Stays null when a zip archive holds no .tds entry, and that case is reported as
            // InvalidFormat.
            Stream otsStream = null;
            if (type == SetupType.Binary)
            {
                if (!ZipFile.IsZipFile(filename))
                {
                    return ImportSetupResult.InvalidFormat;
                }
                using (ZipFile zipFile = ZipFile.Read(filename))
                {
                    foreach (ZipEntry entry in zipFile.Entries)
                    {
                        // Directory entries end with a separator, so GetFileName returns an empty
                        // name and they are skipped; the extension test is case-sensitive.
                        string fileName = Path.GetFileName(entry.FileName);
                        if (!string.IsNullOrEmpty(fileName) && 
                            Path.GetExtension(fileName) == ".tds")
                        {
                            // The entry is copied into memory because the archive is disposed when
                            // the using block ends, while the loader reads the stream later;
                            // rewinding to position 0 makes reading start at the first byte.
                            MemoryStream ms = new MemoryStream();
                            entry.Extract(ms);
                            ms.Position = 0;
                            otsStream = ms;
                            // Only the first matching entry is used, even if the archive holds
                            // several .tds files.
                            break;
                        }
                    }
                }

                if (otsStream == null)
                {
                    return ImportSetupResult.InvalidFormat;
                }
                // The extracted .tds content is text, so switching the type makes the Tds loader
                // below handle it.
                type = SetupType.Text;
            }
            else
            {
                otsStream = File.OpenRead(filename);
            }

            // BinaryOnly selects the Vs6 loader and Text the Tds loader; any other type leaves
            // data null.
            data = 
                (type == SetupType.BinaryOnly) ? new VisionSetupFormatVs6(patternData) :
                (type == SetupType.Text) ? new VisionSetupFormatTds(patternData) :
                    null;
           
            return data.Load(otsStream);
        }

        public TableKind[] ExistingTableKinds
        {
            get { return data?.ExistingTableKinds; }
        }

        public SetupType Type
        {
            get
            {
                // The type is derived from the runtime type of the stored loader rather than kept
                // in its own field.
                return (data as VisionSetupFormatVs6 != null) 
                    ? SetupType.BinaryOnly
                    : (data as VisionSetupFormatTds != null)
                    ? SetupType.Text
                    : SetupType.Undefined;
            }
        }

        public bool Import(IEnumerable<TableKind> tableKinds, IDesignRegionData[] regions)
        {
            return (data != null) 
                ? data.Import(tableKinds, regions)
                : false;
        }

        public IEnumerable<IEvidenceMessageBase> Errors
        { 
            get
            {
                return data?.Errors;
            }
        }
    }
}
