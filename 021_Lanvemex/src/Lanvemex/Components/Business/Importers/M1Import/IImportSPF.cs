using System.Runtime.InteropServices;
using System.Threading.Tasks;


namespace Lanvemex.Components.Business.Importers.M1Import
{
    /// <summary>
    /// Files older than MinReadableVersion, 24, are rejected.
    /// </summary>
    public enum ImportableVersions
    {
        Undefined = 0,
        /// <summary>
        /// Max readable version of knitmaster 10, minimum of supported versions
        /// </summary>
        MinReadableVersion = 24,
    }

    /// <summary>
    /// Outcome of an SPF import; Success is 0.
    /// </summary>
    public enum ImportResultKind
    {
        Success,
        InvalidFileType,
        FileNotFound,
        VersionUnsupported,
        RequiredTagMissing,
        ExceptionThrown,
        M1plusMissing,
        InvalidStateString,
        Canceled,
        UnspecifiedError,
        /// <summary>
        /// Rejected because the file's machine type is not supported.
        /// </summary>
        MachineTypeIsNotSupported
    }

    /// <summary>
    /// Import SPF Files
    /// </summary>
    [Guid("DD75E935-1407-412C-8D7D-BB57BFA6C2FA")]
    public interface IImportSPF
    {
        /// <summary>
        /// Imports a spf file asynchronous.
        /// </summary>
        /// <param name="fileName">SPF filename.</param>
        /// <returns></returns>
        Task<ImportResult> ImportPatternAsync(string fileName);

        /// <summary>
        /// Imports SPF file
        /// </summary>
        /// <param name="fileName">SPF filename.</param>
        /// <returns></returns>
        ImportResult ImportPattern(string fileName);

        /// <summary>
        /// Imports KE only from SPF file
        /// </summary>
        /// <param name="fileName">SPF filename.</param>
        /// <returns></returns>
        ImportResult ImportKnittingElement(string fileName);
    }
}
