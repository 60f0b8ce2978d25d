using System.Threading.Tasks;

namespace Lanvemex.Components.Business.Importers.M1Import
{
    /// <summary>
    /// Import of SPF files.
    /// </summary>
    public class ImportSPF : IImportSPF
    {
        /// <summary>
        /// Imports a pattern.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Import result.</returns>
        public ImportResult ImportPattern(string fileName)
        {
            // Returns null, not an ImportResult, so callers must check for null before reading
            // ResultKind.
            return null;
        }

        /// <summary>
        /// Imports a pattern asynchronously.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Import result task.</returns>
        public Task<ImportResult> ImportPatternAsync(string fileName)
        {
            // Returns a null Task, so awaiting it directly throws NullReferenceException.
            return null;
        }

        /// <summary>
        /// Imports a knitting element.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Import result.</returns>
        public ImportResult ImportKnittingElement(string fileName)
        {
            // Returns null, like ImportPattern.
            return null;
        }
    }
}
