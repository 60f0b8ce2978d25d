using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip Configuration Item.
  /// </summary>
  public interface IToolTipConfigurationItemViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Category.
    /// </summary>
    ToolTipConfigurationCategory Category { get; set; }
    
    /// <summary>
    /// Sort index.
    /// </summary>
    ushort SortIndex { get; set; }

    /// <summary>
    /// Type.
    /// </summary>
    Enum Type { get; set; }

    /// <summary>
    /// Preview.
    /// </summary>
    string Preview { get; }
    
    /// <summary>
    /// View model for <see cref="Category"/>.
    /// </summary>
    IToolTipConfigurationCategoryItemViewModel CategoryViewModel { get; }

    /// <summary>
    /// View model for <see cref="Type"/>.
    /// </summary>
    IToolTipRepositoryItem TypeViewModel { get; }
  }
}
