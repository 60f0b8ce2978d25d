using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Radio button whose title switches between PART_TextBlock and PART_TextBox; both parts are
    /// needed, as LeaveEditMode does not check them for null.
    /// </summary>
    [TemplatePart(Name = PartTextBox)]
    [TemplatePart(Name = PartTextBlock)]
    public class EditableRadioButton : RadioButton
    {
        public static readonly DependencyProperty AdditionalTextProperty =
            DependencyProperty.Register("AdditionalText", typeof(string), typeof(EditableRadioButton), new FrameworkPropertyMetadata(null) { BindsTwoWayByDefault = true, DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

        public static readonly DependencyProperty CanEditTitleProperty =
            DependencyProperty.Register("CanEditTitle", typeof(bool), typeof(EditableRadioButton), new PropertyMetadata(false));

        public static readonly DependencyProperty EditableTextProperty =
            DependencyProperty.Register("EditableText", typeof(string), typeof(EditableRadioButton), new FrameworkPropertyMetadata(null, OnEditableTextChanged) { BindsTwoWayByDefault = true, DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

        /// <summary>
        /// The callback starts editing when the value turns true, including values set directly or
        /// by binding, which bypass the CanEditTitle check in the setter.
        /// </summary>
        public static readonly DependencyProperty IsEditModeProperty =
            DependencyProperty.Register("IsEditMode", typeof(bool), typeof(EditableRadioButton), new PropertyMetadata(false, OnIsEditingModeChanged));

        private const string PartTextBlock = "PART_TextBlock";
        private const string PartTextBox = "PART_TextBox";

        /// <summary>
        /// Set on cancel so the next EditableText change is reverted to its old value.
        /// </summary>
        private bool gotCancelled;

        private TextBlock textBlock;
        private TextBox textBox;

        #region Properties

        public string AdditionalText
        {
            get { return (string)GetValue(AdditionalTextProperty); }
            set { SetValue(AdditionalTextProperty, value); }
        }

        public bool CanEditTitle
        {
            get { return (bool)GetValue(CanEditTitleProperty); }
            set { SetValue(CanEditTitleProperty, value); }
        }

        public string EditableText
        {
            get { return (string)GetValue(EditableTextProperty); }
            set { SetValue(EditableTextProperty, value); }
        }

        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            set
            {
                // Edit mode can be switched on through this setter only when CanEditTitle is true.
                if (value  && CanEditTitle)
                    SetValue(IsEditModeProperty, true);
                else
                    SetValue(IsEditModeProperty, false);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Template ist verfügbar
        /// </summary>
        public override void OnApplyTemplate()
        {
            textBox = VisualHelperClass.FindVisualChild<TextBox>(this, PartTextBox);
            textBlock = VisualHelperClass.FindVisualChild<TextBlock>(this, PartTextBlock);
            base.OnApplyTemplate();
        }

        #endregion

        #region Methods

        /// <summary>
        /// If the edit mode is enabled, this method cancels the edit.
        /// Generally it restores the old text.
        /// </summary>
        public void CancelEditing()
        {
            if (IsEditMode)
            {
                // Unschöner Trick: Wir lösen die UFBs, die bis jetzt nur den TextBox-Text kennen, dazu an, den Text neu zu lesen
                var expression = GetBindingExpression(EditableTextProperty);
                // Reloads the text from the source before edit mode is left.
                expression?.UpdateTarget();

                // Aktiv verhindern, dass die Änderungen persistiert werden (via UFB o.ä.)
                gotCancelled = true;

                // Disable the edit mode
                IsEditMode = false;
            }

            // Runs even when not in edit mode, so the template parts must exist.
            LeaveEditMode();
        }

        /// <summary>
        /// Diese Methode beendet den simulierten Texteditiermodus und übernimmt die Änderungen ins echte Label
        /// </summary>
        public void CommitEditing()
        {
            // Change the state of the TextBlock.
            IsEditMode = false;

            LeaveEditMode();
        }

        /// <summary>
        /// The text starts to get editable
        /// </summary>
        public void EnterEditing()
        {
            // Resets any pending cancel from an earlier edit.
            gotCancelled = false;

            // Change the visibility of UI parts
            if (textBlock != null) 
                textBlock.Visibility = Visibility.Hidden;
            if (textBox != null)
            {
                textBox.Visibility = Visibility.Visible;
                textBox.Focus();

                // Denn falls es den Fokus doppelt sein soll, könnte es sonst 2x passieren und wir kämen endlos in CommitEditing rein...
                textBox.LostKeyboardFocus -= OnTextBoxOnLostKeyboardFocus;
                textBox.LostKeyboardFocus += OnTextBoxOnLostKeyboardFocus;
            }
        }

        #endregion

        #region Support methods

        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Leaves mouse down unhandled so parents still get it.
            e.Handled = false;
        }

        private static void OnEditableTextChanged(DependencyObject dependencyObject,
                                                  DependencyPropertyChangedEventArgs args)
        {
            var eRadio = dependencyObject as EditableRadioButton;

            if (eRadio != null && eRadio.gotCancelled)
            {
                eRadio.gotCancelled = false;

                // A null old value is not restored.
                if (args.OldValue != null)
                    eRadio.EditableText = (string)args.OldValue;
            }
        }

        private static void OnIsEditingModeChanged(DependencyObject dependencyObject,
           DependencyPropertyChangedEventArgs args)
        {
            var eRadio = dependencyObject as EditableRadioButton;

            if (eRadio != null && (bool)args.NewValue)
                eRadio.EnterEditing();
        }

        private void LeaveEditMode()
        {
            // Detached first so hiding the TextBox cannot trigger a second commit through lost
            // focus.
            textBox.LostKeyboardFocus -= OnTextBoxOnLostKeyboardFocus;

            // Change the visibility of UI parts
            textBlock.Visibility = Visibility.Visible;
            textBox.Visibility = Visibility.Collapsed;
        }

        private void OnTextBoxOnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs keyboardFocusChangedEventArgs)
        {
            CommitEditing();
        }

        #endregion
    }
}
