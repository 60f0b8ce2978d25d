/*
 * Provides a DataGrid combo-box column whose editing element is a HeadLineComboBox with an extra
 * head-line item and template. The static constructor shares the head-line template property with
 * the combo box and installs the default styles. GenerateEditingElement builds the editor, binds
 * it and copies column values into it. RefreshCellContent re-applies the head-line binding or
 * template to existing cells when either column property changes. Cell Selected and Unselected
 * events are forwarded to the editor's IsSelected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	using BindingBase = System.Windows.Data.BindingBase;
	internal class DataGridHeadLineComboBoxColumn : DataGridComboBoxColumn
	{
		/// <summary>
		/// Added as an owner of HeadLineComboBox's property in the static constructor, so the
		/// column and the editor use the same property identity.
		/// </summary>
		public static readonly DependencyProperty HeadLineTemplateProperty;

		private static Style defaultEditingElementStyle;

		private BindingBase headLineItemBinding;

		public static Style DefaultEditingElementStyle
		{
			get
			{
				// Built once on first access and sealed, so every column shares one immutable
				// style that turns off IsSynchronizedWithCurrentItem on the editor.
				if (DataGridHeadLineComboBoxColumn.defaultEditingElementStyle == null)
				{
					Style style = new Style(typeof(HeadLineComboBox))
					{
						Setters = { new Setter(Selector.IsSynchronizedWithCurrentItemProperty, false) }
					};
					style.Seal();
					DataGridHeadLineComboBoxColumn.defaultEditingElementStyle = style;
				}
				return DataGridHeadLineComboBoxColumn.defaultEditingElementStyle;
			}
		}

		public BindingBase HeadLineItemBinding
		{
			get
			{
				return this.headLineItemBinding;
			}
			set
			{
				// Reference comparison: assigning the same binding again does not notify. The
				// notified name is the one RefreshCellContent matches.
				if (this.headLineItemBinding == value)
				{
					return;
				}
				this.headLineItemBinding = value;
				this.NotifyPropertyChanged("HeadLineItemBinding");
			}
		}

		public DataTemplate HeadLineTemplate
		{
			get
			{
				return (DataTemplate)base.GetValue(DataGridHeadLineComboBoxColumn.HeadLineTemplateProperty);
			}
			set
			{
				base.SetValue(DataGridHeadLineComboBoxColumn.HeadLineTemplateProperty, value);
			}
		}

		static DataGridHeadLineComboBoxColumn()
		{
			// Default is null, and changes go through the base's refresh callback.
			DataGridHeadLineComboBoxColumn.HeadLineTemplateProperty = HeadLineComboBox.HeadLineTemplateProperty.AddOwner(typeof(DataGridHeadLineComboBoxColumn), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(DataGridColumnBase.NotifyPropertyChangeForRefreshContent)));
			// The display style keeps the ordinary combo-box column default, and only the editing
			// style differs.
			DataGridBoundColumn.ElementStyleProperty.OverrideMetadata(typeof(DataGridHeadLineComboBoxColumn), new FrameworkPropertyMetadata(DataGridComboBoxColumn.DefaultElementStyle));
			DataGridBoundColumn.EditingElementStyleProperty.OverrideMetadata(typeof(DataGridHeadLineComboBoxColumn), new FrameworkPropertyMetadata(DataGridHeadLineComboBoxColumn.DefaultEditingElementStyle));
		}

		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			HeadLineComboBox headLineComboBox = new HeadLineComboBox();
			// Weak registration by event name. Both events share one static handler that reads the
			// cell's current IsSelected.
			WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Selected", new EventHandler<EventArgs>(DataGridHeadLineComboBoxColumn.OnIsSelectedChanged));
			WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Unselected", new EventHandler<EventArgs>(DataGridHeadLineComboBoxColumn.OnIsSelectedChanged));
			base.ApplyStyle(true, false, headLineComboBox);
			base.ApplyBaseBindings(headLineComboBox);
			base.SyncProperties(headLineComboBox);
			this.SyncHeadLineProperties(headLineComboBox);
			DataGridHelper.RestoreFlowDirection(headLineComboBox, cell);
			return headLineComboBox;
		}

		protected override void RefreshCellContent(FrameworkElement element, string propertyName)
		{
			DataGridCell dataGridCell = element as DataGridCell;
			if (dataGridCell != null)
			{
				// Null if the cell content is not a HeadLineComboBox.
				HeadLineComboBox content = dataGridCell.Content as HeadLineComboBox;
				string str = propertyName;
				if (str != null)
				{
					if (str == "HeadLineItemBinding")
					{
						base.ApplyBinding(content, HeadLineComboBox.HeadLineItemProperty, this.HeadLineItemBinding);
					}
					else if (str == "HeadLineTemplate")
					{
						DataGridHelper.SyncColumnProperty(this, content, HeadLineComboBox.HeadLineTemplateProperty, DataGridHeadLineComboBoxColumn.HeadLineTemplateProperty);
					}
				}
			}
			// The base refresh runs for every property name, including the two handled above.
			base.RefreshCellContent(element, propertyName);
		}

		private static void OnIsSelectedChanged(object sender, EventArgs e)
		{
			DataGridCell dataGridCell = sender as DataGridCell;
			// Only content that is a DataGridComboBox is updated, and for any other content the
			// event is ignored.
			DataGridComboBox content = ((dataGridCell != null ? dataGridCell.Content : null) as DataGridComboBox);
			if (content != null)
			{
				content.IsSelected = dataGridCell.IsSelected;
			}
		}

		private void SyncHeadLineProperties(HeadLineComboBox comboBox)
		{
			// Binds HeadLineItem through the column's HeadLineItemBinding and copies the column's
			// template value to the editor's template property.
			base.ApplyBinding(comboBox, HeadLineComboBox.HeadLineItemProperty, this.HeadLineItemBinding);
			DataGridHelper.SyncColumnProperty(this, comboBox, HeadLineComboBox.HeadLineTemplateProperty, DataGridHeadLineComboBoxColumn.HeadLineTemplateProperty);
		}
	}
}
