using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// Repository of yarn to color assignment items for one table.
  /// </summary>
  public interface IYarnToColorAssignmentViewModel : ITableRepository<ITableYarnToColorAssignment, IYarnToColorAssignmentItemViewModel>
  {
    /// <param name="yarnViewModel"> Needed to determine whether additional selection colors 
    /// should be reassigned to yarns and used in the yarn layout. 
    /// The information is composed of task, style and satellite levels.</param>
    void AddInfo(ITableYarnViewModel yarnViewModel);
      void Cleanup();
      void OnLanguageChanged();
  }
}
