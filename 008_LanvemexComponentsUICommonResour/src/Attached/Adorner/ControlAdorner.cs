using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Attached.Adorner
{
  /// <summary>
  /// Shows one control (Child) in the adorner layer over the adorned element, sized to it.
  /// </summary>
  public class ControlAdorner : System.Windows.Documents.Adorner
  {
    private Control child;

    public ControlAdorner( UIElement adornedElement )
      : base( adornedElement )
    {
    }

    /// <summary>
    /// The placeholder inside the child's template, which registers itself when it is measured.
    /// </summary>
    public AdornedPlaceholder Placeholder { get; set; }

    /// <summary>
    /// Setting null takes the shown control out of the adorner.
    /// </summary>
    public Control Child
    {
      get
      {
        return child;
      }
      set
      {
        if( child != null )
        {
          RemoveVisualChild( child );
        }
        child = value;
        if( child != null )
        {
          AddVisualChild( child );
        }
      }
    }

    protected override int VisualChildrenCount
    {
      get
      {
        return child == null ? 0 : 1;
      }
    }

    protected override Visual GetVisualChild( int index )
    {
      return child;
    }

    protected override Size MeasureOverride( Size constraint )
    {
      if( child == null )
      {
        return new Size( 0, 0 );
      }
      child.Measure( constraint );
      return child.DesiredSize;
    }

    protected override Size ArrangeOverride( Size finalSize )
    {
      child?.Arrange( new Rect( finalSize ) );
      return finalSize;
    }
  }
}
