/*
 * Declares a set of attached dependency properties, with typed getters and setters for styles and
 * templates to read and set. None of the registrations has a change callback, so nothing in this
 * class reacts to a value; each pair of methods only stores a value on the given object and reads
 * it back. Several properties use value inheritance, so a value set on an ancestor reaches every
 * descendant that has no value of its own. Some use nullable bools so that null can mean the
 * property was never set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanvemex.Components.UI.CommonResources.Attached
{
  public static class MelnoroProperties
  {
    /// <summary>
    /// Inherits: setting DarkBackground to true on a container makes GetDarkBackground return true
    /// for every descendant without its own value, while the default is false.
    /// </summary>
    public static readonly DependencyProperty DarkBackgroundProperty = DependencyProperty.RegisterAttached( "DarkBackground", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );

    /// <summary>
    /// Defaults to string.Empty rather than null, so GetDefaultText returns an empty string on
    /// objects where nothing was set.
    /// </summary>
    public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.RegisterAttached( "DefaultText", typeof( string ), typeof( MelnoroProperties ), new UIPropertyMetadata( string.Empty ) );

    /// <summary>
    /// NaN by default marks an unset size; callers must test with double.IsNaN, because NaN never
    /// compares equal to itself.
    /// </summary>
    public static readonly DependencyProperty IconAreaHeightProperty = DependencyProperty.RegisterAttached( "IconAreaHeight", typeof( double ), typeof( MelnoroProperties ), new PropertyMetadata( double.NaN ) );

    /// <summary>
    /// Same NaN default as IconAreaHeight; the two are independent, so one may be set while the
    /// other stays NaN.
    /// </summary>
    public static readonly DependencyProperty IconAreaWidthProperty = DependencyProperty.RegisterAttached( "IconAreaWidth", typeof( double ), typeof( MelnoroProperties ), new PropertyMetadata( double.NaN ) );

    /// <summary>
    /// Stores only a string with a null default, unlike DefaultText, which defaults to an empty
    /// string.
    /// </summary>
    public static readonly DependencyProperty IconResourceProperty = DependencyProperty.RegisterAttached( "IconResource", typeof( string ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( null ) );

    /// <summary>
    /// BindsTwoWayByDefault: a binding on this property written without an explicit Mode pushes
    /// changes back to its source. It is registered as bool with default false.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.RegisterAttached( "IsChecked", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

    /// <summary>
    /// A bool? with Inherits and a null default, so a descendant can tell three states apart: true
    /// or false set on itself or an ancestor, or null when nothing up the tree set it.
    /// </summary>
    public static readonly DependencyProperty IsColorPatchProperty = DependencyProperty.RegisterAttached( "IsColorPatch", typeof( bool? ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.Inherits ) );

    /// <summary>
    /// Inherited, so setting it once on a container marks every element inside it that has no value
    /// of its own.
    /// </summary>
    public static readonly DependencyProperty IsComboBoxInPopupProperty = DependencyProperty.RegisterAttached( "IsComboBoxInPopup", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );

    /// <summary>
    /// Not inherited, so only the object on which it is set reports true.
    /// </summary>
    public static readonly DependencyProperty IsCommentTextBoxProperty = DependencyProperty.RegisterAttached( "IsCommentTextBox", typeof( bool ), typeof( MelnoroProperties ), new UIPropertyMetadata( false ) );

    /// <summary>
    /// Nullable and not inherited; null is the default and stays distinct from an explicit false.
    /// </summary>
    public static readonly DependencyProperty IsDialogScrollViewerProperty = DependencyProperty.RegisterAttached( "IsDialogScrollViewer", typeof( bool? ), typeof( MelnoroProperties ), new UIPropertyMetadata( null ) );

    /// <summary>
    /// Plain non-inherited flag with default false; FrameworkPropertyMetadata is used here without
    /// options.
    /// </summary>
    public static readonly DependencyProperty IsHeadlineProperty = DependencyProperty.RegisterAttached( "IsHeadline", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false ) );

    public static readonly DependencyProperty IsMultiLineProperty = DependencyProperty.RegisterAttached( "IsMultiLine", typeof( bool ), typeof( MelnoroProperties ), new PropertyMetadata( false ) );

    /// <summary>
    /// Inherited like DarkBackground, with default false.
    /// </summary>
    public static readonly DependencyProperty IsRibbonProperty = DependencyProperty.RegisterAttached( "IsRibbon", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );

    public static readonly DependencyProperty IsRightProperty = DependencyProperty.RegisterAttached( "IsRight", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false ) );

    /// <summary>
    /// Nullable and inherited like IsColorPatch, so null from GetIsVerticalMenu means no ancestor
    /// set a value.
    /// </summary>
    public static readonly DependencyProperty IsVerticalMenuProperty = DependencyProperty.RegisterAttached( "IsVerticalMenu", typeof( bool? ),
                                                                                        typeof( MelnoroProperties ), new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.Inherits ) );

    /// <summary>
    /// Counterpart of IconResource, with the same string type and null default; nothing here links
    /// the two.
    /// </summary>
    public static readonly DependencyProperty SelectedIconResourceProperty = DependencyProperty.RegisterAttached( "SelectedIconResource", typeof( string ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( null ) );

    /// <summary>
    /// Identifies the SelectedItemTemplate attached dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedItemTemplateProperty = DependencyProperty.RegisterAttached( "SelectedItemTemplate", typeof( DataTemplate ), typeof( MelnoroProperties ), new PropertyMetadata( null ) );

    /// <summary>
    /// Not inherited; only the object it is set on returns true from GetShowAlphaChannel.
    /// </summary>
    public static readonly DependencyProperty ShowAlphaChannelProperty = DependencyProperty.RegisterAttached( "ShowAlphaChannel", typeof( bool ), typeof( MelnoroProperties ), new UIPropertyMetadata( false ) );

    /// <summary>
    /// Not inherited, so each object must carry its own value.
    /// </summary>
    public static readonly DependencyProperty ShowAsImageTextComboBoxProperty = DependencyProperty.RegisterAttached( "ShowAsImageTextComboBox", typeof( bool ), typeof( MelnoroProperties ), new PropertyMetadata( false ) );

    public static readonly DependencyProperty ShowAsPopupConfigProperty = DependencyProperty.RegisterAttached( "ShowAsPopupConfig", typeof( bool ), typeof( MelnoroProperties ), new PropertyMetadata( false ) );

    /// <summary>
    /// Inherited, so setting it on a container reaches every element below it that has no value of
    /// its own.
    /// </summary>
    public static readonly DependencyProperty ShowDataGridRowAsSublineProperty = DependencyProperty.RegisterAttached( "ShowDataGridRowAsSubline", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );

    /// <summary>
    /// Like IsHeadline and IsRight, a plain per-object flag with default false.
    /// </summary>
    public static readonly DependencyProperty SmallButtonProperty = DependencyProperty.RegisterAttached( "SmallButton", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false ) );

    /// <summary>
    /// Defaults to null; any string may be stored.
    /// </summary>
    public static readonly DependencyProperty TextDescriptionProperty = DependencyProperty.RegisterAttached( "TextDescription", typeof( string ), typeof( MelnoroProperties ), new UIPropertyMetadata( null ) );

    /// <summary>
    /// TextPosition.Right is the default, so GetTextPosition returns Right for objects that never
    /// set a value.
    /// </summary>
    public static readonly DependencyProperty TextPositionProperty = DependencyProperty.RegisterAttached( "TextPosition", typeof( TextPosition ), typeof( MelnoroProperties ), new PropertyMetadata( TextPosition.Right ) );

    /// <summary>
    /// Inherited, so setting it on an items control also reaches the elements inside it.
    /// </summary>
    public static readonly DependencyProperty UseIconItemsProperty = DependencyProperty.RegisterAttached( "UseIconItems", typeof( bool ), typeof( MelnoroProperties ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );



    /// <summary>
    /// Objects without a local value yield the nearest ancestor's value, or the default false,
    /// because the property inherits.
    /// </summary>
    public static bool GetDarkBackground( DependencyObject dp )
    {
      return (bool) dp.GetValue( DarkBackgroundProperty );
    }

    /// <summary>
    /// Returns the empty string, not null, when unset; null appears only when null was set
    /// explicitly.
    /// </summary>
    public static string GetDefaultText( DependencyObject obj )
    {
      return (string) obj.GetValue( DefaultTextProperty );
    }

    public static double GetIconAreaHeight( DependencyObject obj )
    {
      return (double) obj.GetValue( IconAreaHeightProperty );
    }

    public static double GetIconAreaWidth( DependencyObject obj )
    {
      return (double) obj.GetValue( IconAreaWidthProperty );
    }

    /// <summary>
    /// Returns null when unset.
    /// </summary>
    public static string GetIconResource( DependencyObject dp )
    {
      return (string) dp.GetValue( IconResourceProperty );
    }

    /// <summary>
    /// The stored value is a boxed bool, so this bool? result is never null; it is false when
    /// unset.
    /// </summary>
    public static bool? GetIsChecked( DependencyObject dp )
    {
      return (bool?) dp.GetValue( IsCheckedProperty );
    }

    /// <summary>
    /// Null here means that neither the object nor any ancestor set IsColorPatch.
    /// </summary>
    public static bool? GetIsColorPatch( DependencyObject dp )
    {
      return (bool?) dp.GetValue( IsColorPatchProperty );
    }

    /// <summary>
    /// Because the property inherits, this returns true for every element below a container on
    /// which the flag was set.
    /// </summary>
    public static bool GetIsComboBoxInPopup( DependencyObject obj )
    {
      return (bool) obj.GetValue( IsComboBoxInPopupProperty );
    }

    /// <summary>
    /// Gets a value indicating whether [is comment text box].
    /// </summary>
    /// <param name="obj">The obj.</param>
    public static bool GetIsCommentTextBox( DependencyObject obj )
    {
      return (bool) obj.GetValue( IsCommentTextBoxProperty );
    }

    /// <summary> 
    /// Gets the IsDialogScrollViewer
    /// </summary>
    /// <param name="obj">The dependency object.</param> 
    public static bool? GetIsDialogScrollViewer( DependencyObject obj )
    {
      // Null when unset; there is no inherited value to fall back on.
      return (bool?) obj.GetValue( IsDialogScrollViewerProperty );
    }

    public static bool GetIsHeadline( DependencyObject dp )
    {
      return (bool) dp.GetValue( IsHeadlineProperty );
    }

    /// <summary>
    /// Default false; the property does not inherit, so only the object itself counts.
    /// </summary>
    public static bool GetIsMultiLine( DependencyObject obj )
    {
      return (bool) obj.GetValue( IsMultiLineProperty );
    }

    /// <summary>
    /// Reads the inherited value, so a control deep inside a container marked with IsRibbon also
    /// returns true.
    /// </summary>
    public static bool GetIsRibbon( DependencyObject obj )
    {
      return (bool) obj.GetValue( IsRibbonProperty );
    }


    public static bool GetIsRight( DependencyObject dp )
    {
      return (bool) dp.GetValue( IsRightProperty );
    }

    /// <summary>
    /// Gets a value indicating whether vertical menu control.
    /// </summary>
    /// <param name="dp">The dp.</param>
    public static bool? GetIsVerticalMenu( DependencyObject dp )
    {
      // A check written as == true treats null the same as false.
      return (bool?) dp.GetValue( IsVerticalMenuProperty );
    }

    public static string GetSelectedIconResource( DependencyObject dp )
    {
      return (string) dp.GetValue( SelectedIconResourceProperty );
    }

    /// <summary>
    /// Gets the SelectedItemTemplate
    /// </summary>
    public static DataTemplate GetSelectedItemTemplate( DependencyObject obj )
    {
      // Null unless a DataTemplate was set.
      return (DataTemplate) obj.GetValue( SelectedItemTemplateProperty );
    }

    /// <summary>
    /// Gets a value indicating whether [show alpha channel].
    /// </summary>
    /// <param name="obj">The dependency object.</param>
    public static bool GetShowAlphaChannel( DependencyObject obj )
    {
      return (bool) obj.GetValue( ShowAlphaChannelProperty );
    }

    /// <summary>
    /// Gets a value indicating whether [show as image text combo box].
    /// <para>Loads a template explicitly for layoutboxes with image - table selection</para>
    /// </summary>
    /// <param name="obj">The obj.</param>
    public static bool GetShowAsImageTextComboBox( DependencyObject obj )
    {
      return (bool) obj.GetValue( ShowAsImageTextComboBoxProperty );
    }

    public static bool GetShowAsPopupConfig( DependencyObject obj )
    {
      return (bool) obj.GetValue( ShowAsPopupConfigProperty );
    }


    /// <summary>
    /// Returns the nearest ancestor's value when the object has none of its own.
    /// </summary>
    public static bool GetShowDataGridRowAsSubline( DependencyObject obj )
    {
      return (bool) obj.GetValue( ShowDataGridRowAsSublineProperty );
    }

    public static bool GetSmallButton( DependencyObject dp )
    {
      return (bool) dp.GetValue( SmallButtonProperty );
    }

    public static string GetTextDescription( DependencyObject dp )
    {
      return (string) dp.GetValue( TextDescriptionProperty );
    }


    public static TextPosition GetTextPosition( DependencyObject obj )
    {
      return (TextPosition) obj.GetValue( TextPositionProperty );
    }

    /// <summary>
    ///   <para>Determines whether icons are used in a items (e.g.listbox) or not.</para>
    ///   <para>False: for listbox with icon items, you must use ListBox.ItemsSource instead of ListBox.Items.Add</para>
    ///   <para>True: can be used for icon items with ListBox.Items.Add (convenience)</para>
    /// </summary>
    /// <param name="obj">The dependency object.</param>
    public static bool GetUseIconItems( DependencyObject obj )
    {
      return (bool) obj.GetValue( UseIconItemsProperty );
    }



    /// <summary>
    /// A local value set here overrides any inherited value for this object and, through
    /// inheritance, for its descendants.
    /// </summary>
    public static void SetDarkBackground( DependencyObject dp, bool value )
    {
      dp.SetValue( DarkBackgroundProperty, value );
    }

    public static void SetDefaultText( DependencyObject obj, string value )
    {
      obj.SetValue( DefaultTextProperty, value );
    }

    /// <summary>
    /// Setting NaN restores the unset meaning without clearing the local value.
    /// </summary>
    public static void SetIconAreaHeight( DependencyObject obj, double value )
    {
      obj.SetValue( IconAreaHeightProperty, value );
    }

    public static void SetIconAreaWidth( DependencyObject obj, double value )
    {
      obj.SetValue( IconAreaWidthProperty, value );
    }

    public static void SetIconResource( DependencyObject dp, string value )
    {
      dp.SetValue( IconResourceProperty, value );
    }

    /// <summary>
    /// A true or false argument is boxed as a plain bool and stored.
    /// </summary>
    public static void SetIsChecked( DependencyObject dp, bool? value )
    {
      dp.SetValue( IsCheckedProperty, value );
    }

    /// <summary>
    /// Passing null stores null as a local value, which also stops a value inherited from an
    /// ancestor from reaching this object.
    /// </summary>
    public static void SetIsColorPatch( DependencyObject dp, bool? value )
    {
      dp.SetValue( IsColorPatchProperty, value );
    }

    public static void SetIsComboBoxInPopup( DependencyObject obj, bool value )
    {
      obj.SetValue( IsComboBoxInPopupProperty, value );
    }

    /// <summary>
    /// Sets the is comment text box.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetIsCommentTextBox( DependencyObject obj, bool value )
    {
      obj.SetValue( IsCommentTextBoxProperty, value );
    }

    /// <summary> 
    /// Sets the IsDialogScrollViewer 
    /// </summary>
    public static void SetIsDialogScrollViewer( DependencyObject obj, bool? value )
    {
      // Null may be passed to store the unset state explicitly.
      obj.SetValue( IsDialogScrollViewerProperty, value );
    }

    public static void SetIsHeadline( DependencyObject dp, bool value )
    {
      dp.SetValue( IsHeadlineProperty, value );
    }

    public static void SetIsMultiLine( DependencyObject obj, bool value )
    {
      obj.SetValue( IsMultiLineProperty, value );
    }

    public static void SetIsRibbon( DependencyObject obj, bool value )
    {
      obj.SetValue( IsRibbonProperty, value );
    }

    public static void SetIsRight( DependencyObject dp, bool value )
    {
      dp.SetValue( IsRightProperty, value );
    }

    /// <summary>
    /// Sets a value indicating whether vertival menu control.
    /// </summary>
    /// <param name="dp">The dp.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetIsVerticalMenu( DependencyObject dp, bool? value )
    {
      // Like SetIsColorPatch, a null set locally hides an inherited value.
      dp.SetValue( IsVerticalMenuProperty, value );
    }

    public static void SetSelectedIconResource( DependencyObject dp, string value )
    {
      dp.SetValue( SelectedIconResourceProperty, value );
    }

    /// <summary>
    /// Sets the SelectedItemTemplate
    /// </summary>
    public static void SetSelectedItemTemplate( DependencyObject obj, DataTemplate value )
    {
      obj.SetValue( SelectedItemTemplateProperty, value );
    }

    /// <summary>
    /// Sets a value indicating whether [show alpha channel].
    /// </summary>
    /// <param name="obj">The dependency object.</param>
    /// <param name="value">The value.</param>
    public static void SetShowAlphaChannel( DependencyObject obj, bool value )
    {
      obj.SetValue( ShowAlphaChannelProperty, value );
    }

    /// <summary>
    /// Sets a value indicating whether [show as image text combo box].
    /// <para>Loads a template explicitly for layoutboxes with image - table selection</para>
    /// </summary>
    /// <param name="obj">The dependency object.</param>
    /// <param name="value">The value.</param>
    public static void SetShowAsImageTextComboBox( DependencyObject obj, bool value )
    {
      obj.SetValue( ShowAsImageTextComboBoxProperty, value );
    }

    /// <summary>
    /// Sets a value indicating whether [show as popup config].
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetShowAsPopupConfig( DependencyObject obj, bool value )
    {
      obj.SetValue( ShowAsPopupConfigProperty, value );
    }

    /// <summary>
    /// A value set on a container reaches its descendants through inheritance unless they set their
    /// own.
    /// </summary>
    public static void SetShowDataGridRowAsSubline( DependencyObject obj, bool value )
    {
      obj.SetValue( ShowDataGridRowAsSublineProperty, value );
    }

    public static void SetSmallButton( DependencyObject dp, bool value )
    {
      dp.SetValue( SmallButtonProperty, value );
    }

    public static void SetTextDescription( DependencyObject dp, string value )
    {
      dp.SetValue( TextDescriptionProperty, value );
    }

    public static void SetTextPosition( DependencyObject obj, TextPosition value )
    {
      obj.SetValue( TextPositionProperty, value );
    }

    /// <summary>
    ///   <para>Determines whether icons are used in a items (e.g.listbox) or not.</para>
    ///   <para>False: for listbox with icon items, you must use ListBox.ItemsSource instead of ListBox.Items.Add</para>
    ///   <para>True: can be used for icon items with ListBox.Items.Add (convenience)</para>
    /// </summary>
    /// <param name="obj">The dependency object.</param>
    /// <param name="value">The value.</param>
    public static void SetUseIconItems( DependencyObject obj, bool value )
    {
      // Setting it on a parent is enough, since the property inherits to its descendants.
      obj.SetValue( UseIconItemsProperty, value );
    }


  }

}
