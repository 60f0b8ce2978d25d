/*
 * Yarn carrier row view model combining a repository item with the writable Yc item, plus the
 * read-only source item, assigned color and display strings.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory
{
  public interface IYcItemViewModel : ITableRepositoryItem, ITableItemYcRw
  {
    ITableItemYc Item { get; }
    
    Key16 AssignedColor { get; }

    string TrackBasePosition { get; }

    string YarnCarrierTypeIcon { get; }

    string YarnCarrierTypeName { get; }

    IYarnToColorAssignmentItemViewModel SelectedYarnToColorAssignmentItem { get; }

    /// <summary>
    /// Returns the name and passes the number back through out, so callers need a variable for it.
    /// </summary>
    string GetYarnCarrierName(out int number);
  }
}
