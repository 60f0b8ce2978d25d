/*
 * Defines a grid column whose cells are a ShowSubItemsControl bound to per-row item state, used
 * both for display and for editing. Both generate methods share one builder. That builder reuses
 * the control already in the cell when there is one, and binds IsChecked, HasShowAbleSubItems,
 * IsMainItem and IsShownSubItems. IsMainItem comes from the configurable IsMainItemBinding, or
 * from an IsMainItem path on the row item when none is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	internal class DataGridShowSubItemsColumn : DataGridColumnBase
	{
		private static Style defaultEditingElementStyle;
		private static Style defaultElementStyle;
		private Binding isMainItemBinding;

		/// <summary>
		/// Both default styles are identical: a nearly transparent background (alpha 1 of 255) and
		/// no focus. Each is built once, cached in its static field and sealed.
		/// </summary>
		public static Style DefaultEditingElementStyle
		{
			get
			{
				if (defaultEditingElementStyle == null)
				{
					Style style = new Style(typeof(ShowSubItemsControl));
					style.Setters.Add(new Setter(ShowSubItemsControl.BackgroundProperty, new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))));
					style.Setters.Add(new Setter(ShowSubItemsControl.FocusableProperty, false));
					defaultEditingElementStyle = style;
					style.Seal();
				}
				return defaultEditingElementStyle;
			}
		}

		public static Style DefaultElementStyle
		{
			get
			{
				if (defaultElementStyle == null)
				{
					Style style = new Style(typeof(ShowSubItemsControl));
					style.Setters.Add(new Setter(ShowSubItemsControl.BackgroundProperty, new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))));
					style.Setters.Add(new Setter(ShowSubItemsControl.FocusableProperty, false));
					defaultElementStyle = style;
					style.Seal();
				}
				return defaultElementStyle;
			}
		}

		/// <summary>
		/// Raises NotifyPropertyChanged only when a different instance is assigned. It is read each
		/// time a cell control is generated.
		/// </summary>
		public Binding IsMainItemBinding
		{
			get
			{
				return isMainItemBinding;
			}
			set
			{
				if (IsMainItemBinding == value)
				{
					return;
				}
				isMainItemBinding = value;
				this.NotifyPropertyChanged("IsMainItemBinding");
			}
		}

		static DataGridShowSubItemsColumn()
		{
			DataGridBoundColumn.ElementStyleProperty.OverrideMetadata(typeof(DataGridShowSubItemsColumn), new FrameworkPropertyMetadata(DefaultElementStyle));
			DataGridBoundColumn.EditingElementStyleProperty.OverrideMetadata(typeof(DataGridShowSubItemsColumn), new FrameworkPropertyMetadata(DefaultEditingElementStyle));
		}

		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateShowSubItemsControl(true, cell);
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateShowSubItemsControl(false, cell);
		}

		/// <summary>
		/// Returns false when the editing element is not a CheckAbleIcon. Otherwise it focuses the
		/// element and returns its IsChecked state as the value from before the edit.
		/// </summary>
		protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
		{
			CheckAbleIcon checkAbleIcon = editingElement as CheckAbleIcon;
			if (checkAbleIcon == null)
			{
				return false;
			}
			checkAbleIcon.Focus();
			return checkAbleIcon.IsChecked;
		}

		private FrameworkElement GenerateShowSubItemsControl(bool isEditing, DataGridCell cell)
		{
			// Reuses the cell's existing ShowSubItemsControl, so switching between display and
			// edit mode restyles and rebinds the same instance instead of creating a new one.
			ShowSubItemsControl showSubItemsControl = (cell?.Content as ShowSubItemsControl) ?? new ShowSubItemsControl();
			this.ApplyStyle(isEditing, true, showSubItemsControl);
			this.ApplyBaseBindings(showSubItemsControl);
			this.ApplyBinding(showSubItemsControl, IconCheckBox.IsCheckedProperty);
			this.ApplyBinding(showSubItemsControl, ShowSubItemsControl.HasShowAbleSubItemsProperty, new Binding("HasShowAbleSubItems"));
			if (this.IsMainItemBinding != null)
			{
				this.ApplyBinding(showSubItemsControl, ShowSubItemsControl.IsMainItemProperty, this.IsMainItemBinding);
			}
			else
			{
				// Without IsMainItemBinding, the row item must expose an IsMainItem property for
				// this binding to resolve. The same applies to HasShowAbleSubItems and
				// IsShownSubItems.
				this.ApplyBinding(showSubItemsControl, ShowSubItemsControl.IsMainItemProperty, new Binding("IsMainItem"));
			}
			this.ApplyBinding(showSubItemsControl, ShowSubItemsControl.IsShownSubItemsProperty, new Binding("IsShownSubItems"));
			return showSubItemsControl;
		}
	}
}
