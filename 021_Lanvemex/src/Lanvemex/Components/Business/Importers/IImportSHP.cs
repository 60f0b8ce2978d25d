using System.Runtime.InteropServices;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData.Tables;


namespace Lanvemex.Components.Business.Importers
{
    /// <summary>
    /// COM-visible identity for the shape importer.
    /// </summary>
    [Guid("034C41A6-8142-48F3-AADE-EB24546243EF")]
    public interface IImportSHP
    {
        /// <summary>
        /// Imports the M1SHP shape.
        /// </summary>
        /// <param name="shapeDataViewModel">The shape DataViewModel.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="stitchDensityTableItem">The stitch density table item.</param>
        /// <returns></returns>
        bool ImportM1ShpShape(ref IShapeDataViewModel shapeDataViewModel, string fileName, ITableItemRefStitchDensity stitchDensityTableItem);

        /// <summary>
        /// Converts the file's stitch density to the target and returns needles and rows.
        /// </summary>
        void GetStitchDensityValues(string fileName, double targetStitchDensityTo, out double needles, out double rows);
    }
}
