/*
 * Dialog contract with two Init overloads, one taking a shape data view model and one a stitch
 * density table, each with default height and width densities. SelectedStitchDensityKey is a
 * non-nullable Key16.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("0FBBE42D-AD4F-4B95-AAC8-579214FCA0FB")]
    public interface IImportSHPShapeDialog : IDialog, ICleanup
    {
        void Init(IShapeDataViewModel shapeDataViewModel, double defaultStitchDensityHeight, double defaultStitchDensityWidth);
        void Init(ITableRefStitchDensity tableStitchDensity, double defaultStitchDensityHeight, double defaultStitchDensityWidth);

        Key16 SelectedStitchDensityKey { get; }
    }
}
