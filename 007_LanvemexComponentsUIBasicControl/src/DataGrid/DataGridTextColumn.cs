using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.CommonResources.Behavior;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	/// <summary>
	/// Grid column that shows its value in a TextBlock and edits it in a TextBox carrying the
	/// column's validation and validation error text.
	/// </summary>
	public class DataGridTextColumn : DataGridColumnBase
	{
		private Binding validationBinding;
		private Binding validationErrorTextBinding;

		public IValidation Validation { get; set; }

		public Binding ValidationBinding
		{
			get
			{
				return validationBinding;
			}
			set
			{
				if (validationBinding == value)
				{
					return;
				}
				validationBinding = value;
				this.NotifyPropertyChanged("ValidationBinding");
			}
		}

		public Binding ValidationErrorTextBinding
		{
			get
			{
				return validationErrorTextBinding;
			}
			set
			{
				if (validationErrorTextBinding == value)
				{
					return;
				}
				validationErrorTextBinding = value;
				this.NotifyPropertyChanged("ValidationErrorTextBinding");
			}
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			TextBlock textBlock = new TextBlock();
			this.ApplyStyle(false, false, textBlock);
			this.ApplyBaseBindings(textBlock);
			this.ApplyBinding(textBlock, TextBlock.TextProperty);
			return textBlock;
		}

		/// <summary>
		/// Validation and its bindings go only to the editor; a validation binding applied after the
		/// column's validation replaces it.
		/// </summary>
		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			TextBox textBox = new TextBox();
			this.ApplyStyle(true, false, textBox);
			this.ApplyBaseBindings(textBox);
			TextBoxBehavior.SetValidation(textBox, this.Validation);
			if (this.ValidationBinding != null)
			{
				this.ApplyBinding(textBox, TextBoxBehavior.ValidationProperty, this.ValidationBinding);
			}
			if (this.ValidationErrorTextBinding != null)
			{
				this.ApplyBinding(textBox, TextBoxBehavior.ErrorTextValueInvalidProperty, this.ValidationErrorTextBinding);
			}
			this.ApplyBinding(textBox, TextBox.TextProperty);
			return textBox;
		}

		/// <summary>
		/// Returns the text before editing so the grid can restore it on cancel.
		/// </summary>
		protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
		{
			TextBox textBox = editingElement as TextBox;
			if (textBox == null)
			{
				return null;
			}
			textBox.Focus();
			textBox.SelectAll();
			return textBox.Text;
		}
	}
}
