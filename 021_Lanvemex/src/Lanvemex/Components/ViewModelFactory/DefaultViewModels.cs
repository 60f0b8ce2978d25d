/*
 * Supplies default view model classes that hold state and do no work: colour items, several
 * pattern table items and two static repository items, plus a static access point for the view
 * model factory. Each property is backed by a private field or an auto-property, and its setter
 * stores the value as given, with no validation, conversion or change notification. The table item
 * classes declare an ItemChanged event and a protected OnItemChanged raiser. Because no setter
 * calls that raiser, listeners hear of a change only when a derived class calls OnItemChanged.
 * ViewModel.Factory resolves IFactory from the dependency injection container each time it is
 * read.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

using LanvemexColor = Lanvemex.Components.Data.PatternData.Tables.ITableItemColor;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// Colour entry for a table repository, combining a display brush, a media colour, a colour
	/// type and the underlying data item, with optional links to three related item view models
	/// that may stay null.
	/// </summary>
	public class DefaultColorItemViewModel : DefaultTableRepositoryItem, IColorItemViewModel
	{
		#region Implementation of IColorItemViewModel

		public Brush Brush
		{
			get{return _brush;}
			set{_brush = value;}
		}
		/// <summary>
		/// Starts as null, so bindings must cope with a colour item that has no brush until one is
		/// assigned.
		/// </summary>
		private Brush _brush = null;

		public TableColorTypes ColorType 
		{
			get{return _colorType;}
			set{_colorType = value;}
		}
		/// <summary>
		/// Defaults to the enum's zero value, not to a type chosen from the item.
		/// </summary>
		private TableColorTypes _colorType = default(TableColorTypes);

		/// <summary>
		/// The type is written out in full because the LanvemexColor alias, used by Item below,
		/// names the data-layer colour interface rather than this media colour.
		/// </summary>
		public System.Windows.Media.Color Color
		{
			get{return _color;}
			set{_color = value;}
		}
		/// <summary>
		/// The default media colour has all four channels at zero, which is fully transparent
		/// black.
		/// </summary>
		private System.Windows.Media.Color _color = default(System.Windows.Media.Color);

		public LanvemexColor Item
		{
			get{return _item;}
			set{_item = value;}
		}
		private LanvemexColor _item = null;

		public IMultiSystemColorItemViewModel MultiSystemColorItemViewModel
		{
			get{return _multiSystemColorItemViewModel;}
			set{_multiSystemColorItemViewModel = value;}
		}
		/// <summary>
		/// This link and the two below are null until assigned and are never filled in from Item.
		/// </summary>
		private IMultiSystemColorItemViewModel _multiSystemColorItemViewModel = null;

		public IPlatingColorItemViewModel PlatingColorItemViewModel
		{
			get{return _platingColorItemViewModel;}
			set{_platingColorItemViewModel = value;}
		}
		private IPlatingColorItemViewModel _platingColorItemViewModel = null;

		public IYarnCarrierItemViewModel YarnCarrierItemViewModel
		{
			get{return _yarnCarrierItemViewModel;}
			set{_yarnCarrierItemViewModel = value;}
		}
		private IYarnCarrierItemViewModel _yarnCarrierItemViewModel = null;

		#endregion Implementation of IColorItemViewModel
	}
	/// <summary>
	/// Row range mark table item. Its value, index and flag properties are independent fields, and
	/// nothing here keeps them consistent with one another or with the wrapped data item.
	/// </summary>
	public class DefaultTableItemRowRangeMarkViewModel : DefaultTableItemRefBaseViewModel<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRowRangeMark>, ITableItemRowRangeMarkViewModel
	{
		#region Implementation of ITableItemRowRangeMarkViewModel

		public Color Color
		{
			get
			{
				return
					_color;
			}
			set
			{
				_color =
				value;
			}
		}

		/// <summary>
		/// new Color() is the same as default(Color): A, R, G and B are all 0, so an unset mark
		/// colour draws transparent.
		/// </summary>
		private Color _color =
			new Color();

		public string Description
		{
			get
			{
				return
					_description;
			}
			set
			{
				_description =
				value;
			}
		}

		private string _description =
			default(string);

		public bool IsEmptyItemPossible
		{
			get
			{
				return
					_isEmptyItemPossible;
			}
			set
			{
				_isEmptyItemPossible =
				value;
			}
		}

		private bool _isEmptyItemPossible =
			default(bool);

		public bool IsGroupItemValue
		{
			get
			{
				return
					_isGroupItemValue;
			}
			set
			{
				_isGroupItemValue =
				value;
			}
		}

		private bool _isGroupItemValue =
			default(bool);

		public DataColor ItemColor
		{
			get
			{
				return
					_dataColor;
			}
			set
			{
				_dataColor =
				value;
			}
		}

		private DataColor _dataColor =
			default(DataColor);

		public double Needles
		{
			get
			{
				return
					_needles;
			}
			set
			{
				_needles =
				value;
			}
		}

		private double _needles =
			default(double);

		public double? NeedlesAfterKnitForChecking
		{
			get
			{
				return
					_needlesAfterKnitForChecking;
			}
			set
			{
				_needlesAfterKnitForChecking =
				value;
			}
		}

		/// <summary>
		/// Null means no check value has been set. This is kept separate from 0, which is a real
		/// value for the non-nullable Needles.
		/// </summary>
		private double? _needlesAfterKnitForChecking =
			default(double?);

		public double Rows
		{
			get
			{
				return
					_rows;
			}
			set
			{
				_rows =
				value;
			}
		}

		private double _rows =
			default(double);

		public double? RowsAfterKnitForChecking
		{
			get
			{
				return
					_rowsAfterKnitForChecking;
			}
			set
			{
				_rowsAfterKnitForChecking =
				value;
			}
		}

		/// <summary>
		/// Null means no check value has been set, in the same way as NeedlesAfterKnitForChecking.
		/// </summary>
		private double? _rowsAfterKnitForChecking =
			default(double?);

		public IShapeDataViewModel ShapeDataViewModel
		{
			get
			{
				return
					_shapeDataViewModel;
			}
			set
			{
				_shapeDataViewModel =
				value;
			}
		}

		private IShapeDataViewModel _shapeDataViewModel =
			default(IShapeDataViewModel);

		public ITableRowRangeMarkViewModel TableRowRangeMarkViewModel
		{
			get
			{
				return
					_tableRowRangeMarkViewModel;
			}
			set
			{
				_tableRowRangeMarkViewModel =
				value;
			}
		}

		private ITableRowRangeMarkViewModel _tableRowRangeMarkViewModel =
			default(ITableRowRangeMarkViewModel);

		public TableItemRowRangeMarkType ItemType
		{
			get
			{
				return
					_itemRowRangeMarkType;
			}
			set
			{
				_itemRowRangeMarkType =
				value;
			}
		}

		private TableItemRowRangeMarkType _itemRowRangeMarkType =
			default(TableItemRowRangeMarkType);

		public ushort MainIndex
		{
			get
			{
				return
					_mainIndex;
			}
			set
			{
				_mainIndex =
				value;
			}
		}

		/// <summary>
		/// Being ushort, MainIndex and SubIndex range from 0 to 65535. Assigning a negative int
		/// needs an explicit cast, which wraps it, so -1 becomes 65535.
		/// </summary>
		private ushort _mainIndex =
			default(ushort);

		public ushort SubIndex
		{
			get
			{
				return
					_subIndex;
			}
			set
			{
				_subIndex =
				value;
			}
		}

		private ushort _subIndex =
			default(ushort);

		public bool IsSubItem
		{
			get
			{
				return
					_isSubItem;
			}
			set
			{
				_isSubItem =
				value;
			}
		}

		private bool _isSubItem =
			default(bool);

		public bool IsStartElementValue
		{
			get
			{
				return
					_isStartElementValue;
			}
			set
			{
				_isStartElementValue =
				value;
			}
		}

		private bool _isStartElementValue =
			default(bool);

		public bool IsFixedValue
		{
			get
			{
				return
					_isFixedValue;
			}
			set
			{
				_isFixedValue =
				value;
			}
		}

		private bool _isFixedValue =
			default(bool);

		public bool IsGroupHeadValue
		{
			get
			{
				return
					_isGroupHeadValue;
			}
			set
			{
				_isGroupHeadValue =
				value;
			}
		}

		private bool _isGroupHeadValue =
			default(bool);

		/// <summary>
		/// Carries a TableItemRefRowRangeMarkProperties value that names which property changed. It
		/// is raised only through OnItemChanged.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefRowRangeMarkProperties>>
			ItemChanged;

		protected virtual void
			OnItemChanged(EventArgs<TableItemRefRowRangeMarkProperties>
			e)
		{
			// The delegate is copied into a local first, so an unsubscribe on another thread
			// between the null check and the call cannot leave handler null.
			EventHandler<EventArgs<TableItemRefRowRangeMarkProperties>>
				handler =
				this.ItemChanged;
			if (handler == null) return;
			handler(this, e);
		}

		#endregion Implementation of ITableItemRowRangeMarkViewModel
	}
	/// <summary>
	/// Stitch density table item, shaped like the row range mark item but without the group and
	/// index flags, and with Wish and RealValue added.
	/// </summary>
	public class DefaultTableItemStitchDensityViewModel : DefaultTableItemRefBaseViewModel<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchDensity>, ITableItemStitchDensityViewModel
	{
		#region Implementation of ITableItemStitchDensityViewModel

		public Color Color
		{
			get
			{
				return
					_color;
			}
			set
			{
				_color =
				value;
			}
		}

		private Color _color =
			new Color();

		public string Description
		{
			get
			{
				return
					_description;
			}
			set
			{
				_description =
				value;
			}
		}

		private string _description =
			default(string);

		public DataColor ItemColor
		{
			get
			{
				return
					_dataColor;
			}
			set
			{
				_dataColor =
				value;
			}
		}

		private DataColor _dataColor =
			default(DataColor);

		public double Needles
		{
			get
			{
				return
					_needles;
			}
			set
			{
				_needles =
				value;
			}
		}

		private double _needles =
			default(double);

		public double? NeedlesAfterKnitForChecking
		{
			get
			{
				return
					_needlesAfterKnitForChecking;
			}
			set
			{
				_needlesAfterKnitForChecking =
				value;
			}
		}

		private double? _needlesAfterKnitForChecking =
			default(double?);

		public double Rows
		{
			get
			{
				return
					_rows;
			}
			set
			{
				_rows =
				value;
			}
		}

		private double _rows =
			default(double);

		public double? RowsAfterKnitForChecking
		{
			get
			{
				return
					_rowsAfterKnitForChecking;
			}
			set
			{
				_rowsAfterKnitForChecking =
				value;
			}
		}

		private double? _rowsAfterKnitForChecking =
			default(double?);

		/// <summary>
		/// Wish and RealValue are auto-properties that default to 0 and are not derived from
		/// Needles or Rows.
		/// </summary>
		public double Wish { get; set; }

		public double RealValue { get; set; }

		public IShapeDataViewModel ShapeDataViewModel
		{
			get
			{
				return
					_shapeDataViewModel;
			}
			set
			{
				_shapeDataViewModel =
				value;
			}
		}

		private IShapeDataViewModel _shapeDataViewModel =
			default(IShapeDataViewModel);

		/// <summary>
		/// Always returns false, whatever the item's values.
		/// </summary>
		public bool IsSecondaryToPrimaryAssignment()
		{
			return false;
		}

		public ITableStitchDensityViewModel TableStitchDensityViewModel
		{
			get
			{
				return
					_tableStitchDensityViewModel;
			}
			set
			{
				_tableStitchDensityViewModel =
				value;
			}
		}

		private ITableStitchDensityViewModel _tableStitchDensityViewModel =
			default(ITableStitchDensityViewModel);

		public int MainIndex
		{
			get
			{
				return
					_mainIndex;
			}
			set
			{
				_mainIndex =
				value;
			}
		}

		/// <summary>
		/// Unlike the row range mark, this index is an int, so negative values are stored as they
		/// are.
		/// </summary>
		private int _mainIndex =
			default(int);

		public event EventHandler<EventArgs<TableItemRefStitchDensityProperties>>
			ItemChanged;

		protected virtual void
			OnItemChanged(EventArgs<TableItemRefStitchDensityProperties>
			e)
		{
			EventHandler<EventArgs<TableItemRefStitchDensityProperties>>
				handler =
				this.ItemChanged;
			if (handler == null) return;
			handler(this, e);
		}

		#endregion Implementation of ITableItemStitchDensityViewModel
	}
	/// <summary>
	/// Static repository item whose value stays null until assigned, so consumers can treat null as
	/// no instruction chosen.
	/// </summary>
	public class DefaultTakeDownAuxiliaryOpenInstructionItemViewModel : DefaultStaticRepositoryItemViewModel, ITakeDownAuxiliaryOpenInstructionItemViewModel
	{
		#region Implementation of IStaticRepositoryItem<TakeDownAuxiliaryOpenInstruction?>

		public TakeDownAuxiliaryOpenInstruction? Value
		{
			get{return _value;}
			set{_value = value;}
		}
		private TakeDownAuxiliaryOpenInstruction? _value = null;

		#endregion Implementation of IStaticRepositoryItem<TakeDownAuxiliaryOpenInstruction?>
	}
	/// <summary>
	/// Static repository item with a nullable value that starts as null.
	/// </summary>
	public class DefaultWmnTypeItemViewModel : DefaultStaticRepositoryItemViewModel, IWmnTypeItemViewModel
	{
		#region Implementation of IStaticRepositoryItem<WMNType?>

		public WMNType? Value
		{
			get{return _value;}
			set{_value = value;}
		}
		private WMNType? _value = null;

		#endregion Implementation of IStaticRepositoryItem<WMNType?>
	}
	/// <summary>
	/// Stitch length table item. The base class is given the reference item type, the node view
	/// model type and the node reference type, and this class adds only the item type, NpIndex and
	/// IsMm.
	/// </summary>
	public class DefaultTableItemStitchLenghtViewModel : DefaultTableItemRefParameterBaseViewModel<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLength, ITableItemNodeStitchLengthViewModel, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeStitchLength>, ITableItemStitchLengthViewModel
	{
		#region Implementation of ITableItemStitchLengthViewModel

		public event EventHandler<EventArgs<TableItemRefStitchLengthProperties>>
			ItemChanged;

		protected virtual void
			OnItemChanged(EventArgs<TableItemRefStitchLengthProperties>
			e)
		{
			EventHandler<EventArgs<TableItemRefStitchLengthProperties>>
				handler =
				this.ItemChanged;
			if (handler == null) return;
			handler(this, e);
		}

		public TableItemStitchLengthType ItemType
		{
			get
			{
				return
					_itemType;
			}
			set
			{
				_itemType =
				value;
			}
		}

		private TableItemStitchLengthType _itemType =
			default(TableItemStitchLengthType);

		public ushort? NpIndex
		{
			get
			{
				return
					_npIndex;
			}
			set
			{
				_npIndex =
				value;
			}
		}

		/// <summary>
		/// Null means no index has been set. A set index ranges from 0 to 65535.
		/// </summary>
		private ushort? _npIndex =
			default(ushort?);

		public bool IsMm
		{
			get
			{
				return
					_isMm;
			}
			set
			{
				_isMm =
				value;
			}
		}

		/// <summary>
		/// With no initialiser, IsMm starts false.
		/// </summary>
		private bool _isMm;

		#endregion Implementation of ITableItemStitchLengthViewModel
	}
	/// <summary>
	/// Yarn measure wheel table item holding a yarn carrier key, a correction value, left and right
	/// flags and a description.
	/// </summary>
	public class DefaultTableItemYarnMeasureWheelViewModel : DefaultTableItemRefBaseViewModel<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefYarnMeasureWheel>, ITableItemYarnMeasureWheelViewModel
	{
		#region Implementation of ITableItemYarnMeasureWheelViewModel

		public event EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>>
			ItemChanged;

		protected virtual void
			OnItemChanged(EventArgs<TableItemRefYarnMeasureWheelProperties>
			e)
		{
			EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>>
				handler =
				this.ItemChanged;
			if (handler == null) return;
			handler(this, e);
		}

		public Key16 YarnCarrierKey
		{
			get
			{
				return
					_yarnCarrierKey;
			}
			set
			{
				_yarnCarrierKey =
				value;
			}
		}

		/// <summary>
		/// Starts as Key16's default value until assigned.
		/// </summary>
		private Key16 _yarnCarrierKey;

		public double Correction
		{
			get
			{
				return
					_correction;
			}
			set
			{
				_correction =
				value;
			}
		}

		/// <summary>
		/// Starts at 0.0, so an unset correction is the same as an explicit zero.
		/// </summary>
		private double _correction;

		public bool IsLeft
		{
			get
			{
				return
					_isLeft;
			}
			set
			{
				_isLeft =
				value;
			}
		}

		/// <summary>
		/// IsLeft and IsRight are stored separately, and nothing here stops both being true or both
		/// false.
		/// </summary>
		private bool _isLeft;

		public bool IsRight
		{
			get
			{
				return
					_isRight;
			}
			set
			{
				_isRight =
				value;
			}
		}

		private bool _isRight;

		public string Description
		{
			get
			{
				return
					_description;
			}
			set
			{
				_description =
				value;
			}
		}

		/// <summary>
		/// Unlike the Description fields in the other classes, this one has no explicit
		/// initialiser, but it still starts as null.
		/// </summary>
		private string _description;

		#endregion Implementation of ITableItemYarnMeasureWheelViewModel
	}
	/// <summary>
	/// Static entry point that lets code reach the view model factory without holding a reference
	/// to the container.
	/// </summary>
	public static class ViewModel
	{
		/// <summary>
		/// Each read calls GetInstance again rather than caching the result here, so whether
		/// callers get the same IFactory each time depends on how the container registers it.
		/// </summary>
		public static IFactory Factory { get { return DependencyInjectionFactory.GetInstance<IFactory>(); } }
	}
}
