using System.Runtime.InteropServices;


namespace Lanvemex.Components.Business.Importers.M1Import
{
    /// <summary>
    /// Imports mdv (M1+ data files)
    /// </summary>
    [Guid("78A6A5EB-1912-43D8-9662-01D19FFEF88B")]
    public interface IImportMDV
    {
        /// <summary>
        /// Imports the mdv file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        void ImportMdv(string fileName);

        /// <summary>
        /// Gets the temporary SPF file name extracted from the mdv file.
        /// </summary>
        /// <value>
        /// The temporary SPF file.
        /// </value>
        string TemporarySPFM1File { get; }
    }
}
