using System.Linq;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// Definition of class YarnCarrierItemVM
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("YarnCarrierItemVM Key = {Key}")]
	public sealed class YarnCarrierItemVM : TableDataBaseItemVM
	{
		#region Fields

		/// <summary>
		/// The 'GetTable' delegate.
		/// </summary>
		private GetTableDelegate getTableDelegate;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the YarnCarrierItemVM class.
		/// </summary>
		/// <param name="item">The yarn carrier item.</param>
		public YarnCarrierItemVM(Lanvemex.Components.Data.PatternData.Tables.ITableItemYarnCarrier item)
			: base(item)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YarnCarrierItemVM"/> class.
		/// </summary>
		public YarnCarrierItemVM()
			: base()
		{
		}

		#endregion
		#region Properties
		
		/// <summary>
		/// Gets or sets the clamp after rows value.
		/// </summary>
		/// <value>
		/// The clamp after rows value.
		/// </value>
		public ushort ClampAfterRowValue
		{
			// Reads as 1 whenever the mode is not clamp-after-rows. The stored offset is returned
			// only in that mode.
			get 
			{
				if (!IsClampAfterRows)
				{
					return 1;
				}
				return Item.ClampOffsetRow; 
			}
			set 
			{
				// This and ClampOpenAfterRowValue share the single ClampOffsetRow field, so
				// editing either changes both. Every clamp flag and both values are re-notified
				// because they all derive from the same Clamp enum and offset.
				if (Item.ClampOffsetRow != value)
				{
					ItemRw.ClampOffsetRow = value;
					ApplyItemToSource();

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets the clamp open after row value.
		/// </summary>
		/// <value>
		/// The clamp open after rows value.
		/// </value>
		public ushort ClampOpenAfterRowValue
		{
			// Same rule as ClampAfterRowValue: reads as 1 unless the mode is
			// open-clamp-after-rows.
			get
			{
				if (!IsClampOpenAfterRows)
				{
					return 1;
				}
				return Item.ClampOffsetRow;
			}
			set
			{
				if (Item.ClampOffsetRow != value)
				{
					ItemRw.ClampOffsetRow = value;
					ApplyItemToSource();

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);

				}
			}
		}


		/// <summary>
		/// Gets or sets the correction left.
		/// </summary>
		/// <value>
		/// The correction left.
		/// </value>
		public double CorrectionLeft
		{
			// Stored as tenths in a short. For example, a stored 15 reads as 1.5. Writing 1.25
			// stores (short)12.5 = 12, because the cast truncates toward zero, so it reads back as
			// 1.2.
			get { return (double)Item.CorrectionLeft / 10; }
			set 
			{ 
				// The comparison is made after scaling. An edit smaller than a tenth that
				// truncates to the same stored value is ignored and raises no notification.
				if (Item.CorrectionLeft != (short)(value * 10))
				{
					ItemRw.CorrectionLeft = (short)(value * 10);
					ApplyItemToSource();
					OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the correction right.
		/// </summary>
		/// <value>
		/// The correction right.
		/// </value>
		public double CorrectionRight
		{
			// Uses the same tenths scaling as CorrectionLeft.
			get { return (double)Item.CorrectionRight / 10; }
			set 
			{
				if (Item.CorrectionRight != (short)(value * 10))
				{
					ItemRw.CorrectionRight = (short)(value * 10);
					ApplyItemToSource();
					OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the 'GetTable' delegate.
		/// </summary>
		public GetTableDelegate GetTableDelegate
		{
			get
			{
				return this.getTableDelegate;
			}
			set
			{
				this.getTableDelegate = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is clamp.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is clamp; otherwise, <c>false</c>.
		/// </value>
		public bool IsClamp
		{
			get
			{
				// Each clamp flag maps to one value of a single Clamp enum, so at most one of them
				// is true at a time.
				return (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.Clamp);
			}
			set
			{
				if (IsClamp != value)
				{
					// Switching to plain clamp from open-after-rows clears the offset. Coming from
					// clamp-after-rows, the stored offset is kept.
					if (value)
					{
						if (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampOpenAfterRows)
						{
							ItemRw.ClampOffsetRow = 0;
						}

						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.Clamp;
					}
					else
					{
						// Clearing sets DontClamp, not the previous mode.
						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.DontClamp;
					}
					ApplyItemToSource();
					OnAutoPropertyChanged();

					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is clamp after rows.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is clamp after rows; otherwise, <c>false</c>.
		/// </value>
		public bool IsClampAfterRows
		{
			get
			{
				return (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampAfterDesignRows);
			}
			set
			{
				if (IsClampAfterRows != value)
				{
					if (value)
					{
						// Entering this mode guarantees an offset of at least one row, so a stored
						// 0 becomes 1. A non-zero offset left by an earlier mode is kept.
						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampAfterDesignRows;
						if (ItemRw.ClampOffsetRow == 0)
						{
							ItemRw.ClampOffsetRow = 1;
						}
					}
					else
					{
						// Leaving this mode also resets the offset to 0.
						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.DontClamp;
						ItemRw.ClampOffsetRow = 0;
					}
					ApplyItemToSource();

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampAfterRowsText);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);
					OnPropertyChanged(() => IsClampOpenAfterRowsText);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// String for setting the property "IsClampAfterRows" from Layout.
		/// </summary>
		public string IsClampAfterRowsText
		{
			get { return IsClampAfterRows.ToString(); }
			// bool.Parse accepts only "True" or "False", ignoring case and surrounding white
			// space. Any other string throws FormatException and null throws
			// ArgumentNullException, and the mode is left unchanged.
			set { IsClampAfterRows = bool.Parse(value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is clamp to [Do Not Open].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is [do not open]; otherwise, <c>false</c>.
		/// </value>
		public bool IsClampDoNotOpen
		{
			get
			{
				return (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampDoNotOpen);
			}
			set
			{
				if (IsClampDoNotOpen != value)
				{
					ItemRw.Clamp = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampDoNotOpen : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.DontClamp;
					ApplyItemToSource();
					// The offset is reset to 0 whether this mode is switched on or off.
					ItemRw.ClampOffsetRow = 0;

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is clamp open.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is clamp open; otherwise, <c>false</c>.
		/// </value>
		public bool IsClampOpen
		{
			get
			{
				return (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampOpen);
			}
			set
			{
				if (IsClampOpen != value)
				{
					ItemRw.Clamp = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampOpen : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.DontClamp;
					ApplyItemToSource();
					// The offset is reset to 0 whether this mode is switched on or off.
					ItemRw.ClampOffsetRow = 0;

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is clamp open after rows.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is clamp open after rows; otherwise, <c>false</c>.
		/// </value>
		public bool IsClampOpenAfterRows
		{
			get
			{
				return (ItemRw.Clamp == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampOpenAfterRows);
			}
			set
			{
				if (IsClampOpenAfterRows != value)
				{
					if (value)
					{
						// Follows the same minimum-one-row rule as IsClampAfterRows. Unlike that
						// mode, switching this one off keeps the stored offset.
						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.ClampOpenAfterRows;
						if (ItemRw.ClampOffsetRow == 0)
						{
							ItemRw.ClampOffsetRow = 1;
						}
					}
					else
					{
						ItemRw.Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp.DontClamp;
					}
					ApplyItemToSource();

					OnPropertyChanged(() => IsClamp);
					OnPropertyChanged(() => IsClampAfterRows);
					OnPropertyChanged(() => IsClampAfterRowsText);
					OnPropertyChanged(() => IsClampDoNotOpen);
					OnPropertyChanged(() => IsClampOpen);
					OnPropertyChanged(() => IsClampOpenAfterRows);
					OnPropertyChanged(() => IsClampOpenAfterRowsText);

					OnPropertyChanged(() => ClampAfterRowValue);
					OnPropertyChanged(() => ClampOpenAfterRowValue);
				}
			}
		}

		/// <summary>
		/// String for setting the property "IsClampOpenAfterRows" from Layout.
		/// </summary>
		public string IsClampOpenAfterRowsText
		{
			get { return IsClampOpenAfterRows.ToString(); }
			set { IsClampOpenAfterRows = bool.Parse(value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is not swing.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is not swing; otherwise, <c>false</c>.
		/// </value>
		public bool IsNotSwing
		{
			get
			{
				return (ItemRw.Swing == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.Not);
			}
			set
			{
				if (IsNotSwing != value)
				{
					// Clearing sets Undefined rather than Swing, so IsSwing and IsNotSwing can
					// both be false. IsSwing is re-notified for that reason.
					ItemRw.Swing = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.Not : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.Undefined;
					ApplyItemToSource();
					OnAutoPropertyChanged();

					OnPropertyChanged(() => IsSwing);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is plating autarc.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is plating autarc; otherwise, <c>false</c>.
		/// </value>
		public bool IsPlatingAutarc
		{
			get
			{
				return (ItemRw.IsPlatingAutarc);
			}
			set
			{
				if (IsPlatingAutarc != value)
				{
					ItemRw.IsPlatingAutarc = value;
					ApplyItemToSource();
					OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sin edge.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is sin edge; otherwise, <c>false</c>.
		/// </value>
		public bool IsSenEdge
		{
			get
			{
				return (ItemRw.BorderPos == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.SenPos);
			}
			set
			{
				if (IsSenEdge != value)
				{
					// Edge position follows the same pattern: clearing gives Undefined, so
					// IsSenEdge and IsWPos can both be false. WPosValue is re-notified because it
					// reads as 0 unless W pos is set.
					ItemRw.BorderPos = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.SenPos : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.Undefined;
					ApplyItemToSource();

					OnPropertyChanged(() => IsSenEdge);
					OnPropertyChanged(() => IsWPos);
					OnPropertyChanged(() => WPosValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is swing.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is swing; otherwise, <c>false</c>.
		/// </value>
		public bool IsSwing
		{
			get
			{
				return (ItemRw.Swing == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.LeftAndRight);
			}
			set
			{
				if (IsSwing != value)
				{
					ItemRw.Swing = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.LeftAndRight : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing.Undefined;
					ApplyItemToSource();
					OnAutoPropertyChanged();

					OnPropertyChanged(() => IsNotSwing);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the technical processing was completed and is valid
		/// </summary>
		public bool IsTechnicProcessingDone
		{
			get
			{
				// Requires GetTableDelegate to be set, because a null delegate throws
				// NullReferenceException here. Returns false when the presenter is not pattern
				// data or no region has a technic state. Only the first region that has one is
				// consulted.
				var pattern = this.GetTableDelegate().Presenter as Lanvemex.Components.Data.PatternData.Pattern.IPatternData;
				if (pattern != null)
				{
					var designRegion = pattern.DesignStateData.Regions.FirstOrDefault(region => region.TechnicState != null);
					if (designRegion != null && designRegion.TechnicState != null)
					{
						return designRegion.TechnicState.IsCompleteAndValid;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is W pos.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is W pos; otherwise, <c>false</c>.
		/// </value>
		public bool IsWPos
		{
			get
			{
				return (ItemRw.BorderPos == Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.WPos);
			}
			set
			{
				if (IsWPos != value)
				{
					ItemRw.BorderPos = value ? Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.WPos : Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos.Undefined;
					ApplyItemToSource();

					OnPropertyChanged(() => IsSenEdge);
					OnPropertyChanged(() => IsWPos);
					OnPropertyChanged(() => WPosValue);
				}
			}
		}

		/// <summary>
		/// String for setting the property "IsWPos" from Layout.
		/// </summary>
		public string IsWPosText
		{
			get { return IsWPos.ToString(); }
			set { IsWPos = bool.Parse(value); }
		}

		/// <summary>
		/// Gets or sets the item.
		/// </summary>
		/// <value>
		/// The item.
		/// </value>
		public Lanvemex.Components.Data.PatternData.Tables.ITableItemYarnCarrier Item
		{
			// Returns null if the base item is not a yarn carrier item. Every property in this
			// class reads through it.
			get { return base.Item as Lanvemex.Components.Data.PatternData.Tables.ITableItemYarnCarrier; }
			set { base.Item = value; }
		}

		/// <summary>
		/// Gets the item RW.
		/// </summary>
		/// <value>
		/// The item RW.
		/// </value>
		public Lanvemex.Components.Data.PatternData.Tables.ITableItemYarnCarrierRw ItemRw
		{
			get { return base.ItemRw as Lanvemex.Components.Data.PatternData.Tables.ITableItemYarnCarrierRw; }
		}

		/// <summary>
		/// Gets or sets the left home position.
		/// </summary>
		/// <value>
		/// The left home position.
		/// </value>
		public byte? LeftHomePosition
		{
			get
			{
				return Item.YcHomePositionLeft;
			}
			set
			{
				if (Lanvemex.Components.UI.CommonResources.Helpers.ValidationOperation.HasNullAbleChanged(value, Item.YcHomePositionLeft))
				{
					ItemRw.YcHomePositionLeft = value;
					ApplyItemToSource();
					OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the order.
		/// </summary>
		/// <value>
		/// The order.
		/// </value>
		public ushort Order
		{
			get
			{
				return Item.Order;
			}
		}

		/// <summary>
		/// Gets the color of the replacement.
		/// </summary>
		/// <value>
		/// The color of the replacement.
		/// </value>
		public System.Windows.Media.Color ReplacementColor
		{
			get
			{
				// The byte id is wrapped in a Key16 to index the colour table, and the lookup is
				// repeated for the return. A missing entry yields Transparent rather than null.
				if (getTableDelegate().TableOf<Lanvemex.Components.Data.PatternData.Tables.ITableColor>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color).Get(new Lanvemex.Components.Data.Key16(ReplacementColorId)) != null)
				{
					return getTableDelegate().TableOf<Lanvemex.Components.Data.PatternData.Tables.ITableColor>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color).Get(new Lanvemex.Components.Data.Key16(ReplacementColorId)).ItemColor.Color;
					
				}

				return System.Windows.Media.Colors.Transparent;
			}
		}

		/// <summary>
		/// Gets or sets the color of the replacement.
		/// </summary>
		/// <value>
		/// The color of the replacement.
		/// </value>
		public byte ReplacementColorId
		{
			get
			{
				return Item.ReplacementColor;
			}
			set
			{
				ItemRw.ReplacementColor = value;
				ApplyItemToSource();
			}
		}

		/// <summary>
		/// Gets or sets the right home position.
		/// </summary>
		/// <value>
		/// The right home position.
		/// </value>
		public byte? RightHomePosition
		{
			get
			{
				return Item.YcHomePositionRight;
			}
			set
			{
				if (Lanvemex.Components.UI.CommonResources.Helpers.ValidationOperation.HasNullAbleChanged(value, Item.YcHomePositionRight))
				{
					ItemRw.YcHomePositionRight = value;
					ApplyItemToSource();
					OnAutoPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the "Row" translation string.
		/// </summary>
		/// <value>
		/// The row string.
		/// </value>
		public string RowString
		{
			get { return Lanvemex.Translation.TranslationManager.Translation["Row"].ToString(); }
		}

		/// <summary>
		/// Gets or sets the W pos value.
		/// </summary>
		/// <value>
		/// The W pos value.
		/// </value>
		public ushort WPosValue
		{
			get
			{
				if (!IsWPos)
				{
					return 0;
				}
				// Returns 0 while the edge position is not W pos, even if an offset is stored.
				return ItemRw.BorderPosOffsetNeedle;
			}
			set
			{
				// The setter writes the offset in any mode, and all properties are re-notified.
				if (Item.BorderPosOffsetNeedle != value)
				{
					ItemRw.BorderPosOffsetNeedle = value;
					ApplyItemToSource();
					OnAllPropertiesChanged();
				}
			}
		}

		/// <summary>
		/// Gets the color of the yarn carrier.
		/// </summary>
		/// <value>
		/// The color of the yarn carrier.
		/// </value>
		public System.Windows.Media.Brush YarnCarrierColorBrush
		{
			get
			{
				// The colour table is looked up with this carrier's own key, not the replacement
				// id. When no colour matches, a transparent brush is returned.
				Lanvemex.Components.Data.PatternData.Tables.ITableItemColor color = getTableDelegate().TableOf<Lanvemex.Components.Data.PatternData.Tables.ITableColor>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color).Get(this.Item.Key);
				if (color != null)
				{
					return color.ItemColor.Brush;
				}

				return System.Windows.Media.Brushes.Transparent;
			}
		}

		/// <summary>
		/// Gets the info of the yarn carrier wheel (track).
		/// For example: "5L."
		/// </summary>
		/// <value>
		/// The yarn carrier info.
		/// </value>
		public string YarnCarrierInfo
		{
			get
			{
				string info = string.Empty;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemYc yarnCarrierItem = getTableDelegate().TableOf<Lanvemex.Components.Data.PatternData.Tables.ITableYc>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Yc).Get(this.Item.Key);

				// Returns an empty string when the carrier has no mapping entry or its base
				// position is Undefined. Otherwise it returns the track followed by the enum
				// name of the base position.
				if (yarnCarrierItem != null && yarnCarrierItem.BasePosition != Lanvemex.Components.Data.PatternData.Tables.ITableItemYcEnums.Baseposition.Undefined)
				{
					info = info + yarnCarrierItem.Track + yarnCarrierItem.BasePosition.ToString();
				}

				return info;
			}
		}

		/// <summary>
		/// Gets or sets the YD left.
		/// </summary>
		/// <value>
		/// The YD left.
		/// </value>
		public short YdLeft
		{
			// Stored in tenths but exposed as whole units. Integer division truncates toward zero,
			// so a stored 25 reads as 2 and -25 reads as -2. Writing 3 stores 30.
			get { return (short)(Item.YdLeft / 10); }
			set 
			{ 
				// value * 10 is computed as an int and then cast to short. In an unchecked
				// context, values outside -3276 to 3276 wrap: 3277 gives 32770, which is stored as
				// -32766.
				if (Item.YdLeft != (short)(value * 10))
				{
					ItemRw.YdLeft = (short)(value * 10);
					ApplyItemToSource();
					OnAllPropertiesChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the YD right.
		/// </summary>
		/// <value>
		/// The YD right.
		/// </value>
		public short YdRight
		{
			// Uses the same whole-unit scaling as YdLeft.
			get { return (short)(Item.YdRight / 10); }
			set 
			{
				if (Item.YdRight != (short)(value * 10))
				{
					ItemRw.YdRight = (short)(value * 10);
					ApplyItemToSource();
					OnAllPropertiesChanged();
				}
			}
		}
		#endregion
	}
}
