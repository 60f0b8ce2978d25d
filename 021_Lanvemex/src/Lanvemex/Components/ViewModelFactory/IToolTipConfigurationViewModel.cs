using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip Configuration.
  /// </summary>
  public interface IToolTipConfigurationViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Name.
    /// </summary>
    string Name { get; set; }
    
    /// <summary>
    /// Type.
    /// </summary>
    ToolTipConfigurationType Type { get; }

    /// <summary>
    /// Threshold.
    /// </summary>
    double ThresholdNumeric { get; set; }

    /// <summary>
    /// Threshold reference type.
    /// </summary>
    ToolTipConfigurationThresholdType ThresholdReferenceType { get; set; }

    /// <summary>
    /// Threshold in stitches.
    /// </summary>
    ushort ThresholdStitch { get; set; }

    /// <summary>
    /// Title type.
    /// </summary>
    ToolTipConfigurationTitleType TitleType { get; set; }

    /// <summary>
    /// Configuration items.
    /// </summary>
    ReadOnlyObservableCollection<IToolTipConfigurationItemViewModel> ToolTipConfigurationItemViewModelCollection { get; }
    
    /// <summary>
    /// Unit.
    /// </summary>
    ToolTipConfigurationUnit Unit { get; set; }

    /// <summary>
    /// Adding new item.
    /// </summary>
    void AddItem(IToolTipConfigurationItemViewModel newItem);

    /// <summary>
    /// Creates new item.
    /// </summary>
    IToolTipConfigurationItemViewModel CreateItem();

    /// <summary>
    /// Removing item.
    /// </summary>
    void RemoveItem(IToolTipConfigurationItemViewModel itemToRemove);
  }
}
