/*
 * Code-behind for a formula editor: a text box named FormularTextBox plus buttons that insert
 * function templates, move the caret and delete characters. It exposes three dependency properties
 * for the controller's bindings. Caret position flows both ways, and setting it moves the text box
 * caret. Every button edit ends by copying the text box caret into the view model's CaretPosition,
 * and selection changes also push the selected text and its start. ViewModel comes from
 * DataContext and can be null, so each use checks for null first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;

namespace Lanvemex.Components.UI.UserControls {
    /// <summary>
    ///     Interaction logic for ShapeFormulaEditorView.xaml
    /// </summary>
    public partial class ShapeFormulaEditorView {
        public ShapeFormulaEditorView() {
            InitializeComponent();
        }

        /// <summary>
        /// Binds two-way by default and starts at 0. Its change callback applies each new value to
        /// the text box caret.
        /// </summary>
        public static readonly DependencyProperty FormulaCaretPositionProperty = DependencyProperty.Register("FormulaCaretPosition", typeof(int), typeof(ShapeFormulaEditorView)
                                                                                                             , new FrameworkPropertyMetadata(0, OnFormulaCaretPositionChanged) {BindsTwoWayByDefault = true});

        /// <summary>
        /// One-way by default: it is written from the view model through the controller's binding,
        /// and this class does not read it.
        /// </summary>
        public static readonly DependencyProperty FormulaStartPositionProperty = DependencyProperty.Register("FormulaStartPosition", typeof(int), typeof(ShapeFormulaEditorView)
            , new FrameworkPropertyMetadata(0) { BindsTwoWayByDefault = false });


        public int FormulaCaretPosition {
            get { return (int)GetValue(FormulaCaretPositionProperty); }
            set { SetValue(FormulaCaretPositionProperty, value); }
        }

        public int FormulaStartPosition {
            get { return (int)GetValue(FormulaStartPositionProperty); }
            set { SetValue(FormulaStartPositionProperty, value); }
        }

        public static readonly DependencyProperty SelectedFormulaTextProperty = DependencyProperty.Register("SelectedFormulaText", typeof(string), typeof(ShapeFormulaEditorView), new FrameworkPropertyMetadata((string) null) { BindsTwoWayByDefault = false });

        public string SelectedFormulaText {
            get { return (string)GetValue(SelectedFormulaTextProperty); }
            set { SetValue(SelectedFormulaTextProperty, value); }
        }

        /// <summary>
        /// Null whenever DataContext is not a ShapeFormulaEditorViewModel, for example before the
        /// controller's Init.
        /// </summary>
        [CanBeNull]
        internal ShapeFormulaEditorViewModel ViewModel { get { return DataContext as ShapeFormulaEditorViewModel; } }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            FormularTextBox.SelectionChanged += FormulaTextBoxOnSelectionChanged;
        }

        private static void OnFormulaCaretPositionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs) {
            var view = dependencyObject as ShapeFormulaEditorView;
            if (view != null) {
                var newPosition = (int)eventArgs.NewValue;
                // An index that is already equal is not set again, so no needless caret change is
                // triggered.
                if (view.FormularTextBox.CaretIndex != newPosition) {
                    view.FormularTextBox.CaretIndex = newPosition;
                }
            }
        }

        private void FormulaTextBoxOnSelectionChanged(object sender, RoutedEventArgs routedEventArgs) {
            var textbox = sender as TextBox;
            if (textbox != null && ViewModel != null) {
                // Selection text and start go to the view model only when it exists. The caret
                // update that follows checks for null itself.
                ViewModel.SelectedFormulaText = textbox.SelectedText;
                ViewModel.SelectionStartPosition = textbox.SelectionStart;
            }
            UpdateCaretPositionInViewModel();
        }

        private void FormulaTextBox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // Restores the caret remembered in the view model when the box regains focus; for
            // example, a stored 5 puts the caret after the fifth character. A stored 0 is skipped.
            if (ViewModel != null && ViewModel.CaretPosition != 0) {
                var textBox = sender as TextBox;
                if (textBox != null) {
                    textBox.CaretIndex = ViewModel.CaretPosition;
                }
            }
        }

        private void FormulaTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            // Both the numpad decimal key and the comma key insert a period. Marking the event
            // handled stops the typed character. Replacing Text moves the caret, so it is restored
            // one place further: "1" with caret 1 becomes "1." with caret 2.
            if (e.Key == Key.Decimal || e.Key == Key.OemComma) {
                var textBox = sender as TextBox;
                if (textBox != null) {
                    var index = textBox.CaretIndex;
                    textBox.Text = textBox.Text.Insert(index, ".");
                    e.Handled = true;
                    textBox.CaretIndex = index + 1;
                }
            }
        }

        /// <summary>
        /// Replaces the current selection, or inserts at the caret when nothing is selected. With
        /// containsParenthesis the caret steps back one: "Sin()" inserted into empty text ends at
        /// 5, then moves to 4, between the parentheses.
        /// </summary>
        private void InsertTextAtCaretPosition(string text, bool containsParenthesis = false) {
            int startIndex;
            if (FormularTextBox.SelectionLength > 0) {
                startIndex = FormularTextBox.SelectionStart;
                FormularTextBox.Text = FormularTextBox.Text.Remove(startIndex, FormularTextBox.SelectionLength);
            }
            else {
                startIndex = FormularTextBox.CaretIndex;
            }

            // Assigning Text moves the caret, so it is set explicitly right after.
            FormularTextBox.Text = FormularTextBox.Text.Insert(startIndex, text);
            FormularTextBox.CaretIndex = startIndex + text.Length;
            if (containsParenthesis) {
                FormularTextBox.CaretIndex -= 1;
            }
            UpdateCaretPositionInViewModel();
        }

        private void OnApplyClicked(object sender, RoutedEventArgs e) {
            ViewModel?.InsertSelectedItemInFormulaExpression();
        }

        private void OnBackspaceClick(object sender, RoutedEventArgs e) {
            // Focus is taken first so the caret changes below act on the focused text box.
            FormularTextBox.Focus();
            if (FormularTextBox.SelectionLength > 0) {
                var startIndex = FormularTextBox.CaretIndex;
                FormularTextBox.Text = FormularTextBox.Text.Remove(FormularTextBox.CaretIndex, FormularTextBox.SelectionLength);
                FormularTextBox.CaretIndex = startIndex;
            }
            else {
                // With no selection, the character before the caret is removed; at caret 0 nothing
                // happens.
                var startIndex = FormularTextBox.CaretIndex - 1;
                if (startIndex >= 0) {
                    FormularTextBox.Text = FormularTextBox.Text.Remove(startIndex, 1);
                    FormularTextBox.CaretIndex = startIndex;
                }
            }
            UpdateCaretPositionInViewModel();
        }

        private void OnClearFormulaExpression(object sender, RoutedEventArgs e) {
            FormularTextBox.Text = string.Empty;
            FormularTextBox.CaretIndex = 0;
        }

        private void OnInsertBlank(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition(" ");
        }

        private void OnInsertCosinus(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition("Cos()", true);
        }

        private void OnInsertKeyContent(object sender, RoutedEventArgs e) {
            var button = sender as Button;
            if (button != null) {
                // Inserts the button's content as a string, so the button's label is the exact
                // text added.
                InsertTextAtCaretPosition(button.Content.ToString());
            }
        }

        private void OnInsertParenthesis(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition("()", true);
        }

        private void OnInsertPower(object sender, RoutedEventArgs e) {
            // Inserting at 0 leaves the caret at 7, the parenthesis step moves it to 6, and minus
            // 2 gives 4, right after "Pow(" where the base goes.
            InsertTextAtCaretPosition("Pow(,2)", true);
            FormularTextBox.CaretIndex -= 2;
            UpdateCaretPositionInViewModel();
        }

        private void OnInsertSinus(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition("Sin()", true);
        }

        private void OnInsertSquareRoot(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition("Sqrt()", true);
        }

        private void OnInsertTangens(object sender, RoutedEventArgs e) {
            InsertTextAtCaretPosition("Tan()", true);
        }

        private void OnLeftClick(object sender, RoutedEventArgs e) {
            FormularTextBox.Focus();
            // Both arrow handlers clamp the caret to the range 0 to Text.Length.
            if (FormularTextBox.CaretIndex > 0) {
                FormularTextBox.CaretIndex -= 1;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            FormularTextBox.Focus();
        }

        private void OnRightClick(object sender, RoutedEventArgs e) {
            FormularTextBox.Focus();
            if (FormularTextBox.CaretIndex < FormularTextBox.Text.Length) {
                FormularTextBox.CaretIndex += 1;
            }
        }

        private void UpdateCaretPositionInViewModel() {
            if (ViewModel != null) {
                // Keeps the view model's caret in step with the text box, which the two-way caret
                // binding and the focus handler depend on.
                ViewModel.CaretPosition = FormularTextBox.CaretIndex;
            }
        }
    }
}
