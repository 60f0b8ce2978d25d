using System.Runtime.InteropServices;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.Business.Importers
{
    /// <summary>
    /// COM-visible identity for the DXF importer.
    /// </summary>
    [Guid("27778746-CCE9-498D-9FF8-E82620225255")]
    public interface IImportDxf
    {
        /// <summary>
        /// Imports the DXF aama.
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        bool ImportDxfAama(ref IShapeDataViewModel shapeData, string fileName, out string error);
    }
}
