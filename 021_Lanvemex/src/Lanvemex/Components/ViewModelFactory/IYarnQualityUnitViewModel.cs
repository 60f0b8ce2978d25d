namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the yarn quality unit items.
    /// </summary>
    public interface IYarnQualityUnitViewModel : IStaticRepository<IYarnQualityUnitItemViewModel>
    {
    }
}
