/*
 * Entry point for importing a Vision setup. It checks that the file name is usable and the file
 * exists, maps the extension to a SetupType, rebuilds the shared yarn carrier map from the pattern
 * data and then loads the file. The loaded VisionSetupFile is returned only on Success; otherwise
 * the result is null and the out parameter says why.
 */
using System.IO;
using Ionic.Zip;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Vision
{
    internal sealed class VisionSetupImportSetup : IImportSetup
    {
        public VisionSetupImportSetup()
        {
        }

        public IImportSetupFile LoadSetup(string filename, IPatternData patternData, out ImportSetupResult result)
        {
            string inPath = Path.GetFileName(filename);
            // GetFileName is empty when the path ends with a separator, so directory paths fail
            // here like missing files.
            if (string.IsNullOrEmpty(inPath) || !File.Exists(filename))
            {
                result = ImportSetupResult.FileReadFailed;
                return null;
            }

            SetupType type;
            // The extension match is case-sensitive, so ".TDS" is rejected as InvalidFormat; .vse
            // and .zip are both opened as zip archives by VisionSetupFile.
            switch (Path.GetExtension(inPath))
            {
                case ".tds": 
                    type = SetupType.Text; break;
                case ".vse":
                case ".zip":
                    type = SetupType.Binary; break;
                default:
                    result = ImportSetupResult.InvalidFormat;
                    return null;
            }
       
            // The static map is recomputed before loading so it reflects this pattern's yarn
            // carrier table.
            VisionSetupYarnCarriers.Load(patternData);
            VisionSetupFile file = new VisionSetupFile(patternData);
            result = file.Load(filename, type);
            return (result != ImportSetupResult.Success) 
                ? null 
                : file;
        }
    }
}
