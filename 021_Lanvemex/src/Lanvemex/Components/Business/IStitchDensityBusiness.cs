using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The stitch density business interface class.
    /// </summary>
    public interface IStitchDensityBusiness
    {
        /// <summary>
        /// Updates the stitch density.
        /// </summary>
        /// <param name="changedTableItemStitchDensityViewModel">Indicates the ITableItemStitchDensityViewModel which is going to be changed.</param>
        /// <param name="changedValue">Indicates the value which is going to set. We need this because somehow XAML binding updates the property twice sometimes</param>
        void UpdateStitchDensity(ITableItemStitchDensityViewModel changedTableItemStitchDensityViewModel, TableItemRefStitchDensityProperties changedValue);
    }
}
