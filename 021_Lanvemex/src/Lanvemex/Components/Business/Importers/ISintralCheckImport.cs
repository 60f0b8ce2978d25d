using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;


namespace Lanvemex.Components.Business.Importers
{
    /// <summary>
    /// COM-visible identity for the Sintral import.
    /// </summary>
    [Guid("BA6B04EF-93AF-4FBE-B761-C24BA57F39BD")]
    public interface ISintralCheckImport
    {
        /// <summary>
        /// Imports the pattern.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        IPatternData ImportPattern(string fileName);
    }
}
