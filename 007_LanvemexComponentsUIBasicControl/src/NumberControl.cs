/*
 * Implements a numeric spin box: a templated text box plus up and down repeat buttons that edit a
 * nullable double. Typed text is parsed into a private working value on every text change and
 * mirrored to DirectValue. That value is committed to Value only when focus leaves the control or
 * Return is pressed, and only if the text box's validation accepts the text. Escape restores the
 * last accepted value. Range, decimal places, step size, default text and validation are copied as
 * TextBoxBehavior attached properties onto the text box, so most handlers depend on
 * OnApplyTemplate having found that part first.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.CommonResources.Attached;
using Lanvemex.Components.UI.CommonResources.Behavior;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// The control template is expected to provide these named parts. Without the text box, the
    /// text features are skipped and formatted output goes to ValueString instead. The buttons are
    /// wired only when both of them are found.
    /// </summary>
    [TemplatePart(Name = ButtonUpName, Type = typeof(System.Windows.Controls.Primitives.RepeatButton))]
    [TemplatePart(Name = ButtonDownName, Type = typeof(System.Windows.Controls.Primitives.RepeatButton))]
    [TemplatePart(Name = TextBoxName, Type = typeof(TextBox))]
    public class NumberControl : Control
    {
        /// <summary>
        /// Chooses whether a step adds or subtracts StepSize. When there is no current value, it
        /// also chooses the seed: Minimum when increasing, Maximum when decreasing.
        /// </summary>
        public enum ChangeDirection
        {
            Increase,
            Decrease
        }

        public static readonly DependencyProperty CanBeNullProperty;
        public static readonly DependencyProperty CultureProperty;
        public static readonly DependencyProperty DecimalPlacesProperty;
        public static readonly DependencyProperty DefaultValueProperty;
        /// <summary>
        /// Two-way by default and written by the InternalValue setter, so it follows the parsed
        /// text on every keystroke, before anything is committed to Value.
        /// </summary>
        public static readonly DependencyProperty DirectValueProperty;
        public static readonly DependencyProperty IsMaximumReachedProperty;
        public static readonly DependencyProperty IsMinimumReachedProperty;
        public static readonly DependencyProperty MaximumProperty;
        public static readonly DependencyProperty MinimumProperty;
        public static readonly DependencyProperty StepSizeProperty;
        public static readonly DependencyProperty ValidationProperty;
        /// <summary>
        /// The committed value. It is written on focus loss, Return, Escape or a step, and it
        /// changes only to a value that passed validation (or null when empty input is allowed).
        /// </summary>
        public static readonly DependencyProperty ValueProperty;
        /// <summary>
        /// Has no public setter. UpdateValueString writes it only when the template has no text
        /// box.
        /// </summary>
        public static readonly DependencyProperty ValueStringProperty;
        private const string ButtonDownName = "PART_ButtonDown";
        private const string ButtonUpName = "PART_ButtonUp";
        private const int DefaultDecimalPlaces = 0;
        private const double DefaultStepSize = 1;
        private const string TextBoxName = "PART_InputField";
        /// <summary>
        /// Both commands are created in the static constructor, and class-level command bindings
        /// route them to ChangeValueByStepSize.
        /// </summary>
        private static readonly RoutedCommand decreaseCommand;
        private static readonly RoutedCommand increaseCommand;
        /// <summary>
        /// Cleared while OnTextChanged stores a parsed value, so that an UpdateValueString reached
        /// during that store does not overwrite the text the user is still typing.
        /// </summary>
        private bool doTextBoxUpdates = true;
        private System.Windows.Controls.Primitives.RepeatButton buttonDown;
        private System.Windows.Controls.Primitives.RepeatButton buttonUp;
        /// <summary>
        /// Set while UpdateValueString writes the text box, so the resulting TextChanged does not
        /// parse the formatted text back into the working value.
        /// </summary>
        private bool doIgnoreNextTextChangeEvent;
        /// <summary>
        /// Working value behind InternalValue. It can run ahead of Value while the user types, and
        /// it is reset from Value whenever a change is committed or reverted.
        /// </summary>
        private double? internalValue;
        /// <summary>
        /// Becomes true only once a Maximum change callback has run. It has to be set together with
        /// isMinimumSet (or Validation must be set) before a Value change reformats the text.
        /// </summary>
        private bool isMaximumSet;
        private bool isMinimumSet;
        /// <summary>
        /// Last value that passed validation. Escape and rejected input fall back to it.
        /// </summary>
        private double? lastValidValue;
        /// <summary>
        /// Replaced on every formatting call by a fresh clone of the culture's format with
        /// NumberDecimalDigits set to DecimalPlaces.
        /// </summary>
        private NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
        private TextBox textBox;

        /// <summary>
        ///     Gets the command which decreases the value by the step size.
        /// </summary>
        public static RoutedCommand DecreaseCommand => decreaseCommand;

        /// <summary>
        ///     Gets the command which increases the value by the step size.
        /// </summary>
        public static RoutedCommand IncreaseCommand => increaseCommand;

        /// <summary>
        /// Registers every dependency property, the two routed commands with their Up and Down key
        /// gestures, the default style key and a class-wide mouse-down handler for all instances.
        /// </summary>
        static NumberControl()
        {
            #region Register properties

            CanBeNullProperty = DependencyProperty.Register("CanBeNull",
                                                            typeof(bool),
                                                            typeof(NumberControl),
                                                            new PropertyMetadata(false, OnCanBeNullChanged));
            // The default is CultureInfo.CurrentCulture as it stands when the type is first
            // initialised; later culture changes on the thread do not alter this default.
            CultureProperty = DependencyProperty.Register("Culture",
                                                          typeof(CultureInfo),
                                                          typeof(NumberControl),
                                                          new FrameworkPropertyMetadata(CultureInfo.CurrentCulture,
                                                                                        OnCultureChanged));
            // ValidateDecimalPlaces rejects negative counts, so GetSmallestStepSize is never
            // called with a negative value from coercion.
            DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces",
                                                                typeof(int),
                                                                typeof(NumberControl),
                                                                new FrameworkPropertyMetadata(DefaultDecimalPlaces,
                                                                                              OnDecimalPlacesChanged),
                                                                ValidateDecimalPlaces);
            DefaultValueProperty = DependencyProperty.Register("DefaultValue",
                                                               typeof(double?),
                                                               typeof(NumberControl),
                                                               new PropertyMetadata(null,
                                                                                    OnDefaultValueChanged));
            // The change callback assigns the new value back to the same property. Because it is
            // the same value, this does not raise another change.
            DirectValueProperty = DependencyProperty.Register("DirectValue",
                                                              typeof(double?),
                                                              typeof(NumberControl),
                                                              new FrameworkPropertyMetadata(null, OnDirectValue)
                                                              {
                                                                  BindsTwoWayByDefault = true,
                                                                  DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                              });
            IsMaximumReachedProperty = DependencyProperty.Register("IsMaximumReached",
                                                                   typeof(bool),
                                                                   typeof(NumberControl),
                                                                   new FrameworkPropertyMetadata(false));
            IsMinimumReachedProperty = DependencyProperty.Register("IsMinimumReached",
                                                                   typeof(bool),
                                                                   typeof(NumberControl),
                                                                   new FrameworkPropertyMetadata(false));
            // NaN marks "no maximum". Any comparison with NaN is false, so IsMaximumReached stays
            // false until a real bound is set; the same holds for Minimum.
            MaximumProperty = DependencyProperty.Register("Maximum",
                                                          typeof(double),
                                                          typeof(NumberControl),
                                                          new FrameworkPropertyMetadata(double.NaN,
                                                                                        OnMaximumChanged,
                                                                                        CoerceMaximum));
            MinimumProperty = DependencyProperty.Register("Minimum",
                                                          typeof(double),
                                                          typeof(NumberControl),
                                                          new FrameworkPropertyMetadata(double.NaN,
                                                                                        OnMinimumChanged,
                                                                                        CoerceMinimum));
            // ValidateStepSize rejects zero, negative and NaN steps, so setting one throws an
            // ArgumentException. Valid steps are then coerced to the decimal grid by
            // CoerceStepSize.
            StepSizeProperty = DependencyProperty.Register("StepSize",
                                                           typeof(double),
                                                           typeof(NumberControl),
                                                           new PropertyMetadata(DefaultStepSize,
                                                                                OnStepSizeChanged,
                                                                                CoerceStepSize),
                                                           ValidateStepSize);
            ValidationProperty = DependencyProperty.Register("Validation",
                                                             typeof(IValidation),
                                                             typeof(NumberControl),
                                                             new PropertyMetadata(null,
                                                                                  OnValidationChanged));
            ValueProperty = DependencyProperty.Register("Value",
                                                        typeof(double?),
                                                        typeof(NumberControl),
                                                        new FrameworkPropertyMetadata(null, OnValueChanged)
                                                        {
                                                            BindsTwoWayByDefault = true,
                                                            DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                        });
            ValueStringProperty = DependencyProperty.Register("ValueString",
                                                              typeof(string),
                                                              typeof(NumberControl),
                                                              new FrameworkPropertyMetadata());

            #endregion

            #region Routed commands registration

            NumberControl.decreaseCommand = new RoutedCommand("IncreaseCommand", typeof(NumberControl));
            NumberControl.increaseCommand = new RoutedCommand("IncreaseCommand", typeof(NumberControl));
            // The class command binding lets IncreaseCommand and DecreaseCommand, invoked from
            // anywhere inside the control, reach ChangeValueByStepSize on the instance that raised
            // them.
            CommandManager.RegisterClassCommandBinding(typeof(NumberControl),
                                                       new CommandBinding(NumberControl.increaseCommand,
                                                                          OnIncreaseCommand));
            // Binds the Up arrow key to IncreaseCommand and the Down arrow key to DecreaseCommand
            // at class level. OnPreviewKeyDown also handles both keys directly.
            CommandManager.RegisterClassInputBinding(typeof(NumberControl),
                                                     new InputBinding(NumberControl.increaseCommand, new KeyGesture(Key.Up)));
            CommandManager.RegisterClassCommandBinding(typeof(NumberControl),
                                                       new CommandBinding(NumberControl.decreaseCommand,
                                                                          OnDecreaseCommand));
            CommandManager.RegisterClassInputBinding(typeof(NumberControl),
                                                     new InputBinding(NumberControl.decreaseCommand, new KeyGesture(Key.Down)));

            #endregion

            #region Metadata stuff

            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberControl), new FrameworkPropertyMetadata(typeof(NumberControl)));
            // Registered with handledEventsToo set to true, so it runs for any mouse button, even
            // when a child such as the text box has already handled the press.
            EventManager.RegisterClassHandler(typeof(NumberControl),
                                              Mouse.MouseDownEvent,
                                              new MouseButtonEventHandler(OnMouseLeftButtonDown),
                                              true);

            #endregion
        }

        #region Public properties

        /// <summary>
        ///     Gets or sets if the control can be empty.
        /// </summary>
        /// <value>True if the control can be empty, or false if not.</value>
        public bool CanBeNull
        {
            get => (bool) GetValue(CanBeNullProperty);
            set => SetValue(CanBeNullProperty, value);
        }

        /// <summary>
        ///     Gets or sets the culture.
        /// </summary>
        /// <value>The <see cref="CultureInfo" /> object of the desired culture.</value>
        public CultureInfo Culture
        {
            get => (CultureInfo) GetValue(CultureProperty);
            set => SetValue(CultureProperty, value);
        }

        /// <summary>
        ///     Gets or sets the amount of decimal places.
        /// </summary>
        /// <value>The amount of decimal places.</value>
        public int DecimalPlaces
        {
            get => (int) GetValue(DecimalPlacesProperty);
            set => SetValue(DecimalPlacesProperty, value);
        }

        /// <summary>
        ///     Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public double? DefaultValue
        {
            get => (double?) GetValue(DefaultValueProperty);
            set => SetValue(DefaultValueProperty, value);
        }

        public double? DirectValue
        {
            get => (double?) GetValue(DirectValueProperty);
            set => SetValue(DirectValueProperty, value);
        }

        /// <summary>
        ///     Gets a value indicating whether the maximum is reached.
        /// </summary>
        /// <value>true if the maximum is reached; otherwise false.</value>
        public bool IsMaximumReached
        {
            get => (bool) GetValue(IsMaximumReachedProperty);
            private set => SetValue(IsMaximumReachedProperty, value);
        }

        /// <summary>
        ///     Gets a value indicating whether the minimum is reached.
        /// </summary>
        /// <value>true if the minimum is reached; otherwise false.</value>
        public bool IsMinimumReached
        {
            get => (bool) GetValue(IsMinimumReachedProperty);
            private set => SetValue(IsMinimumReachedProperty, value);
        }

        /// <summary>
        ///     Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public double Maximum
        {
            get => (double) GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        ///     Gets or sets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public double Minimum
        {
            get => (double) GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        /// <summary>
        ///     Gets or sets the step size.
        /// </summary>
        /// <value>The step size.</value>
        public double StepSize
        {
            get => (double) GetValue(StepSizeProperty);
            set => SetValue(StepSizeProperty, value);
        }

        public IValidation Validation
        {
            get => (IValidation) GetValue(ValidationProperty);
            set => SetValue(ValidationProperty, value);
        }

        /// <summary>
        ///     Gets or sets the entered number.
        /// </summary>
        /// <value>Property may be null.</value>
        public double? Value
        {
            get => (double?) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string ValueString { get => (string) GetValue(ValueStringProperty); }

        #endregion

        /// <summary>
        /// Gets the ErrorState which is provided by the attached property ErrorState of <see cref="TextBoxBehavior"/>
        /// </summary>
        public ErrorState ErrorState
        {
            // Reads the error state that TextBoxBehavior keeps on the text box. Before the
            // template is applied there is no text box, and the result is NoError.
            get
            {
                if (textBox != null)
                {
                    return (ErrorState)textBox.GetValue(TextBoxBehavior.ErrorStateProperty);
                }

                return ErrorState.NoError;
            }
        }

        /// <summary>
        ///     Internally used value.
        /// </summary>
        /// <value>Property may be null.</value>
        private double? InternalValue
        {
            get => internalValue;
            // Every write also pushes the value to DirectValue and recomputes IsMaximumReached and
            // IsMinimumReached, so the flags follow typed text as well as committed values.
            set
            {
                internalValue = value;
                DirectValue = value;
                ValidateValueInRange();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Template != null)
            {
                #region TextBox Behavior

                // Everything in this block needs the text box. Settings that change later are
                // forwarded by the property-changed callbacks through textBox?.
                textBox = Template.FindName(TextBoxName, this) as TextBox;
                if (textBox != null)
                {
                    // Weak subscriptions mean the text box's events do not keep this control alive
                    // on their own.
                    WeakEventManager<TextBox, EventArgs>
                        .AddHandler(textBox, nameof(textBox.LostFocus), OnTextBoxLostFocus);
                    WeakEventManager<TextBox, TextChangedEventArgs>
                        .AddHandler(textBox, nameof(textBox.TextChanged), OnTextChanged);
                    WeakEventManager<TextBox, KeyEventArgs>
                        .AddHandler(textBox, nameof(textBox.PreviewKeyDown), OnPreviewKeyDown);
                    WeakEventManager<TextBox, KeyboardFocusChangedEventArgs>
                        .AddHandler(textBox,
                                    nameof(textBox.PreviewLostKeyboardFocus),
                                    OnPreviewLostKeyboardFocus);

                    // A step size of 1 is not written to the text box; any other value is copied
                    // to it.
                    if (Math.Abs(StepSize - 1) > double.Epsilon)
                    {
                        textBox.SetValue(TextBoxBehavior.StepSizeProperty, StepSize);
                    }

                    textBox.SetValue(TextBoxBehavior.DecimalPlacesProperty, DecimalPlaces);

                    textBox.SetValue(TextBoxBehavior.MinimumProperty, Minimum);
                    textBox.SetValue(TextBoxBehavior.MaximumProperty, Maximum);

                    // Shows the DefaultValue formatted with the current culture and decimal places
                    // as the text box's default text.
                    if (DefaultValue.HasValue)
                    {
                        textBox.SetValue(MelnoroProperties.DefaultTextProperty, GetValueString(this, DefaultValue));
                    }

                    if (Validation != null)
                    {
                        textBox.SetValue(TextBoxBehavior.ValidationProperty, Validation);
                    }
                }

                #endregion

                #region Buttons Behavior

                this.buttonUp = this.GetTemplateChild(ButtonUpName) as System.Windows.Controls.Primitives.RepeatButton;
                this.buttonDown = this.GetTemplateChild(ButtonDownName) as System.Windows.Controls.Primitives.RepeatButton;

                // The buttons' lost-focus handlers are attached here, together with their Click
                // handlers, and only when both buttons exist.
                if (buttonUp != null && this.buttonDown != null)
                {
                    WeakEventManager<System.Windows.Controls.Primitives.RepeatButton, RoutedEventArgs>
                        .AddHandler(this.buttonUp, nameof(RepeatButton.Click), OnButtonUpClicked);
                    WeakEventManager<System.Windows.Controls.Primitives.RepeatButton, RoutedEventArgs>
                        .AddHandler(this.buttonDown, nameof(RepeatButton.Click), OnButtonDownClicked);

                    WeakEventManager<System.Windows.Controls.Primitives.RepeatButton, RoutedEventArgs>
                        .AddHandler(this.buttonUp, nameof(RepeatButton.LostFocus), OnChildLostFocus);
                    WeakEventManager<System.Windows.Controls.Primitives.RepeatButton, RoutedEventArgs>
                        .AddHandler(this.buttonDown, nameof(RepeatButton.LostFocus), OnChildLostFocus);
                }

                #endregion
            }
        }

        /// <summary>
        /// Commits the working value, including any parsed text that has not yet been validated,
        /// directly to Value.
        /// </summary>
        internal void SetInternalValueToValue()
        {
            Value = InternalValue;
        }

        /// <summary>
        /// Moves keyboard focus into the text box part; does nothing before a template with that
        /// part is applied.
        /// </summary>
        internal void FocusTextBlock()
        {
            this.textBox?.Focus();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            OnPreviewKeyDown(this, e);
        }

        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewLostKeyboardFocus(e);
            // The private overload ignores both arguments, so nulls are passed. Leaving focus
            // therefore runs the same commit as Return.
            OnPreviewLostKeyboardFocus(null, null);
        }

        /// <summary>
        /// Computes a candidate from the working value and applies it only if a validation accepts
        /// its formatted text. The control's own Validation is used when set; otherwise the one on
        /// the text box. An accepted candidate is stored, formatted into the text box and then
        /// committed through the focus-loss path, which re-parses that text. A rejected candidate
        /// leaves everything unchanged.
        /// </summary>
        protected virtual void ChangeValueByStepSize(ChangeDirection direction)
        {
            var temp = InternalValue;

            // The check is on the committed Value, so a DefaultValue replaces even a working value
            // parsed from typed but uncommitted text.
            if (Value == null && DefaultValue != null)
            {
                temp = DefaultValue;
            }

            // Example: Minimum 0, Maximum 10, StepSize 2, with nothing entered and no
            // DefaultValue. Increase seeds 0 and steps to 2; Decrease seeds 10 and steps to 8.
            if (temp == null)
            {
                temp = direction == ChangeDirection.Increase ? Minimum : Maximum;
            }

            // Once a bound is reached, the step is skipped but the unchanged value is still
            // validated and committed. Example: Maximum 10 and working value 10 stays at 10;
            // working value 9 becomes 11, which is kept only if the validation accepts "11".
            if (direction == ChangeDirection.Increase && !IsMaximumReached)
            {
                temp += StepSize;
            }
            else if (direction == ChangeDirection.Decrease && !IsMinimumReached)
            {
                temp -= StepSize;
            }

            if (Validation != null)
            {
                if (Validation.Validate(GetValueString(temp)) == ErrorState.NoError)
                {
                    InternalValue = temp;
                    UpdateValueString();
                    // Commits through the same path as losing focus, so Value and lastValidValue
                    // take the stepped value once its text passes the text box's validation.
                    OnPreviewLostKeyboardFocus(null, null);
                }
            }
            else
            {
                // With no Validation on the control, the text box's own validation must exist and
                // accept the value. Without either, no step is applied.
                if (textBox.GetValue(TextBoxBehavior.ValidationProperty) is IValidation validation &&
                    validation.Validate(GetValueString(temp)) == ErrorState.NoError)
                {
                    InternalValue = temp;
                    UpdateValueString();
                    OnPreviewLostKeyboardFocus(null, null);
                }
            }
        }

        /// <summary>
        /// Rounds the bound to DecimalPlaces, e.g. 9.876 with 2 places becomes 9.88. Math.Round
        /// rounds midpoints to even by default, and NaN (no bound) stays NaN.
        /// </summary>
        private static object CoerceMaximum(DependencyObject element, object basevalue)
        {
            var value = (double) basevalue;
            var numberControl = (NumberControl) element;
            value = Math.Round(value, numberControl.DecimalPlaces);

            return value;
        }

        /// <summary>
        /// Same rounding as CoerceMaximum, applied to the lower bound.
        /// </summary>
        private static object CoerceMinimum(DependencyObject element, object basevalue)
        {
            var value = (double) basevalue;
            var numberControl = (NumberControl) element;
            value = Math.Round(value, numberControl.DecimalPlaces);

            return value;
        }

        /// <summary>
        /// Example with 1 decimal place: 0.26 rounds up to 0.3 and is kept. But 0.04 rounds down to
        /// 0.0, and 1.24 rounds down to 1.2; both are replaced by the smallest step, 0.1.
        /// </summary>
        private static object CoerceStepSize(DependencyObject element, object basevalue)
        {
            var value = (double) basevalue;
            var numberControl = (NumberControl) element;
            var roundedValue = Math.Round(value, numberControl.DecimalPlaces);
            // Any step that rounds downward, not just one that rounds to zero, falls back to the
            // smallest representable step.
            if (roundedValue < value)
            {
                roundedValue = GetSmallestStepSize(numberControl.DecimalPlaces);
            }

            return roundedValue;
        }

        /// <summary>
        /// Returns 10 to the power of minus decimalPlaces by repeated division, e.g. 2 places gives
        /// 1 / 10 / 10 = 0.01, and 0 places gives 1.
        /// </summary>
        private static double GetSmallestStepSize(int decimalPlaces)
        {
            if (decimalPlaces < 0)
            {
                throw new ArgumentOutOfRangeException("decimalPlaces", "Can not be negative.");
            }

            var dividingValue = 1.0;
            for (var index = 0; index < decimalPlaces; index++)
            {
                dividingValue /= 10.0;
            }

            return dividingValue;
        }

        /// <summary>
        /// Static twin of the instance GetValueString, used where only the control is at hand. It
        /// formats with fixed-point "f" and the culture's separators, and returns an empty string
        /// for null.
        /// </summary>
        private static string GetValueString(NumberControl numberControl, double? inputValue)
        {
            // The culture's NumberFormat is cloned so NumberDecimalDigits can be set without
            // changing the culture's own, possibly read-only, format object.
            numberControl.numberFormatInfo = (NumberFormatInfo) numberControl.Culture.NumberFormat.Clone();
            numberControl.numberFormatInfo.NumberDecimalDigits = numberControl.DecimalPlaces;

            if (inputValue != null)
            {
                return inputValue.Value.ToString("f", numberControl.numberFormatInfo)
                                 .ToString(numberControl.Culture);
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards the setting to the text box as AllowEmptyValue. OnPreviewLostKeyboardFocus also
        /// reads CanBeNull to decide whether empty text clears the value.
        /// </summary>
        private static void OnCanBeNullChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            (element as NumberControl)?.textBox?.SetValue(TextBoxBehavior.AllowEmptyValueProperty, eventArgs.NewValue);
        }

        /// <summary>
        /// Reformats the current working value with the new culture's separators.
        /// </summary>
        private static void OnCultureChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            (element as NumberControl)?.UpdateValueString();
        }

        /// <summary>
        /// Re-runs the coercions that depend on DecimalPlaces. For example, going from 2 places to
        /// 0 turns a step of 0.25 into 1 and a Maximum of 9.75 into 10. The new count is then
        /// pushed to the text box and the value is reformatted.
        /// </summary>
        private static void OnDecimalPlacesChanged(DependencyObject element,
                                                   DependencyPropertyChangedEventArgs eventArgs)
        {
            var control = (NumberControl) element;
            control.CoerceValue(StepSizeProperty);
            control.CoerceValue(MinimumProperty);
            control.CoerceValue(MaximumProperty);
            control.CoerceValue(ValueProperty);
            control.textBox?.SetValue(TextBoxBehavior.DecimalPlacesProperty, eventArgs.NewValue);
            ValidateOnValueChanged(control);
        }

        private static void OnDecreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ((NumberControl) sender).ChangeValueByStepSize(ChangeDirection.Decrease);
        }

        /// <summary>
        /// Shows the new default formatted as placeholder text in the text box; a null default
        /// gives an empty string.
        /// </summary>
        private static void OnDefaultValueChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (element is NumberControl numberControl)
            {
                numberControl.textBox?.SetValue(MelnoroProperties.DefaultTextProperty,
                                                GetValueString(numberControl, eventArgs.NewValue as double?));
            }
        }

        private static void OnDirectValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is NumberControl numberControl)
            {
                double? newValue = (double?)e.NewValue;
                numberControl.DirectValue = newValue;
            }
        }

        private static void OnIncreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ((NumberControl) sender).ChangeValueByStepSize(ChangeDirection.Increase);
        }

        /// <summary>
        /// Refreshes the range flags, marks the maximum as set and forwards the bound to the text
        /// box. Once both bounds are marked set, ValidateOnValueChanged resynchronises the working
        /// value and text from Value.
        /// </summary>
        private static void OnMaximumChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            var control = (NumberControl) element;
            control.CoerceValue(ValueProperty);
            control.ValidateValueInRange();
            control.isMaximumSet = true;
            control.textBox?.SetValue(TextBoxBehavior.MaximumProperty, eventArgs.NewValue);
            ValidateOnValueChanged(control);
        }

        /// <summary>
        /// Also re-rounds Maximum, then does the same work as OnMaximumChanged for the lower bound.
        /// </summary>
        private static void OnMinimumChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            var control = (NumberControl) element;
            control.CoerceValue(MaximumProperty);
            control.CoerceValue(ValueProperty);
            control.ValidateValueInRange();
            control.isMinimumSet = true;
            control.textBox?.SetValue(TextBoxBehavior.MinimumProperty, eventArgs.NewValue);
            ValidateOnValueChanged(control);
        }

        /// <summary>
        /// Moves focus to the control itself when focus is not already inside it. The event is
        /// marked handled if focusing succeeds or it was already handled.
        /// </summary>
        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var control = sender as NumberControl;
            if (control != null && !control.IsKeyboardFocusWithin)
            {
                e.Handled = control.Focus() || e.Handled;
            }
        }

        /// <summary>
        /// The range flags are refreshed in every case. The text box's step size and the
        /// resynchronisation happen only after a template with a text box is applied.
        /// </summary>
        private static void OnStepSizeChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (element is NumberControl control)
            {
                control.CoerceValue(ValueProperty);
                control.ValidateValueInRange();
                if (control.textBox != null)
                {
                    control.textBox.SetValue(TextBoxBehavior.StepSizeProperty, eventArgs.NewValue);
                    ValidateOnValueChanged(control);
                }
            }
        }

        /// <summary>
        /// Copies the settings carried by the validation's rules onto the control. Each assignment
        /// runs its own change callback, and Validation is already set at that point, so each one
        /// resynchronises the value. A validation without a given rule leaves that setting as it
        /// was, and setting Validation to null changes nothing.
        /// </summary>
        private static void OnValidationChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (element is NumberControl control)
            {
                if (eventArgs.NewValue is IValidation validation)
                {
                    if (validation.GetRule<IRangeRule>() is { } rangeRule)
                    {
                        control.Minimum = (double) rangeRule.Minimum;
                        control.Maximum = (double) rangeRule.Maximum;
                    }

                    // DecimalPlaces is assigned after the bounds, so its callback re-rounds the
                    // bounds that were just copied.
                    if (validation.GetRule<IDecimalPlacesRule>() is { } decimalPlacesRule)
                    {
                        control.DecimalPlaces = decimalPlacesRule.DecimalPlaces;
                    }

                    if (validation.GetRule<IStepSizeRule>() is { } stepSizeRule)
                    {
                        control.StepSize = (double) stepSizeRule.StepSize;
                    }

                    // The control may be empty unless the validation refuses an empty value.
                    control.CanBeNull = validation.GetRule<IDenyEmptyValueRule>() == null;
                    control.textBox?.SetValue(TextBoxBehavior.ValidationProperty, validation);
                }
            }
        }

        /// <summary>
        /// Any change to Value, whether from a binding or from the control itself, resynchronises
        /// the working value and the displayed text.
        /// </summary>
        private static void OnValueChanged(DependencyObject element, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (element is NumberControl control)
            {
                ValidateOnValueChanged(control);
            }
        }

        private static bool ValidateDecimalPlaces(object value)
        {
            return (int) value >= 0;
        }

        /// <summary>
        /// Makes Value authoritative: the working value and lastValidValue are overwritten from it,
        /// the range flags are recomputed and the text is reformatted. This runs only after both
        /// bounds have been changed at least once, or when Validation is set; otherwise a Value
        /// change does not touch the text.
        /// </summary>
        private static void ValidateOnValueChanged(NumberControl numberControl)
        {
            if (numberControl.isMinimumSet && numberControl.isMaximumSet ||
                numberControl.Validation is not null)
            {
                numberControl.InternalValue = numberControl.lastValidValue = numberControl.Value;
                numberControl.ValidateValueInRange();
                numberControl.UpdateValueString();
            }
        }

        private static bool ValidateStepSize(object value)
        {
            return (double) value > 0.0;
        }

        /// <summary>
        /// Formats with fixed-point "f" and DecimalPlaces digits in the control's culture, e.g.
        /// 3.14159 with 2 places gives "3.14" in en-US or "3,14" in de-DE. Null gives an empty
        /// string.
        /// </summary>
        private string GetValueString(double? valueToString)
        {
            numberFormatInfo = (NumberFormatInfo) Culture.NumberFormat.Clone();
            numberFormatInfo.NumberDecimalDigits = DecimalPlaces;

            if (valueToString != null)
            {
                return valueToString.Value.ToString("f", numberFormatInfo);
            }

            return string.Empty;
        }

        /// <summary>
        /// Marks the click handled and steps down through the same path as the Down key and
        /// DecreaseCommand.
        /// </summary>
        private void OnButtonDownClicked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            ChangeValueByStepSize(ChangeDirection.Decrease);
        }

        private void OnButtonUpClicked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            ChangeValueByStepSize(ChangeDirection.Increase);
        }

        /// <summary>
        /// Raises the control's own lost-focus handling only when neither the text box, nor either
        /// button, nor anything else inside the control still holds keyboard focus.
        /// </summary>
        private void OnChildLostFocus(object sender, RoutedEventArgs e)
        {
            if (!this.textBox.IsKeyboardFocused && !this.buttonDown.IsKeyboardFocused &&
                !this.buttonUp.IsKeyboardFocused && !this.IsKeyboardFocusWithin)
            {
                this.OnLostFocus(e);
            }
        }

        /// <summary>
        /// Up and Down step the value and are marked handled. Escape and Return are left unhandled,
        /// so they still reach the text box and other handlers.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                {
                    ChangeValueByStepSize(ChangeDirection.Increase);
                    e.Handled = true;
                    break;
                }

                case Key.Down:
                {
                    ChangeValueByStepSize(ChangeDirection.Decrease);
                    e.Handled = true;
                    break;
                }

                // Reverts both the committed and working values to the last accepted value, then
                // rewrites the text; if that value is null, the text is cleared.
                case Key.Escape:
                {
                    InternalValue = Value = lastValidValue;
                    UpdateValueString();
                    break;
                }

                // Commits the typed text the same way as losing focus.
                case Key.Return:
                {
                    OnPreviewLostKeyboardFocus(null, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Commit path for typed text. The text is parsed with NumberStyles.Number in the control's
        /// culture, and a parsed number is accepted only when the text box carries a validation
        /// that returns NoError for it. Either way, Value is then set to lastValidValue, so
        /// rejected input reverts. Example: last valid 5, range 0 to 10, typed "12": validation
        /// fails, Value stays 5 and the text is rewritten as "5".
        /// </summary>
        private void OnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs eventArgs)
        {
            if (double.TryParse(textBox.Text, NumberStyles.Number, Culture, out var temporaryValue))
            {
                if (textBox.GetValue(TextBoxBehavior.ValidationProperty) is IValidation validation &&
                    validation.Validate(textBox.Text) == ErrorState.NoError)
                {
                    InternalValue = temporaryValue;
                    lastValidValue = InternalValue;
                }

                // Runs for accepted and rejected input alike. The working value is reset from
                // Value and the text is reformatted, which also normalises an accepted entry such
                // as "7" to "7.00" with 2 places.
                Value = lastValidValue;
                InternalValue = Value;
                UpdateValueString();
            }
            else if (CanBeNull && string.IsNullOrEmpty(textBox.Text))
            {
                // Empty text clears all three values only when CanBeNull is true. Unparsable text,
                // or empty text when nulls are not allowed, leaves the text box and all values
                // unchanged.
                Value = InternalValue = lastValidValue = null;
            }
        }

        /// <summary>
        /// The text box's LostFocus raises RoutedEventArgs, so the cast matches what the shared
        /// child handler expects.
        /// </summary>
        private void OnTextBoxLostFocus(object sender, EventArgs e)
        {
            OnChildLostFocus(sender, (RoutedEventArgs) e);
        }

        /// <summary>
        /// Each edit that parses is stored immediately as the working value, which moves
        /// DirectValue and the range flags but not Value. Text that does not parse, or a change
        /// caused by UpdateValueString itself, is ignored.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!doIgnoreNextTextChangeEvent &&
                double.TryParse(textBox.Text, NumberStyles.Number, Culture, out var temporaryValue))
            {
                doTextBoxUpdates = false;
                InternalValue = temporaryValue;
                doTextBoxUpdates = true;
            }
        }

        /// <summary>
        /// Writes the working value, formatted for the culture and decimal places, into the text
        /// box, or into ValueString when there is no text box. A null working value clears the text
        /// box and leaves ValueString as it was.
        /// </summary>
        private void UpdateValueString()
        {
            if (InternalValue != null)
            {
                var temporaryValue = InternalValue.Value;
                var valueString = GetValueString(temporaryValue);

                if (textBox != null)
                {
                    // Assigning Text moves the caret, so its index is saved here and restored
                    // afterwards to keep the user's editing position.
                    var caretIndex = textBox.CaretIndex;
                    doIgnoreNextTextChangeEvent = true;
                    if (doTextBoxUpdates)
                    {
                        textBox.Text = valueString.ToString(Culture);
                    }
                    doIgnoreNextTextChangeEvent = false;
                    textBox.CaretIndex = caretIndex;
                }
                else
                {
                    // Without a text box the formatted string is exposed through ValueString
                    // instead.
                    SetValue(ValueStringProperty, valueString.ToString(Culture));
                }
            }
            else
            {
                if (textBox != null)
                {
                    textBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Uses lifted comparisons: a null working value or a NaN bound makes the comparison false,
        /// so that flag stays false. Example: Minimum 0, Maximum 10 and working value 10 give
        /// IsMaximumReached true and IsMinimumReached false.
        /// </summary>
        private void ValidateValueInRange()
        {
            IsMaximumReached = InternalValue >= Maximum;
            IsMinimumReached = InternalValue <= Minimum;
        }
    }
}
