/*
 * Makes an element inside an adorner's template take the same size as the element being adorned.
 * The placeholder finds its adorner by walking up the visual tree. During each measure pass it
 * hands itself to an enclosing ControlAdorner and reports the adorned element's actual size, or
 * its Width and Height while the actual size is still zero.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Attached.Adorner
{
  public class AdornedPlaceholder : FrameworkElement
  {
    public FrameworkElement AdornedElement
    {
      get
      {
        if( Adorner != null )
        {
          return Adorner.AdornedElement as FrameworkElement;
        }
        else
        {
          return null;
        }
      }
    }
    public System.Windows.Documents.Adorner Adorner
    {
      get
      {
        // Starts at the placeholder itself and climbs parent by parent, yielding null when no
        // Adorner ancestor exists.
        var parent = this as Visual;
        while( parent != null && !( parent is System.Windows.Documents.Adorner ) )
        {
          parent = (Visual) VisualTreeHelper.GetParent( parent );
        }
        return parent as System.Windows.Documents.Adorner;
      }
    }

    protected override Size MeasureOverride( Size availableSize )
    {
      var result = new Size( 0, 0 );

      if( Adorner is ControlAdorner ctrlAdorner )
      {
        ctrlAdorner.Placeholder = this;
      }

      var el = AdornedElement;
      if( el != null )
      {
        // http://postsharp.net/forum-thread/wpf-adorner-adornedelement-properties-zero-size
        if( Math.Abs( el.ActualHeight - 0 ) < double.Epsilon && Math.Abs( el.ActualWidth - 0 ) < double.Epsilon )
        {
          // Width and Height are NaN when never set, and the NaN check below then turns the result
          // into 0 by 0.
          result = new Size( el.Width, el.Height );
        }
        else
        {
          result = new Size( el.ActualWidth, el.ActualHeight );
        }
      }
      // NaN indicates invalid size (e.g. due to size in xaml). "Size" does not support NaN as valid value. So set to default ( Size(0,0) ).
      if( double.IsNaN( result.Height ) || double.IsNaN( result.Width ) )
      {
        result = new Size( 0, 0 );
      }
      return result;
    }

  }
}
