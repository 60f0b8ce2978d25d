/*
 * Provides a DataGrid column that shows an OverlayImage in each cell, binding its Source through
 * the column binding and its OverlayBrush through OverlayBinding. Display and editing cells are
 * built by the same routine, which reuses an OverlayImage already in the cell. Both default
 * styles, registered in the static constructor, set a margin of 6 and a nearly transparent
 * background. Changing OverlayBinding notifies the base, and RefreshCellContent then re-binds the
 * overlay on existing cells.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	using BindingBase = System.Windows.Data.BindingBase;
	internal class DataGridImageColumn : DataGridColumnBase
	{
		private static Style defaultEditingElementStyle;

		private static Style defaultElementStyle;

		private BindingBase overlayBinding;

		public static Style DefaultEditingElementStyle
		{
			get
			{
				// Created once on first access and sealed. The setters match
				// DefaultElementStyle's, so display and editing cells look alike. The background
				// is black with alpha 1 of 255, nearly invisible but not null.
				if (DataGridImageColumn.defaultEditingElementStyle == null)
				{
					Style style = new Style(typeof(OverlayImage))
					{
						Setters = { new Setter(FrameworkElement.MarginProperty, new Thickness(6)), new Setter(Control.BackgroundProperty, new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))) }
					};
					style.Seal();
					DataGridImageColumn.defaultEditingElementStyle = style;
				}
				return DataGridImageColumn.defaultEditingElementStyle;
			}
		}

		public static Style DefaultElementStyle
		{
			get
			{
				// Built separately from the editing style, so each default style is its own sealed
				// instance.
				if (DataGridImageColumn.defaultElementStyle == null)
				{
					Style style = new Style(typeof(OverlayImage))
					{
						Setters = { new Setter(FrameworkElement.MarginProperty, new Thickness(6)), new Setter(Control.BackgroundProperty, new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))) }
					};
					style.Seal();
					DataGridImageColumn.defaultElementStyle = style;
				}
				return DataGridImageColumn.defaultElementStyle;
			}
		}

		public BindingBase OverlayBinding
		{
			get
			{
				return this.overlayBinding;
			}
			set
			{
				// Compared through the getter by reference. The notified name matches the case in
				// RefreshCellContent.
				if (this.OverlayBinding == value)
				{
					return;
				}
				this.overlayBinding = value;
				this.NotifyPropertyChanged("OverlayBinding");
			}
		}

		static DataGridImageColumn()
		{
			DataGridBoundColumn.ElementStyleProperty.OverrideMetadata(typeof(DataGridImageColumn), new FrameworkPropertyMetadata(DataGridImageColumn.DefaultElementStyle));
			DataGridBoundColumn.EditingElementStyleProperty.OverrideMetadata(typeof(DataGridImageColumn), new FrameworkPropertyMetadata(DataGridImageColumn.DefaultEditingElementStyle));
		}

		public DataGridImageColumn()
		{
		}

		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateImage(cell, true);
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateImage(cell, false);
		}

		protected override void RefreshCellContent(FrameworkElement element, string propertyName)
		{
			DataGridCell dataGridCell = element as DataGridCell;
			if (dataGridCell != null)
			{
				OverlayImage content = dataGridCell.Content as OverlayImage;
				// Other property names only reach the base refresh below.
				if (propertyName == "OverlayBinding")
				{
					base.ApplyBinding(content, OverlayImage.OverlayBrushProperty, this.OverlayBinding);
				}
			}
			base.RefreshCellContent(element, propertyName);
		}

		private OverlayImage GenerateImage(DataGridCell cell, bool isEditing)
		{
			// The cell's existing OverlayImage is kept and re-bound; only a null cell or other
			// content gets a new one.
			OverlayImage content = (cell != null ? cell.Content as OverlayImage : null) ?? new OverlayImage();
			base.ApplyStyle(isEditing, true, content);
			base.ApplyBaseBindings(content);
			base.ApplyBinding(content, Image.SourceProperty);
			base.ApplyBinding(content, OverlayImage.OverlayBrushProperty, this.OverlayBinding);
			return content;
		}
	}
}
