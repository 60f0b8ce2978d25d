/*
 * Keeps scroll viewers that share a ScrollGroup name moving together. Setting the group registers
 * the viewer in a static map and aligns it with the offsets last stored for that group, or seeds
 * those offsets from it when it is the first member. It also subscribes to the viewer's scroll
 * events. Each user scroll stores the new offsets for the group and pushes them to the other
 * members according to each member's own SynchronizeMode, while growth of the content extent only
 * realigns members in the inverted mode. Loaded and Unloaded add and drop the viewer so unloaded
 * viewers are not driven.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.CommonResources.Attached
{
  /// <summary>
  /// Used to synchronize a scroll between the DataGrid and a DataGrid header/footer.
  /// </summary>
  public class ScrollSynchronizer : DependencyObject
  {
    #region Enum

    /// <summary>
    /// Read from the viewer being moved, not from the one that scrolled;
    /// VerticalSynchronHorizontalInvert mirrors the horizontal offset across the target's
    /// scrollable width.
    /// </summary>
    public enum SynchronizeMode
    {
      Both,
      Horizontal,
      Vertical,
      VerticalSynchronHorizontalInvert,
      None,
    }

    #endregion

    /// <summary>
    /// Last known vertical offset per group name; entries are added but never removed, so a group
    /// rejoined later starts from its old offset.
    /// </summary>
    private static readonly Dictionary<string, double> VerticalScrollOffsets = new Dictionary<string, double>();

    private static readonly Dictionary<string, double> HorizontalScrollOffsets = new Dictionary<string, double>();

    /// <summary>
    /// Maps each registered viewer to its group. Being static, it holds a reference to every
    /// grouped viewer until its group is cleared or the viewer is unloaded.
    /// </summary>
    private static readonly Dictionary<ScrollViewer, string> ScrollViewers = new Dictionary<ScrollViewer, string>();

    /// <summary>Identifies the ScrollGroup dependency property.</summary>
    public static readonly DependencyProperty ScrollGroupProperty = DependencyProperty.RegisterAttached(
      "ScrollGroup",
      typeof( string ),
      typeof( ScrollSynchronizer ),
      new PropertyMetadata( OnScrollGroupChanged ) );

    /// <summary>
    /// Registered without metadata, so an unset mode reads as the enum's first value, Both.
    /// </summary>
    public static readonly DependencyProperty SynchronizeModeProperty = DependencyProperty.RegisterAttached(
      "SynchronizeMode",
      typeof( SynchronizeMode ),
      typeof( ScrollSynchronizer ) );

    public static string GetScrollGroup( DependencyObject dependencyObject )
    {
      return (string) dependencyObject.GetValue( ScrollGroupProperty );
    }

    public static SynchronizeMode GetSynchronizeMode( DependencyObject dependencyObject )
    {
      return (SynchronizeMode) dependencyObject.GetValue( SynchronizeModeProperty );
    }

    public static void SetScrollGroup( DependencyObject dependencyObject, string scrollGroup )
    {
      dependencyObject.SetValue( ScrollGroupProperty, scrollGroup );
    }

    public static void SetSynchronizeMode( DependencyObject dependencyObject, SynchronizeMode synchronizeMode )
    {
      dependencyObject.SetValue( SynchronizeModeProperty, synchronizeMode );
    }

    private static void OnScrollGroupChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      var scrollViewer = d as ScrollViewer;

      if( scrollViewer != null )
      {
        // Handlers are detached first so that changing the group repeatedly never leaves duplicate
        // subscriptions.
        scrollViewer.Loaded -= ScrollViewerLoaded;
        scrollViewer.Unloaded -= ScrollViewerUnloaded;

        if( !string.IsNullOrEmpty( (string) e.OldValue ) && ScrollViewers.ContainsKey( scrollViewer ) )
        {
          scrollViewer.ScrollChanged -= ScrollViewerScrollChanged;
          ScrollViewers.Remove( scrollViewer );
        }

        if( !string.IsNullOrEmpty( (string) e.NewValue ) )
        {
          // The first viewer in a group seeds the stored offsets, and each later one jumps to
          // them; for example, a group stored at vertical 120 makes a new member scroll to 120.
          if( HorizontalScrollOffsets.Keys.Contains( (string) e.NewValue ) )
          {
            scrollViewer.ScrollToHorizontalOffset( HorizontalScrollOffsets[(string) e.NewValue] );
          }
          else
          {
            HorizontalScrollOffsets.Add( (string) e.NewValue, scrollViewer.HorizontalOffset );
          }

          if( VerticalScrollOffsets.Keys.Contains( (string) e.NewValue ) )
          {
            scrollViewer.ScrollToVerticalOffset( VerticalScrollOffsets[(string) e.NewValue] );
          }
          else
          {
            VerticalScrollOffsets.Add( (string) e.NewValue, scrollViewer.VerticalOffset );
          }

          ScrollViewers.Add( scrollViewer, (string) e.NewValue );

          scrollViewer.ScrollChanged += ScrollViewerScrollChanged;
          scrollViewer.Loaded += ScrollViewerLoaded;
          scrollViewer.Unloaded += ScrollViewerUnloaded;
        }
      }
    }

    /// <summary>
    /// Dropping the viewer stops it from being driven while unloaded; the offsets stored for its
    /// group stay.
    /// </summary>
    private static void ScrollViewerUnloaded( object sender, RoutedEventArgs e )
    {
      var scrollViewer = (ScrollViewer) sender;
      scrollViewer.ScrollChanged -= ScrollViewerScrollChanged;
      ScrollViewers.Remove( scrollViewer );
    }

    /// <summary>
    /// Unloaded removed the viewer from the map, so this adds it back with its current group when
    /// it is loaded again; the ContainsKey test skips a viewer that the group change has just
    /// registered.
    /// </summary>
    private static void ScrollViewerLoaded( object sender, RoutedEventArgs e )
    {
      var scrollViewer = (ScrollViewer) sender;
      var group = GetScrollGroup( scrollViewer );
      if( !string.IsNullOrEmpty( group ) && !ScrollViewers.ContainsKey( scrollViewer ) )
      {
        ScrollViewers.Add( scrollViewer, group );
        scrollViewer.ScrollChanged += ScrollViewerScrollChanged;
      }
    }

    private static void Scroll( ScrollViewer changedScrollViewer )
    {
      // The lookup cannot miss: ScrollChanged is attached only alongside adding the viewer to the
      // map and detached alongside removing it.
      var group = ScrollViewers[changedScrollViewer];
      VerticalScrollOffsets[group] = changedScrollViewer.VerticalOffset;
      HorizontalScrollOffsets[group] = changedScrollViewer.HorizontalOffset;

      foreach( var scrollViewer in (from s in ScrollViewers where s.Value == @group && !s.Key.Equals( changedScrollViewer ) select s) )
      {
        var scroll = scrollViewer.Key;
        switch( GetSynchronizeMode( scroll ) )
        {
          case SynchronizeMode.Both:
            // Offsets are compared first so members already in place are not told to scroll again,
            // which would raise further ScrollChanged events.
            if( !scroll.VerticalOffset.Equals( changedScrollViewer.VerticalOffset ) )
            {
              scroll.ScrollToVerticalOffset( changedScrollViewer.VerticalOffset );
            }
            if( !scroll.HorizontalOffset.Equals( changedScrollViewer.HorizontalOffset ) )
            {
              scroll.ScrollToHorizontalOffset( changedScrollViewer.HorizontalOffset );
            }
            break;
          case SynchronizeMode.Vertical:
            if( !scroll.VerticalOffset.Equals( changedScrollViewer.VerticalOffset ) )
            {
              scroll.ScrollToVerticalOffset( changedScrollViewer.VerticalOffset );
            }
            break;
          case SynchronizeMode.Horizontal:
            if( !scroll.HorizontalOffset.Equals( changedScrollViewer.HorizontalOffset ) )
            {
              scroll.ScrollToHorizontalOffset( changedScrollViewer.HorizontalOffset );
            }
            break;
          case SynchronizeMode.VerticalSynchronHorizontalInvert:
            if( !scroll.VerticalOffset.Equals( changedScrollViewer.VerticalOffset ) )
            {
              scroll.ScrollToVerticalOffset( changedScrollViewer.VerticalOffset );
            }
            if( !scroll.HorizontalOffset.Equals( changedScrollViewer.HorizontalOffset ) )
            {
              // Example: a target ScrollableWidth of 300 and a source offset of 100 put the target
              // at 200, so the two move in opposite directions.
              scroll.ScrollToHorizontalOffset( scroll.ScrollableWidth - changedScrollViewer.HorizontalOffset );
            }
            break;
          case SynchronizeMode.None:
            break;
        }
      }
    }

    private static void ScrollViewerScrollChanged( object sender, ScrollChangedEventArgs e )
    {
      var senderAsScrollViewer = sender as ScrollViewer;

      if( senderAsScrollViewer == null )
      {
        return;
      }

      // Extent growth takes precedence: when it occurs, offset changes reported in the same event
      // are not passed to Scroll.
      if( e.ExtentHeightChange > 0 || e.ExtentWidthChange > 0 )
      {
        // When the extent grows, realign the inverted scroll viewers of the group
        SetScrollBarDefaultPosition( senderAsScrollViewer );
      }
      else
      {
        // This is called when a user is scrollin
        if( !e.VerticalChange.Equals( 0 ) || !e.HorizontalChange.Equals( 0 ) )
        {
          Scroll( senderAsScrollViewer );
        }
      }
    }

    private static void SetScrollBarDefaultPosition( ScrollViewer changedScrollViewer )
    {
      // Also stores the changed viewer's offsets for the group, as Scroll does.
      var group = ScrollViewers[changedScrollViewer];
      VerticalScrollOffsets[group] = changedScrollViewer.VerticalOffset;
      HorizontalScrollOffsets[group] = changedScrollViewer.HorizontalOffset;

      foreach( var scrollViewer in (from s in ScrollViewers where s.Value == @group && !s.Key.Equals( changedScrollViewer ) select s) )
      {
        var scroll = scrollViewer.Key;
        var synchronizeMode = GetSynchronizeMode( scroll );
        // Only members in VerticalSynchronHorizontalInvert are moved, and unconditionally, since
        // their mirrored position depends on the new scrollable width; members in other modes keep
        // their offsets.
        switch( synchronizeMode )
        {
          case SynchronizeMode.VerticalSynchronHorizontalInvert:
            scroll.ScrollToVerticalOffset( changedScrollViewer.VerticalOffset );
            scroll.ScrollToHorizontalOffset( scroll.ScrollableWidth - changedScrollViewer.HorizontalOffset );
            break;
          default:
            break;
        }
      }
    }
  }
}
