/*
 * Shows a templated control over any UIElement through attached properties: setting Template,
 * IsVisible or TemplateParameter calls one update routine with the current values of all three.
 * That routine creates a ControlAdorner holding a non-focusable Control built from the template,
 * adds it to the element's adorner layer and records it in InternalAdorner. Later changes swap the
 * template or the parameter in place, and clearing the template or the visibility removes the
 * adorner. When the element has no adorner layer yet, the update waits for the element's Loaded
 * event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Lanvemex.Components.UI.CommonResources.Attached.Adorner
{
  public class Adorners
  {
    public static readonly DependencyProperty TemplateProperty = DependencyProperty.RegisterAttached( "Template", typeof( ControlTemplate ), typeof( Adorners ), new PropertyMetadata( OnTemplateChanged ) );
    /// <summary>
    /// IsVisible defaults to false, so a Template alone shows nothing until IsVisible is set to
    /// true.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.RegisterAttached( "IsVisible", typeof( bool ), typeof( Adorners ), new PropertyMetadata( OnIsVisibleChanged ) );
    public static readonly DependencyProperty TemplateParameterProperty = DependencyProperty.RegisterAttached( "TemplateParameter", typeof( object ), typeof( Adorners ), new UIPropertyMetadata( null, OnTemplateParameterChanged ) );
    /// <summary>
    /// Parameter is written on the adorner, not on the adorned element, and carries the adorned
    /// element's TemplateParameter value.
    /// </summary>
    public static readonly DependencyProperty ParameterProperty = DependencyProperty.RegisterAttached( "Parameter", typeof( object ), typeof( Adorners ), new UIPropertyMetadata( null ) );
    /// <summary>
    /// Holds the adorner currently shown for an element, or null; the update routine uses it to
    /// tell a first show from a later change.
    /// </summary>
    public static readonly DependencyProperty InternalAdornerProperty = DependencyProperty.RegisterAttached( "InternalAdorner", typeof( ControlAdorner ), typeof( Adorners ) );

    public static object GetTemplateParameter( DependencyObject obj )
    {
      return obj.GetValue( TemplateParameterProperty );
    }

    public static void SetTemplateParameter( DependencyObject obj, object value )
    {
      obj.SetValue( TemplateParameterProperty, value );
    }
    public static object GetParameter( DependencyObject obj )
    {
      return obj.GetValue( ParameterProperty );
    }

    public static void SetParameter( DependencyObject obj, object value )
    {
      obj.SetValue( ParameterProperty, value );
    }

    public static void SetTemplate( UIElement target, ControlTemplate value )
    {
      target.SetValue( TemplateProperty, value );
    }

    public static ControlTemplate GetTemplate( UIElement target )
    {
      return (ControlTemplate) target.GetValue( TemplateProperty );
    }

    public static void SetIsVisible( UIElement target, bool value )
    {
      target.SetValue( IsVisibleProperty, value );
    }

    public static bool GetIsVisible( UIElement target )
    {
      return (bool) target.GetValue( IsVisibleProperty );
    }

    public static void SetInternalAdorner( DependencyObject target, ControlAdorner value )
    {
      target.SetValue( InternalAdornerProperty, value );
    }

    public static ControlAdorner GetInteranlAdorner( DependencyObject target )
    {
      return (ControlAdorner) target.GetValue( InternalAdornerProperty );
    }

    private static void OnTemplateChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      UpdateAdroner( (UIElement) d, GetIsVisible( (UIElement) d ), (ControlTemplate) e.NewValue, GetTemplateParameter( d ) );
    }

    private static void OnIsVisibleChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      UpdateAdroner( (UIElement) d, (bool) e.NewValue, GetTemplate( (UIElement) d ), GetTemplateParameter( d ) );
    }

    private static void OnTemplateParameterChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      UpdateAdroner( (UIElement) d, GetIsVisible( (UIElement) d ), GetTemplate( (UIElement) d ), e.NewValue );
    }

    private static void OnAdornedLoaded( object sender, RoutedEventArgs e )
    {
      FrameworkElement element = (FrameworkElement) sender;
      // Unsubscribes first so the handler runs once for each deferred update.
      element.Loaded -= OnAdornedLoaded;
      UpdateAdroner( element, GetIsVisible( element ), GetTemplate( element ), GetTemplateParameter( element ) );
    }

    private static void UpdateAdroner( UIElement adorned, bool isVisible, ControlTemplate controlTemplate, object parameter )
    {
      // There is no adorner layer before the element is in a visual tree with one; the change is
      // then applied again once the element is loaded.
      AdornerLayer layer = AdornerLayer.GetAdornerLayer( adorned );

      if( layer == null )
      {
        FrameworkElement element = adorned as FrameworkElement;
        // If the element is already loaded but still has no layer, nothing is queued, and the
        // change takes effect only on a later property change.
        if( element != null && !element.IsLoaded )
        {
          // Removing before adding keeps several early property changes from stacking several
          // handlers on the same element.
          element.Loaded -= OnAdornedLoaded;
          element.Loaded += OnAdornedLoaded;
        }
        return;
      }

      ControlAdorner progressAdorner = GetInteranlAdorner( adorned );

      if( progressAdorner == null )
      {
        // Both operands are bool, so the non-short-circuit & gives the same result as &&.
        if( controlTemplate != null & isVisible )
        {
          var adorner = new ControlAdorner( adorned );
          adorner.Child = new Control { Template = controlTemplate, Focusable = false };
          layer.Add( adorner );
          adorner.SetValue( ParameterProperty, parameter );
          SetInternalAdorner( adorned, adorner );
        }
      }
      else
      {
        // set the parameter
        progressAdorner.SetValue( ParameterProperty, parameter );

        // if it was visible
        if( controlTemplate != null & isVisible )
        {
          // ... now the template has been changed, so update it
          progressAdorner.Child.Template = controlTemplate;
        }
        else
        {
          // Hide the current Adoner
          progressAdorner.Child = null;
          layer.Remove( progressAdorner );
          SetInternalAdorner( adorned, null );
        }
      }
    }


  }


}
