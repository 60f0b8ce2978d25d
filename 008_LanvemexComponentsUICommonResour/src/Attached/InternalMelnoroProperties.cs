/*
 * Registers attached dependency properties owned by one static class and exposes each through a
 * static Get and Set pair that reads or writes the value stored on the target element. The class
 * holds no state of its own: every value lives on the element it is attached to, so styles,
 * templates, bindings and code all see the same per-element value. Registration runs once, when
 * the static readonly fields are initialized, before any accessor can use them. Four of the
 * properties inherit, so a value set on an ancestor is seen by descendants that supply none of
 * their own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.CommonResources.Attached
{
    /// <summary>
    /// Holds attached properties that styles and templates read and set on desktop controls. Each
    /// property has a static Get/Set pair so XAML can attach it as InternalMelnoroProperties.Name
    /// on any matching element.
    /// </summary>
    public static class InternalMelnoroProperties
    {
        #region 依赖性属性(Dependency Properties)

        /// <summary>
        /// The name string passed to RegisterAttached must match the suffix of the GetX and SetX
        /// accessors below, because XAML finds the attached syntax InternalMelnoroProperties.X
        /// through those method names.
        /// </summary>
        public static readonly DependencyProperty AllowDropProperty =
            DependencyProperty.RegisterAttached(
                        "AllowDrop",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// The default is written as 10.0 because a boxed default must be exactly the registered
        /// type, double; an int literal 10 would make registration throw when the class is first
        /// used.
        /// </summary>
        public static readonly DependencyProperty ButtonBlurRadiusProperty =
            DependencyProperty.RegisterAttached(
                        "ButtonBlurRadius",
                        typeof(double),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(10.0));

        public static readonly DependencyProperty ButtonContentMarginProperty =
            DependencyProperty.RegisterAttached(
                        "ButtonContentMargin",
                        typeof(Thickness),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Typed as object, so text, an element or a data item can all be stored; the getter hands
        /// it back uncast, and it reads null until something sets it.
        /// </summary>
        public static readonly DependencyProperty ButtonContentProperty =
            DependencyProperty.RegisterAttached(
                        "ButtonContent",
                        typeof(object),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Plain string slot with a null default, so readers get null rather than an empty string
        /// on elements where it was never set.
        /// </summary>
        public static readonly DependencyProperty ButtonIconResourceProperty =
            DependencyProperty.RegisterAttached(
                        "ButtonIconResource",
                        typeof(string),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Default is null, so anything that reads this command and runs it has to handle elements
        /// where no command was attached.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(
                        "Command",
                        typeof(ICommand),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached(
                        "CornerRadius",
                        typeof(CornerRadius),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        public static readonly DependencyProperty DraggingDirectionProperty =
            DependencyProperty.RegisterAttached(
                        "DraggingDirection",
                        typeof(ExpandDirection),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(null));

        /// <summary>
        /// A second, separate ICommand slot, so one element can carry both this and Command at the
        /// same time without one overwriting the other.
        /// </summary>
        public static readonly DependencyProperty EditingCommandProperty =
            DependencyProperty.RegisterAttached(
                        "EditingCommand",
                        typeof(ICommand),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Stores a reference to a ScrollViewer instance rather than a copy of its settings; the
        /// element keeps that viewer reachable for as long as the value stays set.
        /// </summary>
        public static readonly DependencyProperty HostScrollViewerProperty =
            DependencyProperty.RegisterAttached(
                        "HostScrollViewer",
                        typeof(ScrollViewer),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Nullable bool with a null default gives three states: null when nothing has decided,
        /// true, or false, so "never set" can be told apart from an explicit false.
        /// </summary>
        public static readonly DependencyProperty IsDataGridChildProperty =
            DependencyProperty.RegisterAttached(
                        "IsDataGridChild",
                        typeof(bool?),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Defaults to false, so elements read as not being a drag background until a setter or
        /// style turns it on.
        /// </summary>
        public static readonly DependencyProperty IsDragBackgroundProperty =
            DependencyProperty.RegisterAttached(
                        "IsDragBackground",
                        typeof(bool),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false; the value is stored per element, so each element keeps its own flag.
        /// </summary>
        public static readonly DependencyProperty IsDragOverProperty =
            DependencyProperty.RegisterAttached(
                        "IsDragOver",
                        typeof(bool),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(false));

        public static readonly DependencyProperty IsExpanderListViewProperty =
            DependencyProperty.RegisterAttached(
                        "IsExpanderListView",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(false));

        /// <summary>
        /// FrameworkPropertyMetadata is used because only it accepts the Inherits option; setting
        /// true on a container makes every descendant read true through GetIsLayoutMode unless the
        /// descendant has its own value.
        /// </summary>
        public static readonly DependencyProperty IsLayoutModeProperty =
            DependencyProperty.RegisterAttached(
                        "IsLayoutMode",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Inherits like IsLayoutMode: a value set on a container flows down to descendants, with
        /// false as the fallback when no ancestor sets it.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverDarkBackgroundProperty =
            DependencyProperty.RegisterAttached(
                        "IsMouseOverDarkBackground",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsMouseOverProperty =
            DependencyProperty.RegisterAttached(
                        "IsMouseOver",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.RegisterAttached(
                        "IsPressed",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(null));

        /// <summary>
        /// Defaults to false, so elements read as not dragged until something sets the flag on
        /// them.
        /// </summary>
        public static readonly DependencyProperty IsScrollBarDraggedProperty =
            DependencyProperty.RegisterAttached(
                        "IsScrollBarDragged",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(false));

        /// <summary>
        /// Its accessors take UIElement, not DependencyObject, so only UIElement-derived objects
        /// can carry it; the default is false.
        /// </summary>
        public static readonly DependencyProperty IsValidDropTargetProperty =
            DependencyProperty.RegisterAttached(
                        "IsValidDropTarget",
                        typeof(bool),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false and does not inherit, so it must be set on each element that should
        /// read true.
        /// </summary>
        public static readonly DependencyProperty MarginResetableProperty =
            DependencyProperty.RegisterAttached(
                        "MarginResetable",
                        typeof(bool),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(false));

        /// <summary>
        /// Enum default MouseAction.None, so unset elements report no mouse action instead of
        /// failing the unboxing cast in the getter.
        /// </summary>
        public static readonly DependencyProperty MouseActionProperty =
            DependencyProperty.RegisterAttached(
                        "MouseAction",
                        typeof(MouseAction),
                        typeof(InternalMelnoroProperties),
                        new PropertyMetadata(MouseAction.None));

        /// <summary>
        /// Inherits with a default of zero on all four sides; for example, setting Thickness(5) on
        /// a panel makes a child that sets nothing read Thickness(5,5,5,5) from GetNewMargin.
        /// </summary>
        public static readonly DependencyProperty NewMarginProperty =
            DependencyProperty.RegisterAttached(
                        "NewMargin",
                        typeof(Thickness),
                        typeof(InternalMelnoroProperties), new FrameworkPropertyMetadata(new Thickness(0, 0, 0, 0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Defaults to true, so the shadow is on for every element until a setter or style sets it
        /// to false.
        /// </summary>
        public static readonly DependencyProperty ShowShadowEffectProperty =
            DependencyProperty.RegisterAttached(
                        "ShowShadowEffect",
                        typeof(bool),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(true));

        public static readonly DependencyProperty StyleResourceKeyProperty =
            DependencyProperty.RegisterAttached(
                        "StyleResourceKey",
                        typeof(string),
                        typeof(InternalMelnoroProperties), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Thickness(0) sets all four sides to 0, the same default as NewMargin, and the value
        /// inherits down the tree the same way.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarMarginProperty =
            DependencyProperty.RegisterAttached(
                        "VerticalScrollBarMargin",
                        typeof(Thickness),
                        typeof(InternalMelnoroProperties), new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.Inherits));


        #endregion

        #region 依赖性属性的访问器(Dependency Properties Accessor)

        /// <summary>
        /// Each getter returns the effective value: a value set through the matching setter
        /// normally wins over style and inherited values, and the registered default is used only
        /// when nothing else supplies one. The element argument must not be null, since GetValue is
        /// called on it directly.
        /// </summary>
        public static bool GetAllowDrop(DependencyObject obj)
        {
            return (bool)obj.GetValue(AllowDropProperty);
        }

        /// <summary>
        /// Returns 10.0 on any element where nothing has set or styled the radius.
        /// </summary>
        public static double GetButtonBlurRadius(DependencyObject obj)
        {
            return (double)obj.GetValue(ButtonBlurRadiusProperty);
        }

        /// <summary>
        /// No cast is applied, so callers get back whatever object was stored, or null when unset.
        /// </summary>
        public static object GetButtonContent(DependencyObject dp)
        {
            return dp.GetValue(ButtonContentProperty);
        }

        public static Thickness GetButtonContentMargin(DependencyObject dp)
        {
            return (Thickness)dp.GetValue(ButtonContentMarginProperty);
        }

        public static string GetButtonIconResource(DependencyObject dp)
        {
            return (string)dp.GetValue(ButtonIconResourceProperty);
        }

        /// <summary>
        /// Returns null when no command was attached, so check before calling CanExecute or
        /// Execute.
        /// </summary>
        public static ICommand GetCommand(DependencyObject dp)
        {
            return (ICommand)dp.GetValue(CommandProperty);
        }

        public static CornerRadius GetCornerRadius(DependencyObject dp)
        {
            return (CornerRadius)dp.GetValue(CornerRadiusProperty);
        }

        public static ExpandDirection GetDraggingDirection(DependencyObject obj)
        {
            return (ExpandDirection)obj.GetValue(DraggingDirectionProperty);
        }

        public static ICommand GetEditingCommand(DependencyObject dp)
        {
            return (ICommand)dp.GetValue(EditingCommandProperty);
        }

        /// <summary>
        /// Hands back the stored ScrollViewer reference itself, or null when nothing has been
        /// attached.
        /// </summary>
        public static ScrollViewer GetHostScrollViewer(DependencyObject obj)
        {
            return (ScrollViewer)obj.GetValue(HostScrollViewerProperty);
        }

        /// <summary>
        /// The cast to bool? lets the null default come back as null instead of throwing; callers
        /// pick their own fallback, e.g. GetIsDataGridChild(x) ?? false.
        /// </summary>
        public static bool? GetIsDataGridChild(DependencyObject obj)
        {
            return (bool?)obj.GetValue(IsDataGridChildProperty);
        }

        public static bool GetIsDragBackground(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDragBackgroundProperty);
        }

        public static bool GetIsDragOver(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDragOverProperty);
        }

        public static bool GetIsExpanderListView(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsExpanderListViewProperty);
        }

        /// <summary>
        /// Because the property inherits, this can return true on an element that never had it set,
        /// when some ancestor set it.
        /// </summary>
        public static bool GetIsLayoutMode(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsLayoutModeProperty);
        }

        public static bool GetIsMouseOver(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsMouseOverProperty);
        }

        /// <summary>
        /// Also inherited, so the result may come from the nearest ancestor that set it rather than
        /// from this element.
        /// </summary>
        public static bool GetIsMouseOverDarkBackground(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseOverDarkBackgroundProperty);
        }

        public static bool GetIsPressed(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsPressedProperty);
        }

        public static bool GetIsScrollBarDragged(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsScrollBarDraggedProperty);
        }

        /// <summary>
        /// The UIElement parameter also limits where XAML lets this attached property appear, since
        /// the parser takes the target type from the accessor signature.
        /// </summary>
        public static bool GetIsValidDropTarget(UIElement element)
        {
            return (bool)element.GetValue(IsValidDropTargetProperty);
        }

        public static bool GetMarginResetable(DependencyObject obj)
        {
            return (bool)obj.GetValue(MarginResetableProperty);
        }

        /// <summary>
        /// Returns MouseAction.None until a value is set on this element.
        /// </summary>
        public static MouseAction GetMouseAction(DependencyObject obj)
        {
            return (MouseAction)obj.GetValue(MouseActionProperty);
        }

        /// <summary>
        /// Inherited: a child reads the nearest ancestor's margin, or zero on every side if no
        /// ancestor set one.
        /// </summary>
        public static Thickness GetNewMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(NewMarginProperty);
        }

        /// <summary>
        /// Returns true unless false was set or styled on this element; the property does not
        /// inherit.
        /// </summary>
        public static bool GetShowShadowEffect(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowShadowEffectProperty);
        }

        public static string GetStyleResourceKey(DependencyObject dp)
        {
            return (string)dp.GetValue(StyleResourceKeyProperty);
        }

        /// <summary>
        /// Inherited like NewMargin, so a value set high in the tree applies to every descendant
        /// that does not override it.
        /// </summary>
        public static Thickness GetVerticalScrollBarMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(VerticalScrollBarMarginProperty);
        }

        /// <summary>
        /// Each setter stores a local value, which raises change notification so bindings and
        /// triggers reading the property update; SetValue also checks it is called on the element's
        /// own thread and throws otherwise.
        /// </summary>
        public static void SetAllowDrop(DependencyObject obj, bool value)
        {
            obj.SetValue(AllowDropProperty, value);
        }

        /// <summary>
        /// No validation callback was registered, so any double is stored as given, negative values
        /// included.
        /// </summary>
        public static void SetButtonBlurRadius(DependencyObject obj, double value)
        {
            obj.SetValue(ButtonBlurRadiusProperty, value);
        }

        /// <summary>
        /// Accepts any object, null included; a null stored here is a local value and still
        /// overrides styles.
        /// </summary>
        public static void SetButtonContent(DependencyObject dp, object value)
        {
            dp.SetValue(ButtonContentProperty, value);
        }

        public static void SetButtonContentMargin(DependencyObject dp, Thickness value)
        {
            dp.SetValue(ButtonContentMarginProperty, value);
        }

        public static void SetButtonIconResource(DependencyObject dp, string value)
        {
            dp.SetValue(ButtonIconResourceProperty, value);
        }

        /// <summary>
        /// Passing null stores a local null, which overrides a command a style would supply;
        /// ClearValue, not this setter, puts the default back.
        /// </summary>
        public static void SetCommand(DependencyObject dp, ICommand value)
        {
            dp.SetValue(CommandProperty, value);
        }

        public static void SetCornerRadius(DependencyObject dp, CornerRadius value)
        {
            dp.SetValue(CornerRadiusProperty, value);
        }

        public static void SetDraggingDirection(DependencyObject obj, ExpandDirection value)
        {
            obj.SetValue(DraggingDirectionProperty, value);
        }

        public static void SetEditingCommand(DependencyObject dp, ICommand value)
        {
            dp.SetValue(EditingCommandProperty, value);
        }

        /// <summary>
        /// Keeps a reference to the given viewer on the element until it is replaced or cleared.
        /// </summary>
        public static void SetHostScrollViewer(DependencyObject obj, ScrollViewer value)
        {
            obj.SetValue(HostScrollViewerProperty, value);
        }

        /// <summary>
        /// Storing null here reads the same as the default but, as a local value, blocks a style
        /// from supplying true or false.
        /// </summary>
        public static void SetIsDataGridChild(DependencyObject obj, bool? value)
        {
            obj.SetValue(IsDataGridChildProperty, value);
        }

        public static void SetIsDragBackground(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDragBackgroundProperty, value);
        }

        public static void SetIsDragOver(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDragOverProperty, value);
        }

        public static void SetIsExpanderListView(DependencyObject obj, bool value)
        {
            obj.SetValue(IsExpanderListViewProperty, value);
        }

        /// <summary>
        /// Setting this on a container changes what every descendant without its own value reads,
        /// because the property inherits.
        /// </summary>
        public static void SetIsLayoutMode(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLayoutModeProperty, value);
        }

        public static void SetIsMouseOver(DependencyObject dp, bool value)
        {
            dp.SetValue(IsMouseOverProperty, value);
        }

        public static void SetIsMouseOverDarkBackground(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseOverDarkBackgroundProperty, value);
        }

        public static void SetIsPressed(DependencyObject dp, bool value)
        {
            dp.SetValue(IsPressedProperty, value);
        }

        public static void SetIsScrollBarDragged(DependencyObject obj, bool value)
        {
            obj.SetValue(IsScrollBarDraggedProperty, value);
        }

        /// <summary>
        /// Only UIElement-derived targets can be passed, matching the getter's parameter type.
        /// </summary>
        public static void SetIsValidDropTarget(UIElement element, bool value)
        {
            element.SetValue(IsValidDropTargetProperty, value);
        }

        public static void SetMarginResetable(DependencyObject obj, bool value)
        {
            obj.SetValue(MarginResetableProperty, value);
        }

        /// <summary>
        /// The enum value is boxed and stored as is; MouseAction.None puts back the default reading
        /// but as a local value.
        /// </summary>
        public static void SetMouseAction(DependencyObject obj, MouseAction value)
        {
            obj.SetValue(MouseActionProperty, value);
        }

        /// <summary>
        /// Setting this on a parent propagates the margin to every descendant that does not set its
        /// own.
        /// </summary>
        public static void SetNewMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(NewMarginProperty, value);
        }

        /// <summary>
        /// Pass false to turn the shadow off on this element; calling ClearValue instead brings the
        /// true default back.
        /// </summary>
        public static void SetShowShadowEffect(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowShadowEffectProperty, value);
        }

        public static void SetStyleResourceKey(DependencyObject dp, string value)
        {
            dp.SetValue(StyleResourceKeyProperty, value);
        }

        /// <summary>
        /// Like NewMargin, a value set here on a container reaches every descendant that sets none
        /// of its own.
        /// </summary>
        public static void SetVerticalScrollBarMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(VerticalScrollBarMarginProperty, value);
        }

        #endregion
    }
}
