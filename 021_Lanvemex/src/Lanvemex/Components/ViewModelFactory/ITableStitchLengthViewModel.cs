/*
 * Extends the stitch length parameter table contract with a typed item-changed event, a link to
 * the pattern data view model that may be null, two settable usage flags announced through a
 * data-less event, and cleanup and language-change hooks.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefStitchLength"/>.
  /// </summary>
  public interface ITableStitchLengthViewModel : ITableRefParameterBaseViewModel<ITableRefStitchLength, ITableItemRefStitchLength, ITableItemStitchLengthViewModel, ITableItemRefNodeStitchLength, ITableItemNodeStitchLengthViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemStitchLengthViewModel, TableItemRefStitchLengthProperties>> ItemChanged;

    /// <summary>
    /// Marked CanBeNull, so callers check for null before using it.
    /// </summary>
    [CanBeNull]
    IPatternDataViewModel PatternDataViewModel { get; }

    bool AnyRegionUseStitchLengthNp { get; set; }

    bool AnyRegionUseStitchLengthMm { get; set; }
    
    /// <summary>
    /// A plain EventHandler carries no data, so handlers read AnyRegionUseStitchLengthNp and
    /// AnyRegionUseStitchLengthMm themselves.
    /// </summary>
    event EventHandler NpMmUsageChanged;
      void Cleanup();
      void OnLanguageChanged();
  }
}
