/*
 * Imports a file into a new IPatternData, or exports a pattern to a file with a bool result.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Business.Importers
{
    [Guid("58B4D61C-E043-4675-92BC-5F715018D7F1")]
    public interface IMcJacImportExport
    {
        IPatternData ImportMcJacToPattern(string fileName);
        bool ExportMcJac(IPatternData patterndata, string fileName);
    }
}
