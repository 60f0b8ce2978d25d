using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.CommonResources.Attached.Adorner;
using Lanvemex.Translation;
using Math = System.Math;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
	/// <summary>
	/// contains attached properties, which produces behaviour for a <see cref="TextBox"/> 
	/// </summary>
	public static class TextBoxBehavior
	{
		#region Dependency Properties and their static getter and setter

		/// <summary>
		/// identifies the AllowEmptyValue property
		/// </summary>
		public static readonly DependencyProperty AllowEmptyValueProperty =
			DependencyProperty.RegisterAttached(
				"AllowEmptyValue",
				typeof (bool),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					true,
					FrameworkPropertyMetadataOptions.Inherits,
					OnAllowEmptyValueChanged));

		/// <summary>
		/// Defines how many decimal places are allowed.
		/// </summary>
		public static readonly DependencyProperty DecimalPlacesProperty =
			DependencyProperty.RegisterAttached(
				"DecimalPlaces",
				typeof (int),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					0,
					FrameworkPropertyMetadataOptions.Inherits,
					OnDecimalPlacesChanged));

		/// <summary>
		/// identifies the Maximum property
		/// </summary>
		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.RegisterAttached(
				"Maximum",
				typeof (object),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					null,
					FrameworkPropertyMetadataOptions.Inherits,
					OnInRangeMaximumChange));

		/// <summary>
		/// identifies the Minimum property
		/// </summary>
		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.RegisterAttached(
				"Minimum",
				typeof (object),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					null,
					FrameworkPropertyMetadataOptions.Inherits,
					OnInRangeMinimumChange));

		/// <summary>
		/// identifies the number to increase or to decrease by which shall become a multiple!
		/// </summary>
		public static readonly DependencyProperty StepSizeProperty =
			DependencyProperty.RegisterAttached(
				"StepSize",
				typeof (double),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					1.0,
					FrameworkPropertyMetadataOptions.Inherits,
					OnStepSizeChanged));

		/// <summary>
		/// identifies the Validation property
		/// </summary>
		public static readonly DependencyProperty ValidationProperty =
			DependencyProperty.RegisterAttached(
				"Validation",
				typeof (IValidation),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					null,
					FrameworkPropertyMetadataOptions.Inherits,
					OnValidationPropertyChange));

		/// <summary>
		/// identifies the <see cref="ErrorState"/> property
		/// </summary>
		public static readonly DependencyProperty ErrorStateProperty =
			DependencyProperty.RegisterAttached(
				"ErrorState",
				typeof (ErrorState),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					ErrorState.NoError,
					FrameworkPropertyMetadataOptions.Inherits,
					OnErrorStateChanged));

		/// <summary>
		/// identifies the Text property which will be generated, when the input has X decimal places
		/// which exceedes the maximum number of decimal digits.
		/// </summary>
		public static readonly DependencyProperty ErrorTextExceedsNumberOfDecimalDigitsProperty =
			DependencyProperty.RegisterAttached(
				"ErrorTextExceedsNumberOfDecimalDigits",
				typeof (string),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					"Input exceeds the maximum number of decimal digits of ",
					FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// identifies the Text property which will be generated, when the input is invalid
		/// </summary>
		public static readonly DependencyProperty ErrorTextValueInvalidProperty =
			DependencyProperty.RegisterAttached(
				"ErrorTextValueInvalid",
				typeof (string),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
					"Input Value invalid!",
					FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// identifies the Text property of the adorner, which will be generated, when the input is invalid
		/// and the input does not match the step size
		/// </summary>
		public static readonly DependencyProperty ErrorTextInputBetweenStepsProperty =
			DependencyProperty.RegisterAttached(
				"ErrorTextInputBetweenSteps",
				typeof (string),
				typeof (TextBoxBehavior),
				new FrameworkPropertyMetadata(
          "Input invalid!",
					OnErrorTextInputBetweenStepsChanged));

		/// <summary>
		/// Identifies the HasError property. The value indicates whether the current text input is
		/// valid (<c>False</c>) or invalid (<c>True</c>
		/// </summary>
		public static readonly DependencyProperty HasErrorProperty =
			DependencyProperty.RegisterAttached(
				"HasError",
				typeof (bool),
				typeof(TextBoxBehavior),
				new FrameworkPropertyMetadata(false));

    /// <summary>
    /// identifies the SelectAll property
    /// </summary>
    public static readonly DependencyProperty SelectAllAttachedProperty =
        DependencyProperty.RegisterAttached(
            "SelectAll",
            typeof(bool),
            typeof(TextBoxBehavior),
            new UIPropertyMetadata(false, OnSelectAllAttachedPropertyChanged));

		/// <summary>
		/// retrieves the AllowEmptyValue property
		/// </summary>
		public static bool GetAllowEmptyValue(DependencyObject obj)
		{
			return (bool) obj.GetValue(AllowEmptyValueProperty);
		}

		/// <summary>
		/// retrieves the decimal places
		/// </summary>
		public static int GetDecimalPlaces(DependencyObject obj)
		{
			return (int) obj.GetValue(DecimalPlacesProperty);
		}

		/// <summary>
		/// retrieves the Maximum property
		/// </summary>
		public static object GetMaximum(DependencyObject obj)
		{
			return obj.GetValue(MaximumProperty);
		}

		/// <summary>
		/// retrieves the Minimum property
		/// </summary>
		public static object GetMinimum(DependencyObject obj)
		{
			return obj.GetValue(MinimumProperty);
		}

		/// <summary>
		/// retreives the StepSize property
		/// </summary>
		public static double GetStepSize(DependencyObject obj)
		{
			return (double) obj.GetValue(StepSizeProperty);
		}

		/// <summary>
		/// retrieves the Validation property
		/// </summary>
		public static IValidation GetValidation(DependencyObject obj)
		{
			return (IValidation) obj.GetValue(ValidationProperty);
		}

		/// <summary>
		/// retrieves the Validation property; if none is attached, a new instance is created and attached
		/// </summary>
		public static IValidation Validation(this DependencyObject textBox)
		{
			// Lazily creates and stores a validation on first use, so every handler below and
			// every property change callback shares the one instance kept on this text box.
			IValidation validation = GetValidation(textBox);
			if (validation == null)
			{
				validation = DependencyInjectionFactory.GetInstance<IValidation>();
				textBox.SetValue(ValidationProperty, validation);
			}
			return validation;
		}

		/// <summary>
		/// checks whether the value is valid for the validation attached to the <c>textBox</c>,
		/// ignoring surplus decimal digits
		/// </summary>
		public static bool IsInputValid(TextBox textBox, string value)
		{
			IValidation validation = Validation(textBox);
			return IsInputValid(validation, value);
		}

		/// <summary>
		/// checks whether the value is valid for the given validation, ignoring surplus decimal digits
		/// </summary>
		public static bool IsInputValid(IValidation validation, string value)
		{
			ErrorState errorState = validation.Validate(value);
			// Drops trailing characters one at a time while the only complaint is surplus decimal
			// digits, so "1.2345" with two allowed places is judged as "1.23". Any other error
			// state, or an empty string, ends the loop.
			while (errorState == ErrorState.ExceedsNumberOfDecimalDigits && value.Length > 0)
			{
				value = value.Substring(0, value.Length - 1);
				errorState = validation.Validate(value);
			}
			return errorState == ErrorState.NoError;
		}

		/// <summary>
		/// retrieves the <see cref="ErrorState"/> property
		/// </summary>
		public static ErrorState GetErrorState(DependencyObject obj)
		{
			return (ErrorState) obj.GetValue(ErrorStateProperty);
		}

		/// <summary>
		/// retrieves the text, which will be generated, when the input has more decimal places
		/// than the maximum number of decimal digits.
		/// </summary>
		public static string GetErrorTextExceedsNumberOfDecimalDigits(DependencyObject obj)
		{
			return (string) obj.GetValue(ErrorTextExceedsNumberOfDecimalDigitsProperty);
		}

		/// <summary>
		/// retrieves the text, which will be generated, when the input isn't valid
		/// </summary>
		public static string GetErrorTextValueInvalid(DependencyObject obj)
		{
			return (string) obj.GetValue(ErrorTextValueInvalidProperty);
		}

		/// <summary>
		/// retrieves the text, which will be generated, when the input is between the steps
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string GetErrorTextInputBetweenSteps(DependencyObject obj)
		{
			return (string) obj.GetValue(ErrorTextInputBetweenStepsProperty);
		}

    /// <summary>
    /// retrieves the HasError property
    /// </summary>
    public static bool GetHasError(DependencyObject obj)
    {
      return (bool) obj.GetValue(HasErrorProperty);
    }

		/// <summary>
		/// resets the condition of HasError to <c>false</c>
		/// </summary>
		/// <param name="textBox"></param>
    public static void ResetErrors(TextBox textBox)
    {
      textBox.SetValue(HasErrorProperty, false);
    }

    /// <summary>
    /// sets the AllowEmptyValue property
    /// </summary>
    public static void SetAllowEmptyValue(DependencyObject obj, bool value)
		{
			obj.SetValue(AllowEmptyValueProperty, value);
		}

		/// <summary>
		/// sets the decimal places property
		/// </summary>
		public static void SetDecimalPlaces(DependencyObject obj, int value)
		{
			obj.SetValue(DecimalPlacesProperty, value);
		}

		/// <summary>
		/// sets the Maximum property
		/// </summary>
		public static void SetMaximum(DependencyObject obj, object value)
		{
			obj.SetValue(MaximumProperty, value);
		}

		/// <summary>
		/// sets the Minimum property
		/// </summary>
		public static void SetMinimum(DependencyObject obj, object value)
		{
			obj.SetValue(MinimumProperty, value);
		}

		/// <summary>
		/// sets the StepSize property
		/// </summary>
		public static void SetStepSize(DependencyObject obj, double value)
		{
			obj.SetValue(StepSizeProperty, value);
		}

		/// <summary>
		/// sets the Validation property
		/// </summary>
		public static void SetValidation(DependencyObject obj, IValidation value)
		{
			obj.SetValue(ValidationProperty, value);
		}

		/// <summary>
		/// sets the <c>ErrorState</c> property
		/// </summary>
		public static void SetErrorState(DependencyObject obj, ErrorState value)
		{
			obj.SetValue(ErrorStateProperty, value);
		}

		/// <summary>
		/// sets the text, which will be generated, when the input has more decimal places
		/// than the maximum number of decimal digits
		/// </summary>
		public static void SetErrorTextExceedsNumberOfDecimalDigits(DependencyObject obj, string value)
		{
			obj.SetValue(ErrorTextExceedsNumberOfDecimalDigitsProperty, value);
		}

		/// <summary>
		/// sets the text, which will be generated, when the input isn't valid
		/// </summary>
		public static void SetErrorTextValueInvalid(DependencyObject obj, string value)
		{
			obj.SetValue(ErrorTextValueInvalidProperty, value);
		}

		/// <summary>
		/// sets the text, which will be generated, when the input is between the steps
		/// </summary>
		public static void SetErrorTextInputBetweenSteps(DependencyObject obj, string value)
		{
			obj.SetValue(ErrorTextInputBetweenStepsProperty, value);
		}

    /// <summary>
    /// sets the HasError property
    /// </summary>
    public static void SetHasError(DependencyObject obj, bool value)
    {
      obj.SetValue(HasErrorProperty, value);
    }

		#endregion

		/// <summary>
		/// builds the text which would result from inserting <c>newInput</c> at the current selection.
		/// </summary>
		/// <param name="newInput"></param>
		/// <param name="textBox"></param>
		/// <returns></returns>
		private static string BuildTestString(string newInput, TextBox textBox)
		{
			// Text outside the selection is kept and the selection is replaced, as typing would
			// do. Example: text "12345", selection start 1 and length 2, input "9" gives "1" + "9"
			// + "45" = "1945".
			string part1 = textBox.Text.Substring(0, textBox.SelectionStart);
			string part2 = textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength,
																							textBox.Text.Length - (textBox.SelectionStart + textBox.SelectionLength));

			string testString = part1 + newInput + part2;
			return testString;
		}

		/// <summary>
		/// a helperfunction to retrieve the instance of an IRule from <see cref="IValidation"/>
		/// which must be attached to the <c>textBox</c> 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="d"></param>
		/// <returns></returns>
		private static T GetRule <T>(DependencyObject d) where T:IValidationRule
		{
			object obj = null;
			TextBox textBox = d as TextBox;
			if (textBox != null)
			{
				IValidation validation = textBox.Validation();
				if (validation != null)
				{
					// Reuses the rule already on the validation; otherwise a new one is created.
					// The caller decides whether it gets added.
					obj = validation.GetRule<T>();
					if (obj == null)
					{
						obj = validation.CreateRule<T>();
					}
				}
			}
			// Returns the default of T when d is not a text box, since obj stays null.
			return (T) obj;
		}

		/// <summary>
		/// invoked when the AllowEmptyValue property value had been changed
		/// </summary>
		private static void OnAllowEmptyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBox textBox = d as TextBox;
			if (textBox != null)
			{
				IValidation validation = textBox.Validation();
				// False adds the deny-empty rule and true removes it, so the rule is present only
				// while empty input is refused. The default is true, so no rule exists until the
				// value is set to false.
				if ((bool) e.NewValue == false)
				{
					// Deny the TextBox an empty string
					validation.CreateAndAddRule<IDenyEmptyValueRule>();
				}
				else
				{ // Allow the TextBox an empty string
					validation.RemoveRule<IDenyEmptyValueRule>();
				}
			}
		}

		/// <summary>
		/// invoked when the decimal places property had been changed
		/// </summary>
		private static void OnDecimalPlacesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			IDecimalPlacesRule decimalPlacesRule = GetRule<IDecimalPlacesRule>(d);
			if (decimalPlacesRule != null)
			{
				if (e.NewValue != null)
				{
					IValidation validation = Validation(d);
					// identify the rule
					decimalPlacesRule.DecimalPlaces = int.Parse(e.NewValue.ToString());
					// The rule is added first and then removed again when zero places are set, so
					// zero leaves no decimal places rule on the validation.
					validation.AddRule(decimalPlacesRule);
					if (decimalPlacesRule.DecimalPlaces == 0)
					{ 
						validation.RemoveRule(decimalPlacesRule);
					}
				}
			}
		}

		/// <summary>
		/// invoked when the maximum property value had been changed
		/// </summary>
		private static void OnInRangeMaximumChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			SetMinMaxValue(d, e, true);
		}

		/// <summary>
		/// invoked when the minimum property value had been changed
		/// </summary>
		private static void OnInRangeMinimumChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			SetMinMaxValue(d, e, false);
		}

		/// <summary>
		/// invoked when the StepSize property value had been changed
		/// </summary>
		private static void OnStepSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			IStepSizeRule stepSizRule = GetRule<IStepSizeRule>(d);
			if (stepSizRule != null)
			{
				IValidation validation = Validation(d);
				if (e.NewValue != null)
				{
					// identify the rule
					stepSizRule.StepSize = decimal.Parse(e.NewValue.ToString());
					validation.AddRule(stepSizRule);
					// A step size of 1 counts as no stepping rule, so the rule is dropped again
					// right after it is added.
					if (stepSizRule.StepSize  == 1)
					{
						validation.RemoveRule(stepSizRule);
					}
				}
			}
		}

		/// <summary>
		/// invoked when the Validation property value had been changed
		/// </summary>
		private static void OnValidationPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBox textBox = d as TextBox;
			IValidation validation = e.NewValue as IValidation;

			if (textBox != null)
			{
				// The paste handler is always removed first, so a changed Validation value never
				// leaves two paste handlers attached. The weak handlers below are added again on
				// every change.
				DataObject.RemovePastingHandler(textBox, ValidationPasteEvent);
				if (validation != null)
				{
				  // Weak event subscriptions let the text box be collected even though these
				  // static handlers stay referenced.
				  WeakEventManager<TextBox, TextCompositionEventArgs>.AddHandler(textBox, "PreviewTextInput", ValidationPreviewTextInput);
          WeakEventManager<TextBox, EventArgs>.AddHandler(textBox, "LostFocus", ValidationLostFocus);
          WeakEventManager<TextBox, KeyEventArgs>.AddHandler(textBox, "PreviewKeyDown", ValidationKeyDown);
          WeakEventManager<TextBox, TextChangedEventArgs>.AddHandler(textBox, "TextChanged", ValidationTextChanged);
          WeakEventManager<TextBox, KeyboardFocusChangedEventArgs>.AddHandler(textBox, "GotKeyboardFocus", ValidationGotKeyboardFocus);
					DataObject.AddPastingHandler(textBox, ValidationPasteEvent);
        }
			}
		}

		/// <summary>
		/// set the minimum or maximum property value of the range rule of IValidation
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		/// <param name="isMaximum"></param>
		private static void SetMinMaxValue(DependencyObject d, DependencyPropertyChangedEventArgs e, bool isMaximum)
		{
			TextBox textBox = d as TextBox;
			if (textBox != null)
			{
				IValidation validation = Validation(textBox);
				// if there is no rule within IValidation it will be created and added.
				IRangeRule rangeRule = validation.GetRule<IRangeRule>() ??
															 validation.CreateRule<IRangeRule>();

				if (e.NewValue != null)
				{
					// The value is parsed twice, first as double only to skip NaN, then as
					// decimal. A NaN bound leaves the previous limit unchanged, but the rule is
					// still added.
					if (!double.IsNaN(double.Parse(e.NewValue.ToString())))
					{
						if (isMaximum)
						{
							rangeRule.Maximum = decimal.Parse(e.NewValue.ToString());
						}
						else
						{
							rangeRule.Minimum = decimal.Parse(e.NewValue.ToString());
						}
					}
					// Adding happens for the maximum and the minimum alike, so the same range rule
					// may be added twice when both are set.
					validation.AddRule(rangeRule);
				}
			}
		}

		/// <summary>
		/// tests the <c>textBox.Text</c> and sets its <c>HasError</c> 
		/// and <c>ErrorState</c> dependency property values as a result of the test.
		/// </summary>
		/// <param name="textBox"></param>
		private static void TestValidate(TextBox textBox)
		{
			// retrieve the attached property Validation
			IValidation validation = Validation(textBox);

			if (validation.IsNumericValue())
			{
				// Numeric fields are limited to 16 characters every time the text is validated,
				// overriding any MaxLength set elsewhere.
				textBox.MaxLength = 16;
			}

			// validate the input and store the result in the attached property HasError
			ErrorState hasError = validation.Validate(textBox.Text);

			// HasError is set before ErrorState, so OnErrorStateChanged runs after HasError
			// already holds the new result.
			textBox.SetValue(HasErrorProperty, hasError != ErrorState.NoError);

			// store the result of the validation in the attached property ErrorState
			textBox.SetValue(ErrorStateProperty, hasError);
		}

		/// <summary>
		/// validates the input and inserts a decimal character (dot) to the current location
		/// if the common-culture character or the point will be entered by pressing the comma or the dot key.
		/// </summary>
		/// <param name="textBox"></param>
		/// <param name="validation"></param>
		private static void ValidateDotComma(TextBox textBox, IValidation validation)
		{
			int selectionStart = textBox.SelectionStart;
			string part1 = textBox.Text.Substring(0, selectionStart);
			string part2 = textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength,
																							textBox.Text.Length - (textBox.SelectionStart + textBox.SelectionLength));
			// The separator is always written as a dot, whatever decimal key was pressed, so the
			// text never holds a comma.
			string testString = part1 + "." + part2;

			// in this case the dot has been already inserted, Therefore no dot char has to be inserted
			// but change the cursor location
			if (Regex.Matches(testString, @"\.\.").Count == 1)
			{
				textBox.Text = part1 + part2;
				selectionStart++;
				textBox.SelectionStart = selectionStart;
				return;
			}

			// The dot is inserted only when the result passes the input check. Otherwise the key
			// press is still swallowed by the caller.
			if (validation.ValidateInput(testString))
			{
				textBox.Text = part1 + "." + part2;
				selectionStart++;
				textBox.SelectionStart = selectionStart;
			}
		}

		/// <summary>
		/// invoked GotKeyboardFocus event
		/// </summary>
		private static void ValidationGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
      var textBox = sender as TextBox;
			if (textBox != null)
			{
				TestValidate(textBox);
			}
		}

		/// <summary>
		/// event is fired when the key is pressed down
		/// </summary>
		private static void ValidationKeyDown(object sender, KeyEventArgs e)
		{
      var textBox = sender as TextBox;
			if (textBox != null)
			{
				IValidation validation = Validation(textBox);
				// Comma, keypad decimal and period are all routed to the dot insertion, but only
				// for numeric validations. Text fields keep their normal typing.
				if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
				{
					if (validation.IsNumericValue())
					{
						ValidateDotComma(textBox, validation);
						// Marks the key as handled so the typed character does not arrive again
						// through PreviewTextInput.
						e.Handled = true;
					}
				}
				else if(e.Key == Key.Space)
				{
					string testString = BuildTestString(" ", textBox);
					if (!validation.ValidateInput(testString))
					{
						e.Handled = true;
					}
				}

			}
		}

		/// <summary>
		/// invoked LostFocus event
		/// </summary>
		private static void ValidationLostFocus(object sender, EventArgs e)
		{
      var textBox = sender as TextBox;
      if (textBox != null)
			{
				IValidation validation = Validation(textBox);
				ErrorState hasError = validation.Validate(textBox.Text);
        textBox.SetValue(HasErrorProperty, hasError != ErrorState.NoError);
        textBox.SetValue(ErrorStateProperty, hasError);
			}
		}

		/// <summary>
		/// invoked PasteEvent
		/// </summary>
		private static void ValidationPasteEvent(object sender, DataObjectPastingEventArgs e)
		{
      var inputBox = sender as TextBox;
      if (inputBox != null)
			{
				// Anything that is not text, including text that can only be produced by
				// conversion, cancels the paste.
				if (!e.SourceDataObject.GetDataPresent(DataFormats.Text, true))
				{
					e.CancelCommand();
					return;
				}
				var data = e.SourceDataObject.GetData(DataFormats.Text) as string;

				IValidation validation = Validation(inputBox);
				// The text that would result after inserting the pasted data at the selection is
				// validated. This uses the full Validate, unlike typing, which uses ValidateInput.
				if (validation.Validate(BuildTestString(data, inputBox)) != ErrorState.NoError)
				{
					e.CancelCommand();
				}
			}
		}


		/// <summary>
		/// invoked PreviewTextInput event
		/// </summary>
		private static void ValidationPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			var inputBox = sender as TextBox;
			if (inputBox != null)
			{
				IValidation validation = Validation(inputBox);
				string testString = BuildTestString(e.Text, inputBox);

				// The check runs on the text as it would read after the input, before it is
				// applied, and a rejected character is swallowed.
				if (!validation.ValidateInput(testString))
				{
					e.Handled = true;
				}

			}
		}

		/// <summary>
		/// invoked TextChanged event
		/// </summary>
		private static void ValidationTextChanged(object sender, TextChangedEventArgs e)
		{
      var textBox = sender as TextBox;
			if (textBox != null)
			{
				TestValidate(textBox);
			}
		}

		/// <summary>
		/// replaces each comma by a dot
		/// </summary>
		private static string ReplaceCommaToDot(string stringToReplace)
		{
			return stringToReplace.Replace(',', '.');
		}

		/// <summary>
		/// Builds the allowed range text for the error adorner. A multi range rule overrides a
		/// single range rule. Separators are always dots.
		/// </summary>
		private static string GenerateRangeErrorText(IValidation validation)
		{
			string rangeText = string.Empty;

			//identify the range rule
			IRangeRule rangeRule = validation.GetRule<IRangeRule>();

			if (rangeRule != null)
			{
				rangeText = rangeRule.Minimum + " ... " + rangeRule.Maximum;
				// identify the decimal places rule

				IDecimalPlacesRule decimalPlacesRule = validation.GetRule<IDecimalPlacesRule>();
				if (decimalPlacesRule != null && decimalPlacesRule.DecimalPlaces > 0)
				{
					// Builds a format with one zero per decimal place, for example 2 places gives
					// "0.00", so 5 is shown as "5.00".
					string format = "0.";
					for (int i = 0; i < decimalPlacesRule.DecimalPlaces; i++)
					{
						format += "0";
					}

					string minimum = ReplaceCommaToDot(rangeRule.Minimum.ToString(format));
					string maximum = ReplaceCommaToDot(rangeRule.Maximum.ToString(format));
					rangeText = minimum + " ... " + maximum;
				}
			}

			// identify multi range rule
			IMultiRangeRule multiRangeRule = validation.GetRule<IMultiRangeRule>();

			// Used for channels !
			if (multiRangeRule != null)
			{
				IDecimalPlacesRule decimalPlacesRule = validation.GetRule<IDecimalPlacesRule>();

				rangeText = string.Empty;
				foreach (Range range in multiRangeRule.Ranges)
				{
					// If a decimal places rule exists with zero places, no range text is added, so
					// the text stays empty.
					if (decimalPlacesRule != null)
					{
						if (decimalPlacesRule.DecimalPlaces > 0)
						{
							string format = "0.";
							for (int i = 0; i < decimalPlacesRule.DecimalPlaces; i++)
							{
								format += "0";
							}

							string minimum = ReplaceCommaToDot(range.Minimum.ToString(format));
							string maximum = ReplaceCommaToDot(range.Maximum.ToString(format));

							// A range whose minimum equals its maximum is shown as a single value,
							// for example "1, 3 ... 5".
							if (range.Minimum == range.Maximum)
							{
								if (string.IsNullOrEmpty(rangeText))
								{
									rangeText = minimum;
								}
								else
								{
									rangeText = rangeText + ", " + minimum;
								}
							}
							else
							{
								if (string.IsNullOrEmpty(rangeText))
								{
									rangeText = minimum + " ... " + maximum;
								}
								else
								{
									rangeText = rangeText + ", " + minimum + " ... " + maximum;
								}
							}
						}
					}
					else
					{
						if (range.Minimum == range.Maximum)
						{
							if (string.IsNullOrEmpty(rangeText))
							{
								rangeText = range.Minimum + string.Empty;
							}
							else
							{
								rangeText = rangeText + ", " + range.Minimum + string.Empty;
							}
						}
						else
						{
							if (string.IsNullOrEmpty(rangeText))
							{
								rangeText = range.Minimum + " ... " + range.Maximum;
							}
							else
							{
								rangeText = rangeText + ", " + range.Minimum + " ... " + range.Maximum;
							}
						}
					}
				}
			}

			return rangeText;
		}

    private static void OnErrorStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var errorState = (ErrorState)e.NewValue;
      var textBox = d as TextBox;
      if (textBox != null)
      {
        IValidation validation = Validation(textBox);
        string rangeText = GenerateRangeErrorText(validation);

        switch (errorState)
        {
          case ErrorState.ValueExceedsMaximum:
          case ErrorState.ValueExceedsMinimum:
            // store Text in TemplateParameter property of textbox. The text is used as adorner parameter.
            textBox.SetValue(Adorners.TemplateParameterProperty, rangeText);
            break;
          case ErrorState.EmptyInput:
            // The message is looked up in the translations by key, unlike the other error texts,
            // which come from attached properties.
            textBox.SetValue(Adorners.TemplateParameterProperty, TranslationManager.Translation["Validation_InputEmpty"].ToString());
            break;
          case ErrorState.ExceedsNumberOfDecimalDigits:
            string decimalErrorText = textBox.GetValue(ErrorTextExceedsNumberOfDecimalDigitsProperty).ToString();

            IDecimalPlacesRule decimalPlacesRule = validation.GetRule<IDecimalPlacesRule>();
            if (decimalPlacesRule != null)
            {
              // The allowed count is appended to the text, for example a text ending in "digits of
              // " with 2 places reads "...digits of 2".
              decimalErrorText += decimalPlacesRule.DecimalPlaces;
            }
            else
            {
              decimalErrorText += textBox.GetValue(DecimalPlacesProperty);
            }
            textBox.SetValue(Adorners.TemplateParameterProperty, decimalErrorText);
            break;
          case ErrorState.ValueInvalid:
            object obj = textBox.GetValue(ErrorTextValueInvalidProperty);

            textBox.SetValue(Adorners.TemplateParameterProperty, obj);
            break;
          case ErrorState.ValueBetweenSteppingRange:
            string stepInvalidAdornerMessage = TranslationManager.Translation["Validation_ValueBetweenSteppingRange"].ToString();
            // The step size rule is expected to exist here. The step is shown with two places by
            // default and with the configured places when there are any, for example 0.5 with 3
            // places gives "0.500".
            string format = validation.GetRule<IStepSizeRule>().StepSize.ToString("0.00");

            IDecimalPlacesRule decimalRule = validation.GetRule<IDecimalPlacesRule>();
            if (decimalRule != null && decimalRule.DecimalPlaces > 0)
            {
              string formatByDecimalPlaces = "0.";
              for (int i = 0; i < decimalRule.DecimalPlaces; i++)
              {
                formatByDecimalPlaces += "0";
              }
              format = validation.GetRule<IStepSizeRule>().StepSize.ToString(formatByDecimalPlaces);
            }

            format = ReplaceCommaToDot(format);
            stepInvalidAdornerMessage = stepInvalidAdornerMessage + " " + format;

            textBox.SetValue(Adorners.TemplateParameterProperty, stepInvalidAdornerMessage);
            break;
          default:
            // None and any other state clear the adorner text.
            textBox.SetValue(Adorners.TemplateParameterProperty, string.Empty);
            break;
        }
      }
    }

		/// <summary>
		/// invoked when the decimal ErrorTextInputBetweenStepsProperty property value changed.
		/// </summary>
		private static void OnErrorTextInputBetweenStepsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBox textBox = d as TextBox;
			if (textBox != null)
			{
				string text = string.Empty;

				// identify the content of ErrorTextInputBetweenSteps
				if (textBox.GetValue(ErrorTextInputBetweenStepsProperty) != DependencyProperty.UnsetValue &&
						textBox.GetValue(ErrorTextInputBetweenStepsProperty) != null)
				{
					// The property's current value is read, not e.NewValue, and is written back
					// below. An empty value is replaced with a generated text that shows the step
					// size.
					text = textBox.GetValue(ErrorTextInputBetweenStepsProperty).ToString();
				}

				// if the ErrorTextInputBetweenSteps is empty create the text by yourself, 
				if (string.IsNullOrEmpty(text))
				{
					text = string.Format("Input is allowed in steps of {0}", textBox.GetValue(StepSizeProperty));
				}
				textBox.SetValue(ErrorTextInputBetweenStepsProperty, text);
			}
		}

    /// <summary>
    /// retrieves the selection of all text if the TextBox got the focus
    /// </summary>
    /// <param name="obj"></param>
    public static bool GetSelectAll(DependencyObject obj)
    {
      return (bool)obj.GetValue(SelectAllAttachedProperty);
    }

    /// <summary>
    /// sets the selection of all text if the TextBox got the focus
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetSelectAll(DependencyObject obj, bool value)
    {
      obj.SetValue(SelectAllAttachedProperty, value);
    }

    /// <summary>
    /// is invoked when the SelectAll property changed
    /// </summary>
    /// <param name="o"></param>
    /// <param name="e"></param>
    private static void OnSelectAllAttachedPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      // Unlike Validation, the SelectAll handlers are removed when the value becomes false, so
      // they are never attached twice.
      if (e.NewValue != null && e.NewValue != DependencyProperty.UnsetValue && o is TextBox)
      {
        var tBox = o as TextBox;
        if ((bool)e.NewValue == true)
        {
          WeakEventManager<TextBox, MouseButtonEventArgs>.AddHandler(tBox, "PreviewMouseLeftButtonDown", SelectAllTextBoxPreviewMouseLeftButtonDown);
          WeakEventManager<TextBox, EventArgs>.AddHandler(tBox, "GotFocus", SelectAllTextBoxGotFocus);
        }
        else
        {
          WeakEventManager<TextBox, MouseButtonEventArgs>.RemoveHandler(tBox, "PreviewMouseLeftButtonDown", SelectAllTextBoxPreviewMouseLeftButtonDown);
          WeakEventManager<TextBox, EventArgs>.RemoveHandler(tBox, "GotFocus", SelectAllTextBoxGotFocus);
        }
      }
    }

    /// <summary>
    /// invoked when the got focus event fired
    /// </summary>
    /// <param name="sender"></param>
    private static void SelectAllTextBoxGotFocus(object sender, EventArgs e)
    {
      if (sender is TextBox)
      {
        (sender as TextBox).SelectAll();
      }
    }

    /// <summary>
    /// invokes when the mouse left button has been pressed at the TextBox
    /// 
    /// <remarks>
    /// In case of select the text in the TextBox if it have not been focused.
    /// </remarks>
    /// </summary>
    /// <param name="sender"></param>
    private static void SelectAllTextBoxPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (sender is TextBox)
      {
        TextBox tbox = sender as TextBox;
        // An unfocused box would otherwise receive the click and place the caret. The box is
        // selected and focused, and the click is handled. Once the box has focus, clicks behave
        // normally.
        if (tbox.IsFocused == false)
        {
          tbox.SelectAll();
          tbox.Focus();
          e.Handled = true;
        }
      }
    }
  }
}
