/*
 * Defines a data grid column whose cells are combo boxes: a fresh display box per cell, and a
 * fresh editing box when the cell enters edit mode. Both element factories run the same steps in
 * the same order: style, base bindings, then SyncProperties, which copies the column's bindings,
 * selectors and flags onto the new box. The binding properties raise change notifications through
 * NotifyPropertyChanged; the plain auto-properties raise none.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lanvemex.Components.UI.CommonResources.Attached;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	using BindingBase = System.Windows.Data.BindingBase;
	/// <summary>
	/// Combo box column: a DataGridTextBlockComboBox shows the value, a DataGridComboBox edits it;
	/// both get the column's items, selection bindings, selectors and display options.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridColumnBase
	{
		/// <summary>
		/// Cache behind DefaultElementStyle, filled on first read; the static constructor makes
		/// that read happen when the type is initialised.
		/// </summary>
		private static Style defaultElementStyle;

		private BindingBase selectedItemBinding;

		private BindingBase selectedValueBinding;

		private BindingBase itemsSourceBinding;

		private BindingBase isDropDownOpenBinding;

		/// <summary>
		/// Built once and sealed; IsSynchronizedWithCurrentItem is off so no cell drives the shared
		/// collection view's current item.
		/// </summary>
		public static Style DefaultElementStyle
		{
			get
			{
				if (defaultElementStyle == null)
				{
					Style style = new Style(typeof(DataGridTextBlockComboBox))
					{
						Setters = { new Setter(Selector.IsSynchronizedWithCurrentItemProperty, false) }
					};
					// Sealing freezes the style, so the single shared instance cannot be altered
					// through any column that uses it.
					style.Seal();
					defaultElementStyle = style;
				}
				return defaultElementStyle;
			}
		}

		public BindingBase SelectedItemBinding
		{
			get
			{
				return selectedItemBinding;
			}
			set
			{
				// Reference comparison: assigning the same binding object again raises no
				// notification, while an equal but separate binding does.
				if (selectedItemBinding == value)
				{
					return;
				}
				selectedItemBinding = value;
				this.NotifyPropertyChanged("SelectedItemBinding");
			}
		}

		public BindingBase SelectedValueBinding
		{
			get
			{
				return selectedValueBinding;
			}
			set
			{
				if (selectedValueBinding == value)
				{
					return;
				}
				selectedValueBinding = value;
				this.NotifyPropertyChanged("SelectedValueBinding");
			}
		}

		public BindingBase ItemsSourceBinding
		{
			get
			{
				return itemsSourceBinding;
			}
			set
			{
				if (itemsSourceBinding == value)
				{
					return;
				}
				itemsSourceBinding = value;
				this.NotifyPropertyChanged("ItemsSourceBinding");
			}
		}

		public BindingBase IsDropDownOpenBinding
		{
			get
			{
				return isDropDownOpenBinding;
			}
			set
			{
				if (isDropDownOpenBinding == value)
				{
					return;
				}
				isDropDownOpenBinding = value;
				this.NotifyPropertyChanged("IsDropDownOpenBinding");
			}
		}

		public string SelectedValuePath { get; set; }

		public DataTemplateSelector ItemTemplateSelector { get; set; }

		public StyleSelector ItemContainerStyleSelector { get; set; }

		public bool IsSynchronizedWithCurrentItem { get; set; }

		public bool ShowAsPopupConfig { get; set; }

		public bool ShowAsImageTextComboBox { get; set; }

		public bool ShowAsMultiLine { get; set; }

		static DataGridComboBoxColumn()
		{
			// Overriding the ElementStyle metadata for this type makes the default style the
			// fallback for every combo box column whose ElementStyle is not set.
			DataGridBoundColumn.ElementStyleProperty.OverrideMetadata(typeof(DataGridComboBoxColumn), new FrameworkPropertyMetadata(DataGridComboBoxColumn.DefaultElementStyle));
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			// A new box for each call. The column's values are copied now and are not linked
			// afterwards, except through the bindings applied.
			DataGridTextBlockComboBox comboBox = new DataGridTextBlockComboBox();
			this.ApplyStyle(false, false, comboBox);
			this.ApplyBaseBindings(comboBox);
			this.SyncProperties(comboBox);
			return comboBox;
		}

		/// <summary>
		/// Same sequence as GenerateElement, with the editing combo box type and true as
		/// ApplyStyle's first argument, followed by RestoreFlowDirection with the cell.
		/// </summary>
		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			DataGridComboBox comboBox = new DataGridComboBox();
			this.ApplyStyle(true, false, comboBox);
			this.ApplyBaseBindings(comboBox);
			this.SyncProperties(comboBox);
			DataGridHelper.RestoreFlowDirection(comboBox, cell);
			return comboBox;
		}

		/// <summary>
		/// Hands the column's settings to a cell's combo box; the drop-down binding only when one is
		/// set, so an unbound box keeps its own open state.
		/// </summary>
		protected void SyncProperties(ComboBox comboBox)
		{
			this.ApplyBinding(comboBox, ItemsControl.ItemsSourceProperty, this.ItemsSourceBinding);
			this.ApplyBinding(comboBox, Selector.SelectedItemProperty, this.SelectedItemBinding);
			this.ApplyBinding(comboBox, Selector.SelectedValueProperty, this.SelectedValueBinding);
			// These four are plain local assignments, so a null path or selector on the column
			// overrides whatever the box's style would have set.
			comboBox.SelectedValuePath = this.SelectedValuePath;
			comboBox.ItemTemplateSelector = this.ItemTemplateSelector;
			comboBox.ItemContainerStyleSelector = this.ItemContainerStyleSelector;
			// The column's flag defaults to false, the same value the default element style sets.
			comboBox.IsSynchronizedWithCurrentItem = this.IsSynchronizedWithCurrentItem;
			if (this.IsDropDownOpenBinding != null)
			{
				this.ApplyBinding(comboBox, ComboBox.IsDropDownOpenProperty, this.IsDropDownOpenBinding);
			}
			// The display flags travel as MelnoroProperties attached values on the box. They are
			// set every time, so false is written explicitly too.
			MelnoroProperties.SetShowAsPopupConfig(comboBox, this.ShowAsPopupConfig);
			MelnoroProperties.SetShowAsImageTextComboBox(comboBox, this.ShowAsImageTextComboBox);
			MelnoroProperties.SetIsMultiLine(comboBox, this.ShowAsMultiLine);
		}
	}
}
