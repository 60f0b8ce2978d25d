namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the stitch density table.
    /// </summary>
    public interface ITableStitchDensityViewModel : ITableRefBaseViewModel<ITableRefStitchDensity, ITableItemRefStitchDensity, ITableItemStitchDensityViewModel>
    {
    }
}
