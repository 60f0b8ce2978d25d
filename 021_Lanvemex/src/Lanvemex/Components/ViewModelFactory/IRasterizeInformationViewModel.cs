/*
 * Bindable rasterize information: stepping point arrays in stitches and in cm, plus an event for
 * changes.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.ComponentModel;
  using System.Windows;
  using Lanvemex.Components.Data.PatternData.Tables;

  public interface IRasterizeInformationViewModel : IRepositoryBindingBase, INotifyPropertyChanged {

    Point[] SteppingsInStitches { get; set; }

    Point[] SteppingsInCm       { get; set; } 

    /// <summary>
    /// Raised with the rasterize information property that changed.
    /// </summary>
    event EventHandler<EventArgs<RasterizeInformationProperties>> ItemChanged;
  }
}
