/*
 * Holds the thumbnail image, the firmware and database flags and the browse and refresh commands
 * for a thumbnail view, each setter notifying only when its value actually changes.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Infrastructure;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
 [HelpTopic(HelpTopicId.Thumbnail)]
 public class ThumbnailViewModel: ViewModelBase
 {
  private ImageSource thumbnail;
  private bool isFirmware;
  private bool isFromDb;

  /// <summary>
  /// Command for the "browse folder" button.
  /// </summary>
  public ActionCommand ThumbnailBrowseCommand
  {
   get;
   set;
  }

  /// <summary>
  /// Command for the "refresh" button
  /// </summary>
  public ActionCommand ThumbnailRefreshCommand
  {
   get;
   set;
  }

  public override void Cleanup()
  {
   // Unsubscribes from the EventAggregator before the base cleanup, so no aggregated message
   // reaches this instance once it is torn down.
   EventAggregator.Unsubscribe(this);
   base.Cleanup();
  }

  public ImageSource Thumbnail
  {
   get
   {
    return this.thumbnail;
   }
   set
   {
    // Assigning the same reference is ignored, so bindings are not refreshed for nothing.
    if (this.thumbnail != value)
    {
     this.thumbnail = value;
     this.OnAutoPropertyChanged();
    }
   }
  }

  public bool IsFirmware
  {
   get
   {
    return this.isFirmware;
   }
   set
   {
    if (this.isFirmware != value)
    {
     this.isFirmware = value;
     this.OnAutoPropertyChanged();
    }
   }
  }

  public bool IsFromDb
  {
   get
   {
    return this.isFromDb;
   }
   set
   {
    if (this.isFromDb != value)
    {
     this.isFromDb = value;
     this.OnAutoPropertyChanged();
    }
   }
  }
 }


}
