/*
 * Yarn-to-color assignment row that is both a table repository item and a writable table item,
 * with display texts and nested items.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface IYarnToColorAssignmentItemViewModel : ITableRepositoryItem, ITableItemYarnToColorAssignmentRw
  {
    ITableItemYarnViewModel SelectedYarnItem { get; }
    
    string ShortDescription { get; }
    
    string ShortDescriptionToolTip { get; }
    
    /// <summary>
    /// Same interface type, so items can form a tree.
    /// </summary>
    IEnumerable<IYarnToColorAssignmentItemViewModel> SubItems { get; }
  }
}
