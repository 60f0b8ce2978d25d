/*
 * Defines a DataGrid column whose cells show a number as formatted text and switch to a
 * NumberControl for editing. Column-level settings (fonts, range, step, decimals, nullability,
 * validation, default value) are dependency properties whose changes go to the base refresh
 * callback and then to RefreshCellContent, which pushes the one changed value into the live cell.
 * Both cell factories run the same sequence: apply the style, copy the column values, apply base
 * bindings, then apply this column's bindings. The column's own Binding is never attached
 * directly; only its path and update trigger are copied into new bindings built per cell.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.CommonResources.Behavior;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	using BindingBase = System.Windows.Data.BindingBase;
	/// <summary>
	/// Display cells are DefaultTextBlock instances and editing cells are NumberControl instances;
	/// the range, step, decimal, nullability and validation settings reach only the editing
	/// control.
	/// </summary>
	public class DataGridNumberControlColumn : DataGridColumnBase
	{
		/// <summary>
		/// Shared by every instance and built on first read of DefaultEditingElementStyle.
		/// </summary>
		private static Style defaultEditingElementStyle;
		private static Style defaultElementStyle;
		private Binding defaultValueBinding;
		private Binding maximumBinding;
		private Binding minimumBinding;
		private Binding stepSizeBinding;
		private Binding decimalPlacesBinding;
		private Binding validationBinding;
		private Binding validationErrorTextBinding;
		private BindingBase canBeNullBinding;

		public static readonly DependencyProperty CanBeNullProperty;
		public static readonly DependencyProperty DecimalPlacesProperty;
		public static readonly DependencyProperty DefaultValueProperty;
		public static readonly DependencyProperty FontFamilyProperty;
		public static readonly DependencyProperty FontSizeProperty;
		public static readonly DependencyProperty FontStyleProperty;
		public static readonly DependencyProperty FontWeightProperty;
		public static readonly DependencyProperty ForegroundProperty;
		public static readonly DependencyProperty MaximumProperty;
		public static readonly DependencyProperty MinimumProperty;
		public static readonly DependencyProperty StepSizeProperty;
		public static readonly DependencyProperty StringFormatProperty;
		public static readonly DependencyProperty ValidationProperty;
		/// <summary>
		/// Removes the NumberControl border and padding so the editor fits inside the cell. The
		/// style is cached in the static field and sealed, which makes it read-only, so all columns
		/// can share one instance.
		/// </summary>
		public static Style DefaultEditingElementStyle
		{
			get
			{
				if (defaultEditingElementStyle == null)
				{
					Style style = new Style(typeof(NumberControl));
					style.Setters.Add(new Setter(NumberControl.BorderThicknessProperty, new Thickness(0.0)));
					style.Setters.Add(new Setter(NumberControl.PaddingProperty, new Thickness(0.0)));
					defaultEditingElementStyle = style;
					style.Seal();
				}
				return defaultEditingElementStyle;
			}
		}

		/// <summary>
		/// Gives the display text a horizontal margin of 2 on each side and none above or below;
		/// cached and sealed like the editing style.
		/// </summary>
		public static Style DefaultElementStyle
		{
			get
			{
				if (defaultElementStyle == null)
				{
					Style style = new Style(typeof(DefaultTextBlock));
					style.Setters.Add(new Setter(DefaultTextBlock.MarginProperty, new Thickness(2.0, 0.0, 2.0, 0.0)));
					defaultElementStyle = style;
					style.Seal();
				}
				return defaultElementStyle;
			}
		}

		/// <summary>
		/// Most properties reuse the NumberControl or TextElement property identifiers through
		/// AddOwner, so one identifier names both the column setting and the matching control
		/// property. Each one gets new metadata here, with its own default and the base refresh
		/// callback. Defaults: CanBeNull false, DecimalPlaces 0, DefaultValue null, Minimum and
		/// Maximum NaN, StepSize 1.0, and system message-font values for the font properties.
		/// </summary>
		static DataGridNumberControlColumn()
		{
			CanBeNullProperty = NumberControl.CanBeNullProperty.AddOwner(typeof(DataGridNumberControlColumn), new PropertyMetadata(false, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			DecimalPlacesProperty = NumberControl.DecimalPlacesProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(0, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			DefaultValueProperty = NumberControl.DefaultValueProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(null, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			// The font properties use the Inherits option, so the column's value takes part in WPF
			// property value inheritance.
			FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.Inherits, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			FontSizeProperty = TextElement.FontSizeProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.Inherits, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			FontStyleProperty = TextElement.FontStyleProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(SystemFonts.MessageFontStyle, FrameworkPropertyMetadataOptions.Inherits, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			FontWeightProperty = TextElement.FontWeightProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(SystemFonts.MessageFontWeight, FrameworkPropertyMetadataOptions.Inherits, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			ForegroundProperty = TextElement.ForegroundProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.Inherits, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			MaximumProperty = NumberControl.MaximumProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(double.NaN, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			MinimumProperty = NumberControl.MinimumProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(double.NaN, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			StepSizeProperty = NumberControl.StepSizeProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(1.0, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			// StringFormat is registered as a new property rather than taken from NumberControl,
			// because it only formats display text and never reaches the editor.
			StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(DataGridNumberControlColumn), new PropertyMetadata(null, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			ValidationProperty = NumberControl.ValidationProperty.AddOwner(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(null, DataGridColumnBase.NotifyPropertyChangeForRefreshContent));
			// These overrides make the two cached styles the defaults for this column type. Both
			// style getters run here, inside the static constructor, which builds the cached
			// styles the first time the type is used.
			DataGridBoundColumn.ElementStyleProperty.OverrideMetadata(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(DefaultElementStyle));
			DataGridBoundColumn.EditingElementStyleProperty.OverrideMetadata(typeof(DataGridNumberControlColumn), new FrameworkPropertyMetadata(DefaultEditingElementStyle));
		}

		public bool CanBeNull
		{
			get
			{
				return (bool)GetValue(DataGridNumberControlColumn.CanBeNullProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.CanBeNullProperty, value);
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return (int)GetValue(DataGridNumberControlColumn.DecimalPlacesProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.DecimalPlacesProperty, value);
			}
		}

		public double? DefaultValue
		{
			get
			{
				return (double?)GetValue(DataGridNumberControlColumn.DefaultValueProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.DefaultValueProperty, value);
			}
		}

		public FontFamily FontFamily
		{
			get
			{
				return (FontFamily)GetValue(DataGridNumberControlColumn.FontFamilyProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.FontFamilyProperty, value);
			}
		}

		[TypeConverter(typeof(FontSizeConverter))]
		[Localizability(LocalizationCategory.None)]
		public double FontSize
		{
			get
			{
				return (double)GetValue(DataGridNumberControlColumn.FontSizeProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.FontSizeProperty, value);
			}
		}

		public FontStyle FontStyle
		{
			get
			{
				return (FontStyle)GetValue(DataGridNumberControlColumn.FontStyleProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.FontStyleProperty, value);
			}
		}

		public FontWeight FontWeight
		{
			get
			{
				return (FontWeight)GetValue(DataGridNumberControlColumn.FontWeightProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.FontWeightProperty, value);
			}
		}

		public Brush Foreground
		{
			get
			{
				return (Brush)GetValue(DataGridNumberControlColumn.ForegroundProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.ForegroundProperty, value);
			}
		}

		public double Maximum
		{
			get
			{
				return (double)GetValue(DataGridNumberControlColumn.MaximumProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.MaximumProperty, value);
			}
		}

		public double Minimum
		{
			get
			{
				return (double)GetValue(DataGridNumberControlColumn.MinimumProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.MinimumProperty, value);
			}
		}

		public double StepSize
		{
			get
			{
				return (double)GetValue(DataGridNumberControlColumn.StepSizeProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.StepSizeProperty, value);
			}
		}

		public string StringFormat
		{
			get
			{
				return (string)GetValue(DataGridNumberControlColumn.StringFormatProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.StringFormatProperty, value);
			}
		}

		public IValidation Validation
		{
			get
			{
				return (IValidation)GetValue(DataGridNumberControlColumn.ValidationProperty);
			}
			set
			{
				SetValue(DataGridNumberControlColumn.ValidationProperty, value);
			}
		}

		/// <summary>
		/// The Binding-typed properties below are plain CLR properties, not dependency properties.
		/// A setter skips notification when the same instance is assigned again; a new value raises
		/// NotifyPropertyChanged with the property's name, which RefreshCellContent can match.
		/// </summary>
		public Binding DefaultValueBinding
		{
			get
			{
				return defaultValueBinding;
			}
			set
			{
				if (defaultValueBinding == value)
				{
					return ;
				}
				defaultValueBinding = value;
				this.NotifyPropertyChanged("DefaultValueBinding");
			}
		}

		public Binding MaximumBinding
		{
			get
			{
				return maximumBinding;
			}
			set
			{
				if (MaximumBinding == value)
				{
					return ;
				}
				maximumBinding = value;
				this.NotifyPropertyChanged("MaximumBinding");
			}
		}

		public Binding MinimumBinding
		{
			get
			{
				return minimumBinding;
			}
			set
			{
				if (MinimumBinding == value)
				{
					return ;
				}
				minimumBinding = value;
				this.NotifyPropertyChanged("MinimumBinding");
			}
		}

		public Binding StepSizeBinding
		{
			get
			{
				return stepSizeBinding;
			}
			set
			{
				if (StepSizeBinding == value)
				{
					return ;
				}
				stepSizeBinding = value;
				this.NotifyPropertyChanged("StepSizeBinding");
			}
		}

		public Binding DecimalPlacesBinding
		{
			get
			{
				return decimalPlacesBinding;
			}
			set
			{
				if (DecimalPlacesBinding == value)
				{
					return ;
				}
				decimalPlacesBinding = value;
				this.NotifyPropertyChanged("DecimalPlacesBinding");
			}
		}

		public BindingBase CanBeNullBinding
		{
			get
			{
				return canBeNullBinding;
			}
			set
			{
				if (CanBeNullBinding == value)
				{
					return ;
				}
				canBeNullBinding = value;
				this.NotifyPropertyChanged("CanBeNullBinding");
			}
		}

		/// <summary>
		/// Read only when a display cell is generated; it raises no change notification, so
		/// changing it later does not update cells that already exist.
		/// </summary>
		public bool OnlyUseDefaultValueInEditMode { get; set; }

		public Binding ValidationBinding
		{
			get
			{
				return validationBinding;
			}
			set
			{
				if (ValidationBinding == value)
				{
					return ;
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
				if (ValidationErrorTextBinding == value)
				{
					return ;
				}
				validationErrorTextBinding = value;
				this.NotifyPropertyChanged("ValidationErrorTextBinding");
			}
		}

		/// <summary>
		/// The order matters: ApplyBindings runs after SyncProperties. A column binding for
		/// Minimum, Maximum, StepSize and similar properties is therefore set after the plain
		/// column value was copied, so the binding is the last thing applied to that property.
		/// </summary>
		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			NumberControl control = new NumberControl();
			this.ApplyStyle(true, false, control);
			this.SyncProperties(control, true);
			this.ApplyBaseBindings(control);
			this.ApplyBindings(control, true);
			return control;
		}

		/// <summary>
		/// Uses the same sequence as the editor. With isEditing false, SyncProperties copies only
		/// the font settings and ApplyBindings attaches only the text bindings.
		/// </summary>
		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			DefaultTextBlock defaultTextBlock = new DefaultTextBlock();
			this.ApplyStyle(false, false, defaultTextBlock);
			this.SyncProperties(defaultTextBlock, false);
			this.ApplyBaseBindings(defaultTextBlock);
			this.ApplyBindings(defaultTextBlock, false);
			return defaultTextBlock;
		}

		/// <summary>
		/// Focuses the editor and returns its current Value as the value from before the edit.
		/// Returns null when the element is not a NumberControl.
		/// </summary>
		protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
		{
			NumberControl nc = editingElement as NumberControl;
			if (nc == null)
			{
				return null;
			}
			nc.Focus();
			return nc.Value;
		}

		/// <summary>
		/// Updates only the control already in the cell, without rebuilding it. A name not listed
		/// in the switch, such as MinimumBinding, changes nothing here, and the base method runs in
		/// every case.
		/// </summary>
		protected override void RefreshCellContent(FrameworkElement element, string propertyName)
		{
			// The element is expected to be a DataGridCell; if it is not, or its content is not a
			// FrameworkElement, only the base refresh runs.
			FrameworkElement frameworkElement = (element as DataGridCell)?.Content as FrameworkElement;
			if (frameworkElement != null)
			{
				switch (propertyName)
				{
					case "DefaultValueBinding":
						// Applies the column's DefaultValueBinding as it is, not the rebuilt copy
						// that ApplyBindings makes.
						this.ApplyBinding(frameworkElement, NumberControl.DefaultValueProperty, this.DefaultValueBinding);
						break;
					case "FontFamily":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, TextElement.FontFamilyProperty, DataGridNumberControlColumn.FontFamilyProperty);
						break;
					case "FontSize":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, TextElement.FontSizeProperty, DataGridNumberControlColumn.FontSizeProperty);
						break;
					case "FontStyle":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, TextElement.FontStyleProperty, DataGridNumberControlColumn.FontStyleProperty);
						break;
					case "FontWeight":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, TextElement.FontWeightProperty, DataGridNumberControlColumn.FontWeightProperty);
						break;
					case "Foreground":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, TextElement.ForegroundProperty, DataGridNumberControlColumn.ForegroundProperty);
						break;
					case "CanBeNull":
						// Skipped when CanBeNullBinding is set, so the bound value is not
						// overwritten by the column's plain CanBeNull value. SyncProperties does
						// the same check.
						if (this.CanBeNullBinding == null)
						{
							DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.CanBeNullProperty, DataGridNumberControlColumn.CanBeNullProperty);
						}
						break;
					case "DecimalPlaces":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.DecimalPlacesProperty, DataGridNumberControlColumn.DecimalPlacesProperty);
						break;
					case "StepSize":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.StepSizeProperty, DataGridNumberControlColumn.StepSizeProperty);
						break;
					case "Minimum":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.MinimumProperty, DataGridNumberControlColumn.MinimumProperty);
						break;
					case "Maximum":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.MaximumProperty, DataGridNumberControlColumn.MaximumProperty);
						break;
					case "Validation":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.ValidationProperty, DataGridNumberControlColumn.ValidationProperty);
						break;
					case "DefaultValue":
						DataGridHelper.SyncColumnProperty(this, frameworkElement, NumberControl.DefaultValueProperty, DataGridNumberControlColumn.DefaultValueProperty);
						break;
				}
			}
			base.RefreshCellContent(element, propertyName);
		}

		/// <summary>
		/// Builds per-cell bindings. The editor gets the optional binding properties plus Value and
		/// DefaultValue; the display text block gets the value text and, optionally, the
		/// default-value text.
		/// </summary>
		private void ApplyBindings(DependencyObject target, bool isEditing)
		{
			if (isEditing)
			{
				// Each optional binding is attached only when set, so an unset one leaves in place
				// the column value that SyncProperties copied.
				if (this.MinimumBinding != null)
				{
					this.ApplyBinding(target, NumberControl.MinimumProperty, this.MinimumBinding);
				}
				if (this.MaximumBinding != null)
				{
					this.ApplyBinding(target, NumberControl.MaximumProperty, this.MaximumBinding);
				}
				if (this.StepSizeBinding != null)
				{
					this.ApplyBinding(target, NumberControl.StepSizeProperty, this.StepSizeBinding);
				}
				if (this.DecimalPlacesBinding != null)
				{
					this.ApplyBinding(target, NumberControl.DecimalPlacesProperty, this.DecimalPlacesBinding);
				}
				if (this.CanBeNullBinding != null)
				{
					this.ApplyBinding(target, NumberControl.CanBeNullProperty, this.CanBeNullBinding);
				}
				if (this.ValidationBinding != null)
				{
					this.ApplyBinding(target, NumberControl.ValidationProperty, this.ValidationBinding);
				}
				if (this.ValidationErrorTextBinding != null)
				{
					// The validation error text goes to the attached TextBoxBehavior property, not
					// to a NumberControl property.
					this.ApplyBinding(target, TextBoxBehavior.ErrorTextValueInvalidProperty, this.ValidationErrorTextBinding);
				}
				// Only a single Binding is handled. If the column's Binding is some other
				// BindingBase, the editor gets no Value binding. Only the path string and
				// UpdateSourceTrigger are copied; the mode, converter and source of the original
				// are not. A NumberControlConverter is always added.
				Binding binding = this.Binding as Binding;
				if (binding != null)
				{
					Binding binding2 = new Binding();
					binding2.UpdateSourceTrigger = binding.UpdateSourceTrigger;
					// new PropertyPath(string, new object[0]) keeps the path text but drops any
					// path parameters the original path held.
					binding2.Path = new PropertyPath(binding.Path.Path, new object[0]);
					binding2.TargetNullValue = null;
					binding2.Converter = new NumberControlConverter();
					this.ApplyBinding(target, NumberControl.ValueProperty, binding2);
				}
				// Rebuilt in the same way from DefaultValueBinding's path and trigger, with no
				// converter.
				if (this.DefaultValueBinding != null)
				{
					Binding binding3 = new Binding();
					binding3.UpdateSourceTrigger = this.DefaultValueBinding.UpdateSourceTrigger;
					binding3.Path = new PropertyPath(this.DefaultValueBinding.Path.Path, new object[0]);
					binding3.TargetNullValue = null;
					this.ApplyBinding(target, NumberControl.DefaultValueProperty, binding3);
				}
			}
			else
			{
				// On the display side the value goes to ValueText as text formatted with the
				// column's StringFormat. A null StringFormat means no formatting.
				Binding binding4 = this.Binding as Binding;
				if (binding4 != null)
				{
					Binding binding5 = new Binding();
					binding5.UpdateSourceTrigger = binding4.UpdateSourceTrigger;
					binding5.Path = new PropertyPath(binding4.Path.Path, new object[0]);
					binding5.StringFormat = this.StringFormat;
					binding5.TargetNullValue = null;
					this.ApplyBinding(target, DefaultTextBlock.ValueTextProperty, binding5);
				}
				// The default value is shown in display mode only while
				// OnlyUseDefaultValueInEditMode is false. Unlike the value text, this binding
				// leaves TargetNullValue unset.
				if (this.DefaultValueBinding != null && !this.OnlyUseDefaultValueInEditMode)
				{
					Binding binding6 = new Binding();
					binding6.UpdateSourceTrigger = this.DefaultValueBinding.UpdateSourceTrigger;
					binding6.Path = new PropertyPath(this.DefaultValueBinding.Path.Path, new object[0]);
					binding6.StringFormat = this.StringFormat;
					this.ApplyBinding(target, DefaultTextBlock.DefaultValueTextProperty, binding6);
				}
			}
		}

		/// <summary>
		/// Copies column values onto a newly generated element. The font settings apply to both
		/// cell kinds. The NumberControl settings are copied only for the editor, because the
		/// display element is a DefaultTextBlock.
		/// </summary>
		private void SyncProperties(DependencyObject e, bool isEditing)
		{
			DataGridHelper.SyncColumnProperty(this, e, TextElement.FontFamilyProperty, DataGridNumberControlColumn.FontFamilyProperty);
			DataGridHelper.SyncColumnProperty(this, e, TextElement.FontSizeProperty, DataGridNumberControlColumn.FontSizeProperty);
			DataGridHelper.SyncColumnProperty(this, e, TextElement.FontStyleProperty, DataGridNumberControlColumn.FontStyleProperty);
			DataGridHelper.SyncColumnProperty(this, e, TextElement.FontWeightProperty, DataGridNumberControlColumn.FontWeightProperty);
			DataGridHelper.SyncColumnProperty(this, e, TextElement.ForegroundProperty, DataGridNumberControlColumn.ForegroundProperty);
			if (isEditing)
			{
				if (this.CanBeNullBinding == null)
				{
					DataGridHelper.SyncColumnProperty(this, e, NumberControl.CanBeNullProperty, DataGridNumberControlColumn.CanBeNullProperty);
				}
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.DecimalPlacesProperty, DataGridNumberControlColumn.DecimalPlacesProperty);
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.StepSizeProperty, DataGridNumberControlColumn.StepSizeProperty);
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.MinimumProperty, DataGridNumberControlColumn.MinimumProperty);
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.MaximumProperty, DataGridNumberControlColumn.MaximumProperty);
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.ValidationProperty, DataGridNumberControlColumn.ValidationProperty);
				DataGridHelper.SyncColumnProperty(this, e, NumberControl.DefaultValueProperty, DataGridNumberControlColumn.DefaultValueProperty);
			}
		}
	}
}
