/*
 * Describes data grid columns as plain settings objects: an abstract base holds the binding, cell
 * and column settings, and one subclass for each cell template adds the settings for that kind of
 * cell. The base constructor fills in defaults. LanvemexClone builds a fresh subclass instance
 * from the template value, copies that subclass's own settings and then the shared ones. Within
 * ColumnProperties, only Index and IsVisible raise change notifications. ColumnHeaderItem wraps
 * one settings object for a header list, loading its icon lazily and joining its two names into
 * one label, while ColumnPropertyWrapper is an older grouping of settings marked obsolete.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	/// <summary>
	/// Base settings for one data grid column. Each subclass passes its own DataGridCellTemplate
	/// value, and LanvemexClone uses that value to choose which subclass to build.
	/// </summary>
	public abstract class NewColumnPropertyWrapper
	{
		/// <summary>
		/// Sets the defaults every column starts with: editable, left-aligned cells and a visible,
		/// sortable, resizable column that allows copy and paste, with a 16 by 16 header icon and
		/// empty name and key strings. Subclass constructors only pass their template value, so a
		/// freshly built clone holds exactly these values until LanvemexClone overwrites them.
		/// </summary>
		[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "unklar")]
		protected NewColumnPropertyWrapper(Enum columnIdentification, DataGridCellTemplate dataGridCellTemplate)
		{
			ColumnIdentification = columnIdentification;
			DataGridCellTemplate = dataGridCellTemplate;

			// CellProperties and ColumnProperties are get-only and created here, so each instance
			// owns its own pair and callers change them in place rather than replacing them.
			this.ColumnProperties = new ColumnProperties();
			this.CellProperties = new CellProperties();

			// Null values are allowed unless a caller turns this off.
			this.CanBeNull = true;

			CellProperties.CanUserEdit = true;
			CellProperties.HorizontalAlignment = HorizontalAlignment.Left;

			ColumnProperties.IsVisible = true;
			ColumnProperties.CanUserSort = true;
			ColumnProperties.CanUserResize = true;
			ColumnProperties.CanDefineByDefaultRow = false;
			ColumnProperties.CanCopyContent = true;
			ColumnProperties.CanPasteContent = true;

			ColumnProperties.IsAvailableInHeaderContextMenu = true;
			ColumnProperties.HeaderIconSize = new Dimension<int>(16, 16);

			// Names and keys start as empty strings rather than null. A column that is never named
			// therefore gets an empty label from ColumnHeaderItem.Text, because
			// LocalizedHeaderName is left null.
			ColumnProperties.LocalizedName = string.Empty;
			ColumnProperties.LocalizedToolTip = string.Empty;

			ColumnProperties.TranslationKey = string.Empty;
			ColumnProperties.TranslationToolTipKey = string.Empty;

			ColumnProperties.NameHeaderBindingPath = string.Empty;
			// While this stays true, changes to ColumnProperties.Index raise a change
			// notification; see the Index setter.
			ColumnProperties.IsDisplayIndexSynchronized = true;
		}

		public string Binding
		{
			get;
			set;
		}

		public System.Windows.Data.BindingBase CanBeNullBinding
		{
			get;
			set;
		}

		public bool CanBeNull
		{
			get;
			set;
		}

		public INotifyPropertyChanged BindingObject
		{
			get;
			set;
		}

		public CellProperties CellProperties
		{
			get;
		}

		public Enum ColumnIdentification
		{
			get;
			set;
		}

		public ColumnProperties ColumnProperties
		{
			get;
		}

		/// <summary>
		/// Fixed by the constructor. LanvemexClone relies on it matching the runtime subclass,
		/// because each branch casts this to the subclass that belongs to the value.
		/// </summary>
		public DataGridCellTemplate DataGridCellTemplate
		{
			get;
		}

		/// <summary>
		/// Clones the current one and uses it to create a new instance.
		/// </summary>
		/// <returns> Not null, if it could clone correct. </returns>
		public NewColumnPropertyWrapper LanvemexClone()
		{
			// Stays null when the template value matches no case below, and null is then returned
			// without copying anything.
			NewColumnPropertyWrapper newColumnPropertyWrapper = null;

			// ReSharper disable PossibleNullReferenceException
			switch (DataGridCellTemplate)
			{
				// Each branch first builds the matching subclass, which runs the base defaults,
				// then copies that subclass's own settings. The casts of this throw
				// InvalidCastException if the instance is not of the subclass its template value
				// names.
				case DataGridCellTemplate.TextCellTemplate:
					newColumnPropertyWrapper = new TextColumnPropertyWrapper(ColumnIdentification);

					((TextColumnPropertyWrapper)newColumnPropertyWrapper).StringFormat =
						((TextColumnPropertyWrapper)this).StringFormat;
					((TextColumnPropertyWrapper)newColumnPropertyWrapper).TextBlockStyle =
						((TextColumnPropertyWrapper)this).TextBlockStyle;
					((TextColumnPropertyWrapper)newColumnPropertyWrapper).TextBoxStyle =
						((TextColumnPropertyWrapper)this).TextBoxStyle;
					((TextColumnPropertyWrapper)newColumnPropertyWrapper).Validation =
						((TextColumnPropertyWrapper)this).Validation;
					((TextColumnPropertyWrapper)newColumnPropertyWrapper).ValidationBindingPath =
						((TextColumnPropertyWrapper)this).ValidationBindingPath;
					((TextColumnPropertyWrapper)newColumnPropertyWrapper).ValidationErrorTextBindingPath =
						((TextColumnPropertyWrapper)this).ValidationErrorTextBindingPath;
					break;
				// The nullable limits and step size are copied as they are, so a null MinValue on
				// the original stays null on the clone.
				case DataGridCellTemplate.NumberCellTemplate:
					newColumnPropertyWrapper = new NumberColumnPropertyWrapper(ColumnIdentification);

					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).DecimalPlaces =
						((NumberColumnPropertyWrapper)this).DecimalPlaces;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).DecimalPlacesBindingPath =
						((NumberColumnPropertyWrapper)this).DecimalPlacesBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).DefaultValueBindingPath =
						((NumberColumnPropertyWrapper)this).DefaultValueBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).CanBeNull = ((NumberColumnPropertyWrapper)this).CanBeNull;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).MaxValue = ((NumberColumnPropertyWrapper)this).MaxValue;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).MaxValueBindingPath =
						((NumberColumnPropertyWrapper)this).MaxValueBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).MinValue = ((NumberColumnPropertyWrapper)this).MinValue;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).MinValueBindingPath =
						((NumberColumnPropertyWrapper)this).MinValueBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).OnlyUseDefaultValueInEditMode =
						((NumberColumnPropertyWrapper)this).OnlyUseDefaultValueInEditMode;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).StepSize =
						((NumberColumnPropertyWrapper)this).StepSize;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).StepSizeBindingPath =
						((NumberColumnPropertyWrapper)this).StepSizeBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).StringFormat =
						((NumberColumnPropertyWrapper)this).StringFormat;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).Validation =
						((NumberColumnPropertyWrapper)this).Validation;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).ValidationBindingPath =
						((NumberColumnPropertyWrapper)this).ValidationBindingPath;
					((NumberColumnPropertyWrapper)newColumnPropertyWrapper).ValidationErrorTextBindingPath =
						((NumberColumnPropertyWrapper)this).ValidationErrorTextBindingPath;
					break;
				// Only the icon resource name is specific to check box columns.
				case DataGridCellTemplate.CheckBoxCellTemplate:
					newColumnPropertyWrapper = new CheckBoxColumnPropertyWrapper(ColumnIdentification);

					((CheckBoxColumnPropertyWrapper)newColumnPropertyWrapper).IconResource =
						((CheckBoxColumnPropertyWrapper)this).IconResource;
					break;
				case DataGridCellTemplate.ComboBoxCellTemplate:
					newColumnPropertyWrapper = new ComboBoxColumnPropertyWrapper(ColumnIdentification);
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxIsDropDownOpenBindingPath =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxIsDropDownOpenBindingPath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemTemplateSelector =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemTemplateSelector;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).IsSynchronizedWithCurrentItem =
						((ComboBoxColumnPropertyWrapper)this).IsSynchronizedWithCurrentItem;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ItemsSourceBindingPath =
						((ComboBoxColumnPropertyWrapper)this).ItemsSourceBindingPath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ItemsSourceBindingPathInVM =
						((ComboBoxColumnPropertyWrapper)this).ItemsSourceBindingPathInVM;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).SelectedValuePath =
						((ComboBoxColumnPropertyWrapper)this).SelectedValuePath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsImageTextComboBox =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsImageTextComboBox;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsMultiline =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsMultiline;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsPopupConfig =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsPopupConfig;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemTemplateSelectorRef =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemTemplateSelectorRef;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemContainerStyleSelectorRef =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemContainerStyleSelectorRef;
					break;
				// The head line subclass derives from the combo box subclass, so its combo box
				// settings are copied through the base-class cast and its headline template
				// through its own cast.
				case DataGridCellTemplate.HeadLineComboBoxCellTemplate:
					newColumnPropertyWrapper = new HeadLineComboBoxColumnPropertyWrapper(ColumnIdentification);
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxIsDropDownOpenBindingPath =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxIsDropDownOpenBindingPath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemTemplateSelector =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemTemplateSelector;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).IsSynchronizedWithCurrentItem =
						((ComboBoxColumnPropertyWrapper)this).IsSynchronizedWithCurrentItem;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ItemsSourceBindingPath =
						((ComboBoxColumnPropertyWrapper)this).ItemsSourceBindingPath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ItemsSourceBindingPathInVM =
						((ComboBoxColumnPropertyWrapper)this).ItemsSourceBindingPathInVM;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).SelectedValuePath =
						((ComboBoxColumnPropertyWrapper)this).SelectedValuePath;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsImageTextComboBox =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsImageTextComboBox;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsMultiline =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsMultiline;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ShowComboBoxAsPopupConfig =
						((ComboBoxColumnPropertyWrapper)this).ShowComboBoxAsPopupConfig;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemTemplateSelectorRef =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemTemplateSelectorRef;
					((ComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).ComboBoxItemContainerStyleSelectorRef =
						((ComboBoxColumnPropertyWrapper)this).ComboBoxItemContainerStyleSelectorRef;

					((HeadLineComboBoxColumnPropertyWrapper)newColumnPropertyWrapper).HeadLineComboBoxTemplate =
						((HeadLineComboBoxColumnPropertyWrapper)this).HeadLineComboBoxTemplate;
					break;
				// Icon columns have no settings of their own, so only the shared settings below
				// are copied.
				case DataGridCellTemplate.IconTemplate:
					newColumnPropertyWrapper = new IconColumnPropertyWrapper(ColumnIdentification);
					break;
				case DataGridCellTemplate.ImageTemplate:
					newColumnPropertyWrapper = new ImageColumnPropertyWrapper(ColumnIdentification);

					((ImageColumnPropertyWrapper)newColumnPropertyWrapper).OverlayImageBindingPath =
						((ImageColumnPropertyWrapper)this).OverlayImageBindingPath;
					break;
				// Both custom templates are held as strings and copied as strings.
				case DataGridCellTemplate.CustomTemplate:
					newColumnPropertyWrapper = new CustomTemplateColumnPropertyWrapper(ColumnIdentification);

					((CustomTemplateColumnPropertyWrapper)newColumnPropertyWrapper).CustomDataTemplate =
						((CustomTemplateColumnPropertyWrapper)this).CustomDataTemplate;
					((CustomTemplateColumnPropertyWrapper)newColumnPropertyWrapper).CustomEditDataTemplate =
						((CustomTemplateColumnPropertyWrapper)this).CustomEditDataTemplate;
					break;
				case DataGridCellTemplate.ShowSubItemsTemplate:
					newColumnPropertyWrapper = new ShowSubItemsColumnPropertyWrapper(ColumnIdentification);

					((ShowSubItemsColumnPropertyWrapper)newColumnPropertyWrapper).IsMainItemBindingPath =
						((ShowSubItemsColumnPropertyWrapper)this).IsMainItemBindingPath;
					break;
				case DataGridCellTemplate.PopupButtonTemplate:
					newColumnPropertyWrapper = new PopupButtonColumnPropertyWrapper(ColumnIdentification);
					((PopupButtonColumnPropertyWrapper)newColumnPropertyWrapper).CustomDataTemplateRef =
						((PopupButtonColumnPropertyWrapper)this).CustomDataTemplateRef;
					((PopupButtonColumnPropertyWrapper)newColumnPropertyWrapper).PopupTemplateRef =
						((PopupButtonColumnPropertyWrapper)this).PopupTemplateRef;
					((PopupButtonColumnPropertyWrapper)newColumnPropertyWrapper).PopupContentBindingPath =
						((PopupButtonColumnPropertyWrapper)this).PopupContentBindingPath;
					break;
			}
			// ReSharper restore PossibleNullReferenceException

			if (newColumnPropertyWrapper != null)
			{
				// Shared settings are copied after the switch, for every branch that built an
				// instance. Plain assignment copies references, so reference-type values such as
				// bindings, templates, brushes and commands are shared between the original and
				// the clone, not duplicated.
				newColumnPropertyWrapper.Binding = Binding;
				newColumnPropertyWrapper.BindingObject = BindingObject;
				newColumnPropertyWrapper.CanBeNullBinding = CanBeNullBinding;
				newColumnPropertyWrapper.CanBeNull = CanBeNull;
				newColumnPropertyWrapper.CellProperties.IsVisibleBindingPath = this.CellProperties.IsVisibleBindingPath;
				newColumnPropertyWrapper.CellProperties.ToolTipDataTemplate = this.CellProperties.ToolTipDataTemplate;
				newColumnPropertyWrapper.CellProperties.ToolTipDataTemplateRef = this.CellProperties.ToolTipDataTemplateRef;
				newColumnPropertyWrapper.CellProperties.CanUserEdit = this.CellProperties.CanUserEdit;
				newColumnPropertyWrapper.CellProperties.HorizontalAlignment = this.CellProperties.HorizontalAlignment;
				newColumnPropertyWrapper.CellProperties.IsEnabledBindingPath = this.CellProperties.IsEnabledBindingPath;
				newColumnPropertyWrapper.CellProperties.IsEnabledBinding = this.CellProperties.IsEnabledBinding;
				newColumnPropertyWrapper.CellProperties.ToolTipBindingPath = this.CellProperties.ToolTipBindingPath;
				// Index is set on the clone while its IsDisplayIndexSynchronized is still the
				// constructor default of true. For example, copying an Index of 3 onto the fresh
				// clone, whose Index is 0, raises its Index notification even if the original has
				// synchronization turned off.
				newColumnPropertyWrapper.ColumnProperties.Index = this.ColumnProperties.Index;
				newColumnPropertyWrapper.ColumnProperties.IsVisible = this.ColumnProperties.IsVisible;
				newColumnPropertyWrapper.ColumnProperties.Background = this.ColumnProperties.Background;
				newColumnPropertyWrapper.ColumnProperties.CanCopyContent = this.ColumnProperties.CanCopyContent;
				newColumnPropertyWrapper.ColumnProperties.CanDefineByDefaultRow = this.ColumnProperties.CanDefineByDefaultRow;
				newColumnPropertyWrapper.ColumnProperties.CanPasteContent = this.ColumnProperties.CanPasteContent;
				newColumnPropertyWrapper.ColumnProperties.CanUserResize = this.ColumnProperties.CanUserResize;
				newColumnPropertyWrapper.ColumnProperties.CanUserSort = this.ColumnProperties.CanUserSort;
				newColumnPropertyWrapper.ColumnProperties.ContextMenu = this.ColumnProperties.ContextMenu;
				newColumnPropertyWrapper.ColumnProperties.CopyPasteBindingPath = this.ColumnProperties.CopyPasteBindingPath;
				newColumnPropertyWrapper.ColumnProperties.DropCommand = this.ColumnProperties.DropCommand;
				newColumnPropertyWrapper.ColumnProperties.DropType = this.ColumnProperties.DropType;
				newColumnPropertyWrapper.ColumnProperties.HeaderIconResource = this.ColumnProperties.HeaderIconResource;
				newColumnPropertyWrapper.ColumnProperties.HeaderIconSize =
					this.ColumnProperties.HeaderIconSize;
				newColumnPropertyWrapper.ColumnProperties.IsAvailableInHeaderContextMenu =
					this.ColumnProperties.IsAvailableInHeaderContextMenu;
				// Copied after Index, so this value only affects later Index changes on the clone.
				newColumnPropertyWrapper.ColumnProperties.IsDisplayIndexSynchronized =
					this.ColumnProperties.IsDisplayIndexSynchronized;
				newColumnPropertyWrapper.ColumnProperties.IsDropAllowed = this.ColumnProperties.IsDropAllowed;
				newColumnPropertyWrapper.ColumnProperties.LocalizedHeaderName = this.ColumnProperties.LocalizedHeaderName;
				newColumnPropertyWrapper.ColumnProperties.LocalizedName = this.ColumnProperties.LocalizedName;
				newColumnPropertyWrapper.ColumnProperties.LocalizedToolTip = this.ColumnProperties.LocalizedToolTip;
				newColumnPropertyWrapper.ColumnProperties.NameHeaderBindingPath = this.ColumnProperties.NameHeaderBindingPath;
				newColumnPropertyWrapper.ColumnProperties.SortMemberPath = this.ColumnProperties.SortMemberPath;
				newColumnPropertyWrapper.ColumnProperties.TranslationHeaderNameKey =
					this.ColumnProperties.TranslationHeaderNameKey;
				newColumnPropertyWrapper.ColumnProperties.TranslationKey = this.ColumnProperties.TranslationKey;
				newColumnPropertyWrapper.ColumnProperties.TranslationToolTipKey = this.ColumnProperties.TranslationToolTipKey;
				newColumnPropertyWrapper.ColumnProperties.Width = this.ColumnProperties.Width;
			}

			// Callers must handle null, which is returned when the template value has no branch
			// above.
			return newColumnPropertyWrapper;
		}
	}

	/// <summary>
	/// Per-cell display and edit settings. Its defaults come from the NewColumnPropertyWrapper
	/// constructor, and because it is made only of auto properties it raises no change
	/// notifications.
	/// </summary>
	public class CellProperties
	{
		public bool CanUserEdit
		{
			get;
			set;
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get;
			set;
		}

		public string IsEnabledBindingPath
		{
			get;
			set;
		}

		public System.Windows.Data.BindingBase IsEnabledBinding
		{
			get;
			set;
		}

		public string IsVisibleBindingPath
		{
			get;
			set;
		}

		public string ToolTipBindingPath
		{
			get;
			set;
		}

		public string ToolTipDataTemplate
		{
			get;
			set;
		}

		public DataTemplate ToolTipDataTemplateRef
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Column-level settings. Only Index and IsVisible raise notifications through
	/// OnAutoPropertyChanged; every other property is a plain auto property whose changes this
	/// class does not announce.
	/// </summary>
	public class ColumnProperties : BindingBase
	{
		/// <summary>
		/// Starts true to match the DefaultValue attribute on IsVisible. When the wrapper
		/// constructor later sets IsVisible to true, the value is unchanged, so no notification is
		/// raised.
		/// </summary>
		private bool isVisible = true;
		private int index;

		public Brush Background
		{
			get;
			set;
		}

		public bool CanCopyContent
		{
			get;
			set;
		}

		public bool CanDefineByDefaultRow
		{
			get;
			set;
		}

		public bool CanPasteContent
		{
			get;
			set;
		}

		public bool CanUserResize
		{
			get;
			set;
		}

		public bool CanUserSort
		{
			get;
			set;
		}

		public string ContextMenu
		{
			get;
			set;
		}

		public string CopyPasteBindingPath
		{
			get;
			set;
		}

		public ICommand DropCommand
		{
			get;
			set;
		}

		public Type DropType
		{
			get;
			set;
		}

		public string HeaderIconResource
		{
			get;
			set;
		}

		public Dimension<int> HeaderIconSize
		{
			get;
			set;
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				// Comparing with the current value makes a repeated set of the same index do
				// nothing. On a change the field is always updated, but the notification is raised
				// only while IsDisplayIndexSynchronized is true. For example, changing Index from
				// 2 to 5 with synchronization off stores 5, and listeners are not told.
				if (Index != value)
				{
					index = value;
					if (IsDisplayIndexSynchronized)
					{
						OnAutoPropertyChanged("Index");
					}
				}
			}
		}

		public bool IsAvailableInHeaderContextMenu
		{
			get;
			set;
		}

		public bool IsDisplayIndexSynchronized
		{
			get;
			set;
		}

		public bool IsDropAllowed
		{
			get;
			set;
		}

		[DefaultValue(true)]
		public bool IsVisible
		{
			get
			{
				return isVisible;
			}

			set
			{
				// The notification is raised only when the value actually changes, so setting true
				// on a column that is already visible does nothing.
				if (IsVisible != value)
				{
					isVisible = value;
					OnAutoPropertyChanged("IsVisible");
				}
			}
		}

		public string LocalizedHeaderName
		{
			get;
			set;
		}

		public string LocalizedName
		{
			get;
			set;
		}

		public string LocalizedToolTip
		{
			get;
			set;
		}

		public string NameHeaderBindingPath
		{
			get;
			set;
		}

		public string SortMemberPath
		{
			get;
			set;
		}

		public string TranslationHeaderNameKey
		{
			get;
			set;
		}

		public string TranslationKey
		{
			get;
			set;
		}

		public string TranslationToolTipKey
		{
			get;
			set;
		}

		public DataGridLength Width
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Text cell settings; LanvemexClone copies all six of these properties.
	/// </summary>
	public class TextColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public TextColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.TextCellTemplate)
		{
		}

		public string StringFormat
		{
			get;
			set;
		}

		public string TextBlockStyle
		{
			get;
			set;
		}

		public string TextBoxStyle
		{
			get;
			set;
		}

		public IValidation Validation
		{
			get;
			set;
		}

		public string ValidationBindingPath
		{
			get;
			set;
		}

		public string ValidationErrorTextBindingPath
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Numeric cell settings, where most values come as both a fixed value and a binding path.
	/// Values are stored as given: nothing here compares MinValue with MaxValue or checks StepSize.
	/// </summary>
	public class NumberColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public NumberColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.NumberCellTemplate)
		{
		}

		public int? DecimalPlaces
		{
			get;
			set;
		}

		public string DecimalPlacesBindingPath
		{
			get;
			set;
		}

		public string DefaultValueBindingPath
		{
			get;
			set;
		}

		public double? MaxValue
		{
			get;
			set;
		}

		public string MaxValueBindingPath
		{
			get;
			set;
		}

		public double? MinValue
		{
			get;
			set;
		}

		public string MinValueBindingPath
		{
			get;
			set;
		}

		public bool OnlyUseDefaultValueInEditMode
		{
			get;
			set;
		}

		public double? StepSize
		{
			get;
			set;
		}

		public string StepSizeBindingPath
		{
			get;
			set;
		}

		public string StringFormat
		{
			get;
			set;
		}

		public IValidation Validation
		{
			get;
			set;
		}

		public string ValidationBindingPath
		{
			get;
			set;
		}

		public string ValidationErrorTextBindingPath
		{
			get;
			set;
		}
	}

	public class CheckBoxColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public CheckBoxColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.CheckBoxCellTemplate)
		{
		}

		public string IconResource
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Combo box cell settings, covering the items source, the selection path and the display
	/// variants.
	/// </summary>
	public class ComboBoxColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public ComboBoxColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.ComboBoxCellTemplate)
		{
		}

		/// <summary>
		/// Lets a subclass pass its own template value. HeadLineComboBoxColumnPropertyWrapper uses
		/// it so that its instances report HeadLineComboBoxCellTemplate and therefore clone into
		/// their own type.
		/// </summary>
		protected ComboBoxColumnPropertyWrapper(Enum columnIdentification, DataGridCellTemplate headLineComboBoxCellTemplate) : base(
			columnIdentification, headLineComboBoxCellTemplate)
		{
		}

		public string ComboBoxIsDropDownOpenBindingPath
		{
			get;
			set;
		}

		public StyleSelector ComboBoxItemContainerStyleSelectorRef
		{
			get;
			set;
		}

		public string ComboBoxItemTemplateSelector
		{
			get;
			set;
		}

		public DataTemplateSelector ComboBoxItemTemplateSelectorRef
		{
			get;
			set;
		}

		public bool IsSynchronizedWithCurrentItem
		{
			get;
			set;
		}

		public string ItemsSourceBindingPath
		{
			get;
			set;
		}

		public string ItemsSourceBindingPathInVM
		{
			get;
			set;
		}

		public string SelectedValuePath
		{
			get;
			set;
		}

		public bool ShowComboBoxAsImageTextComboBox
		{
			get;
			set;
		}

		public bool ShowComboBoxAsMultiline
		{
			get;
			set;
		}

		public bool ShowComboBoxAsPopupConfig
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Combo box column with an extra headline template. Only HeadLineComboBoxTemplate is carried
	/// over by LanvemexClone.
	/// </summary>
	public class HeadLineComboBoxColumnPropertyWrapper : ComboBoxColumnPropertyWrapper
	{
		public HeadLineComboBoxColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.HeadLineComboBoxCellTemplate)
		{
		}

		public string HeadLineComboBoxTemplate
		{
			get;
			set;
		}

		public string HeadLineBinding
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Adds nothing to the base class; the template value alone marks the column as an icon column.
	/// </summary>
	public class IconColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public IconColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.IconTemplate)
		{
		}
	}

	/// <summary>
	/// Image columns add a binding path for an overlay image.
	/// </summary>
	public class ImageColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public ImageColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.ImageTemplate)
		{
		}

		public string OverlayImageBindingPath
		{
			get;
			set;
		}
	}

	public class CustomTemplateColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public CustomTemplateColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.CustomTemplate)
		{
		}

		public string CustomDataTemplate
		{
			get;
			set;
		}

		public string CustomEditDataTemplate
		{
			get;
			set;
		}
	}

	public class ShowSubItemsColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public ShowSubItemsColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.ShowSubItemsTemplate)
		{
		}

		public string IsMainItemBindingPath
		{
			get;
			set;
		}
	}

	/// <summary>
	/// The two templates are object references, so a clone shares them with its original.
	/// </summary>
	public class PopupButtonColumnPropertyWrapper : NewColumnPropertyWrapper
	{
		public PopupButtonColumnPropertyWrapper(Enum columnIdentification) : base(
			columnIdentification, DataGridCellTemplate.PopupButtonTemplate)
		{
		}

		public DataTemplate CustomDataTemplateRef
		{
			get;
			set;
		}

		public DataTemplate PopupTemplateRef
		{
			get;
			set;
		}

		public string PopupContentBindingPath
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Header list entry for one column. Except for the cached icon, it reads the column's settings
	/// afresh on every access, so name changes show up the next time Text is read.
	/// </summary>
	public class ColumnHeaderItem : BindingBase
	{
		private DrawingBrush imageSource;

		/// <summary>
		/// Set once by the constructor and never replaced, so the entry always refers to the same
		/// column settings.
		/// </summary>
		private readonly NewColumnPropertyWrapper newColumnPropertyWrapper;

		public ColumnHeaderItem(NewColumnPropertyWrapper newColumnPropertyWrapper)
		{
			this.newColumnPropertyWrapper = newColumnPropertyWrapper;
		}

		public NewColumnPropertyWrapper NewColumnPropertyWrapper
		{
			get
			{
				return newColumnPropertyWrapper;
			}
		}

		public DrawingBrush ImageSource
		{
			get
			{
				// Loads the vector graphic once and keeps it. A null result is not kept, so the
				// next read tries again. Once an icon is cached, a later change to
				// HeaderIconResource is not picked up.
				if (imageSource == null)
				{
					imageSource = Lanvemex.ImageLibrary.LoadVectorGraphic(
						NewColumnPropertyWrapper.ColumnProperties.HeaderIconResource, false);
				}
				return imageSource;
			}
		}

		public string Text
		{
			get
			{
				// Joins the localized name and the header name with three spaces, so "Price" and
				// "EUR" give "Price   EUR". If the header name is null, the localized name is
				// returned alone, even when empty. If the localized name is empty or null and a
				// header name exists, only the header name is returned.
				string returnValue = newColumnPropertyWrapper.ColumnProperties.LocalizedName;
				string nameHeader = newColumnPropertyWrapper.ColumnProperties.LocalizedHeaderName;

				string spacer = returnValue;
				if (nameHeader != null)
				{
					if (string.IsNullOrEmpty(spacer))
					{
						spacer = nameHeader;
					}
					else
					{
						spacer = spacer + "   " + nameHeader;
					}
				}

				return spacer;
			}
		}
	}

	/// <summary>
	/// Older grouping of column settings. The constructor fills every group, so the NotNull
	/// properties start non-null, but NotNull is an analysis annotation only and the setters do not
	/// reject null.
	/// </summary>
	[Obsolete("Wird zukünfig durch NewColumnPropertyWrapper ersetzt")]
	[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
	public class ColumnPropertyWrapper
	{
		public ColumnPropertyWrapper()
		{
			this.BehaviorProperties = new BehaviorProperties();
			this.BindingProperties = new BindingProperties();
			this.ColumnHeaderProperties = new ColumnHeaderProperties();
			this.CommonProperties = new CommonProperties();
			this.DragDropProperties = new DragDropProperties();
			this.InnerControlStyles = new InnerControlStyles();
			this.ValidationProperties = new ValidationProperties();
		}

		[NotNull]
		public BehaviorProperties BehaviorProperties { get; set; }

		public INotifyPropertyChanged BindingObject { get; set; }

		[NotNull]
		public BindingProperties BindingProperties { get; set; }

		[NotNull]
		public ColumnHeaderProperties ColumnHeaderProperties { get; set; }

		[NotNull]
		public CommonProperties CommonProperties { get; set; }

		[NotNull]
		public DragDropProperties DragDropProperties { get; set; }

		[NotNull]
		public InnerControlStyles InnerControlStyles { get; set; }

		[NotNull]
		public ValidationProperties ValidationProperties { get; set; }

		/// <summary>
		/// Neither helper is created by the constructor, so both stay null until code in this
		/// assembly sets them.
		/// </summary>
		internal DataGridColumnIndexHelper DataGridColumnIndexHelper { get; set; }

		internal DataGridColumnVisibilityHelper DataGridColumnVisibilityHelper { get; set; }
	}
}
