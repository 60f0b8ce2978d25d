/*
 * Presents one fabric-piece table item to the UI and routes edits back to it. Most properties read
 * straight from DataItem, and each editable setter writes only when the value differs, inside a
 * TransactionManagerHelper transaction. Setters raise no notification themselves. The data item's
 * TableItemChanged event reaches OnTableItemChanged, which turns each changed property into
 * PropertyChanged calls and then forwards the change to ItemChanged subscribers. Related stitch
 * densities, grading points, knitting elements and single shapes are looked up on each read by
 * walking up the ParentViewModel chain and matching keys. The constructor subscribes to the data
 * item and Cleanup unsubscribes, so every instance needs a Cleanup call when it is dropped.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Lanvemex.Components.ViewModelFactory
{
    
	/// <summary>
	/// The debugger shows the DebuggerDisplay string, and ToString returns the same text.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemFabricPieceViewModel : TableItemRefBaseViewModel<TableFabricPieceViewModel, ITableItemRefFabricPiece>, ITableItemFabricPieceViewModel, ITableItemRefBaseViewModel<ITableItemRefFabricPiece>, IRepositoryItem, INotifyPropertyChanged, IComparable
	{

        /// <summary>
        /// Holds the ItemChanged handlers through the event's add and remove accessors.
        /// OnTableItemChanged fires it once for every change argument, including those its switch
        /// does not list.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Lanvemex.Components.Infrastructure.UiWeakEvent();


		/// <summary>
		/// Stays null until StartDataRefViewModel is first read. Cleanup only cleans it up if it
		/// was created.
		/// </summary>
		private StartDataRefViewModel startDataRefViewModel;


        /// <summary>
        /// The subscription lets the data item's changes reach OnTableItemChanged. The data item
        /// then holds a delegate to this instance until Cleanup removes it.
        /// </summary>
        public TableItemFabricPieceViewModel(TableFabricPieceViewModel parentViewModel, ITableItemRefFabricPiece tableDataItem) : base(parentViewModel, tableDataItem)
		{
            DataItem.TableItemChanged += this.OnTableItemChanged;
		}


        public ushort CountOfPiecesToKnit
		{
			get
			{
                return DataItem.CountOfPiecesToKnit;
			}
			set
			{
				// Writing the value the property already has opens no transaction. Every guarded
				// setter below follows this pattern.
				if (CountOfPiecesToKnit != value)
				{
                    // The assignment runs inside the ModifyEntityInPattern transaction. The
                    // matching PropertyChanged comes later, from OnTableItemChanged, not from this
                    // setter.
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () => DataItem.CountOfPiecesToKnit = value);
				}
			}
		}

		/// <summary>
		/// Gives, for example, "TableItemFabricPieceViewModel Description : Front" when the
		/// translated description is Front.
		/// </summary>
		public string DebuggerDisplay => typeof(TableItemFabricPieceViewModel).Name + " Description : " + Description;

		public string Description
		{
			get
			{
                // The data item stores the value that GetTextByGID resolves. What is shown is the
                // text for the current language, which is why OnLanguageChanged re-notifies this
                // property.
                return Lanvemex.Translation.TranslationManager.GetTextByGID(DataItem.Description);
			}
			set
			{
				// The comparison is made against the translated text from the getter, while the
				// setter passes value to DataItem.Description unchanged.
				if (Description != value)
				{
                    TransactionManagerHelper.UseTransaction(TransactionId.TMG_FabricPiece_Rename, () => DataItem.Description = value );
				}
			}
		}

		public IValidation DescriptionValidation
		{
			get
			{
				// A fresh IValidation is built on every read, so its denied values always reflect
				// the sibling descriptions at that moment. UpdateValidation relies on this to
				// refresh the rules.
				IValidation validation = DependencyInjectionFactory.GetInstance<IValidation>();
				validation.CreateAndAddRule<IDenyEmptyValueRule>();
				IBannedStringRule bannedStringRule = validation.CreateRule<IBannedStringRule>();
				// The rule receives this set of characters. How it uses them is up to the
				// IBannedStringRule implementation.
				bannedStringRule.BannedChars = "*/%&()[]={}!(\"§$`´@<>|;:._~^°";
				validation.AddRule(bannedStringRule);

				IDenyValuesRule denyValuesRule = validation.CreateRule<IDenyValuesRule>();
				// Collects every item's description in the parent table, this piece's included.
				// The next line removes its own entry so the current name is not denied.
				List<String> descriptions = ParentViewModel.Items.Select(itm => itm.Description).ToList();
				// List.Remove drops only the first match. With descriptions Front, Back, Front and
				// this piece named Front, the denied list becomes Back, Front, so Front stays
				// denied.
				descriptions.Remove(Description);
				denyValuesRule.DeniedValues = descriptions;
				validation.AddRule(denyValuesRule);

				return validation;
			}
		}

		public ushort DistanceLeftRight
		{
			get
			{
                return DataItem.DistanceLeftRight;
			}
            set
            {
                if ( DistanceLeftRight != value)
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, ()  =>  DataItem.DistanceLeftRight = value );
                }
            }
		}

		public UnionKeyOrId FillElementId
		{
			get
			{
                return DataItem.FillElementId;
			}
			set
			{
                if ( FillElementId != value)
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () => DataItem.FillElementId = value);
                }
			}
		}

		/// <summary>
		/// Climbs three parents to the same view model that ShapeDataViewModel returns, then asks
		/// its knitting element view model for FillElementId. OnTableItemChanged re-notifies this
		/// property together with FillElementId.
		/// </summary>
		public IKnittingElementItemViewModel FillKnittingElementViewModel => ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillElementId);

		public byte GaugeId
		{
			get
			{
                return DataItem.GaugeId;
			}
            set
            {
                if ( GaugeId != value)
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () =>  DataItem.GaugeId = value);
                }
            }
		}

		public bool IsPrintShape
		{
			get
			{
                return DataItem.IsPrintShape;
			}
			set
			{
                if (IsPrintShape != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.IsPrintShape = value);
                }
			}
		}

		public bool IsShapeWithSeparation
		{
			get
			{
				return DataItem.IsShapeWithSeparation;
			}
			set
			{
                if (IsShapeWithSeparation != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.IsShapeWithSeparation = value);
                }
            }
		}

		public bool IsShowAndUseShape
		{
			get
			{
                return DataItem.IsShowAndUseShape;
			}
			set
			{
                if ( IsShowAndUseShape != value)
                {
                    // This change is recorded under the TMG_FabricPiece_Rename transaction id, unlike
                    // the other layout settings, which use ModifyEntityInPattern.
                    TransactionManagerHelper.UseTransaction( TransactionId.TMG_FabricPiece_Rename, () =>  DataItem.IsShowAndUseShape = value);
                }   
            }
		}

        public DataColor ItemColor
		{
			get
			{
                return DataItem.ItemColor;
			}
			set
			{
                if ( ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () =>  DataItem.ItemColor = value);
                }
			}
		}

		public Data.PatternData.KnittingTechnology KnittingTechnology
		{
			get
			{
                return DataItem.KnittingTechnology;
			}
			set
			{
                if (KnittingTechnology != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.KnittingTechnology = value);
                }
			}
		}

		public LinkingRowPositionKind LinkingRowPosition
		{
			get
			{
                return DataItem.LinkingRowPosition;
			}
			set
			{
                if (LinkingRowPosition != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.LinkingRowPosition = value);

                }
			}
		}

		public Key16 LinkingRowStitchLengthKey
		{
			get
			{
                return DataItem.LinkingRowStitchLengthKey;
			}
			set
			{
				if (!LinkingRowStitchLengthKey.Equals(value))
				{
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () =>  DataItem.LinkingRowStitchLengthKey = value);
				}   
            }
		}

		/// <summary>
		/// Returns the first grading point in the pattern's grading point table that carries this
		/// piece's key and is marked as origin. It returns null when no grading point matches.
		/// </summary>
		public ITableItemGradingPointViewModel OriginGradingPointViewModel => ParentViewModel.ParentViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => (itm.FabricPieceKey.Equals(Key) && itm.IsOrigin));

		/// <summary>
		/// This property and Rounding live only on this view model. They are not written to
		/// DataItem, open no transaction and raise no change notification.
		/// </summary>
		public ushort Accuracy { get; set; }

		public int Rounding { get; set; }

		/// <summary>
		/// The grade the piece is shown in (0 the base grade); kept as set.
		/// </summary>
		public int GradationIndex { get; set; }

		/// <summary>
		/// The stitch density the piece's heights are knitted in; kept as set.
		/// </summary>
		public Key16 ParentStitchDensityKey { get; set; }

		/// <summary>
		/// The grading point selected in the piece; kept as set.
		/// </summary>
		public Key16 SelectedGradingPointKey { get; set; }

		public IProtectionRowsRef ProtectionRowsRef
		{
			get
			{
                return DataItem.ProtectionRowsRef;
			}
		}

		public int RotationAngle
		{
			get
			{
                return DataItem.RotationAngle;
			}
            set
            {
                if ( RotationAngle != value)
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () =>  DataItem.RotationAngle = value);
                }
            }
		}

		public IShapeDataViewModel ShapeDataViewModel => ParentViewModel.ParentViewModel.ParentViewModel;

		public SingleShapeKind ShapeKind
		{
			get
			{
                return DataItem.ShapeKind;
			}
			set
			{
                if (ShapeKind != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.ShapeKind = value);

                }
			}
		}

		public Guid ShapeTypeControlId
		{
			get
			{
                return DataItem.ShapeTypeControlId;
			}
			set
			{
                if (ShapeTypeControlId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.ShapeTypeControlId = value);
                }
			}
		}

        public IStartDataRef StartDataRef
		{
			get
			{
                return DataItem.StartDataRef;
			}
		}

		public IStartDataRefViewModel StartDataRefViewModel
		{
			get
			{
                if (startDataRefViewModel == null)
                {
                    // The cache is never rebuilt, so it keeps wrapping the StartDataRef read on
                    // first access.
                    startDataRefViewModel = new StartDataRefViewModel(StartDataRef);
                }

                return startDataRefViewModel;
			}
		}

		public Key16 StitchDensityPatternKey
		{
			get
			{
                return DataItem.StitchDensityPatternKey;
			}
			set
			{
                if (!StitchDensityPatternKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.StitchDensityPatternKey = value);
                }
			}
		}

		/// <summary>
		/// Searches the stitch density table two parents up for StitchDensityPatternKey and returns
		/// null when no item has that key. The key change at OnTableItemChanged notifies both the
		/// key and this property.
		/// </summary>
		public ITableItemStitchDensityViewModel StitchDensityPatternViewModel => ParentViewModel.ParentViewModel.TableStitchDensityViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(StitchDensityPatternKey));

        public Key16 StitchDensityStartKey
		{
			get
			{
                return DataItem.StitchDensityStartKey;
			}
			set
			{
                if (!StitchDensityStartKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.StitchDensityStartKey = value);
                }
			}
		}

		/// <summary>
		/// Resolved the same way as StitchDensityPatternViewModel, but from StitchDensityStartKey.
		/// </summary>
		public ITableItemStitchDensityViewModel StitchDensityStartViewModel => ParentViewModel.ParentViewModel.TableStitchDensityViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(StitchDensityStartKey));

		public ITableFabricPieceViewModel TableFabricPieceViewModel => ParentViewModel;

		public short UnevenNumberedWidth
		{
			get
			{
                return DataItem.UnevenNumberedWidth;
			}
			set
			{
                if (UnevenNumberedWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.UnevenNumberedWidth = value);
                }
			}
		}

		public Key16 VerticalReferenceGradingPointKey
		{
			get
			{
                return DataItem.VerticalReferenceGradingPointKey;
			}
			set
			{
                if (!VerticalReferenceGradingPointKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction( TransactionId.ModifyEntityInPattern, () => DataItem.VerticalReferenceGradingPointKey = value);
                }
			}
		}

		/// <summary>
		/// Looks up the grading point table for the item whose key equals
		/// VerticalReferenceGradingPointKey. It returns null if no item has that key.
		/// </summary>
		public ITableItemGradingPointViewModel VerticalReferenceGradingPointViewModel => ParentViewModel.ParentViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(VerticalReferenceGradingPointKey));

		public Key16 YarnPatternKey
		{
			get
			{
                return DataItem.YarnPatternKey;
			}
			set
			{
				if (!YarnPatternKey.Equals(value))
				{
                    TransactionManagerHelper.UseTransaction(TransactionId.ModifyEntityInPattern, () => DataItem.YarnPatternKey = value);
				}
			}
		}

        /// <summary>
        /// This event has no delegate field of its own: handlers are stored in
        /// itemChangedUiWeakEvent and raised only from OnTableItemChanged.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefFabricPieceProperties>> ItemChanged
        {
            add
            {
                itemChangedUiWeakEvent.Add(value);
            }
            remove
            {
                itemChangedUiWeakEvent.Remove(value);            }
        }

        public override void OnLanguageChanged()
		{
			// Re-notifies Description first, because its translation depends on the current
			// language, and then lets the base class handle the rest.
			OnPropertyChanged(() => Description);
			base.OnLanguageChanged();
		}


		/// <summary>
		/// Builds one entry per shape size item of the shape data view model. Each entry is that
		/// size's first single shape with this piece's key. With three sizes and no match in the
		/// second, the result is s1, null, s3, so it can hold nulls and its length always equals
		/// the size count.
		/// </summary>
		public IEnumerable<ISingleShapeViewModel> GetSingleShapeViewModels()
		{
			List<ISingleShapeViewModel> singleShapeViewModels = new List<ISingleShapeViewModel>();
			foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in ParentViewModel.ParentViewModel.ParentViewModel.Items)
			{
				singleShapeViewModels.Add(shapeSizeItemViewModel.SingleShapeCollection.FirstOrDefault(singleShapeViewModel => singleShapeViewModel.FabricPieceKey.Equals(Key)));
			}

			return singleShapeViewModels;
		}

		public ISingleShapeViewModel GetSingleShapeViewModel(IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			// Applies the same match for a single size and returns null if that size has no single
			// shape for this piece.
			return shapeSizeItemViewModel.SingleShapeCollection.FirstOrDefault(itm => itm.FabricPieceKey.Equals(Key));
		}

		public IEnumerable<ITableItemGradingPointViewModel> GetGradingPoints()
		{
			// Where is deferred, so each enumeration filters the grading point table as it is at
			// that time rather than when this method was called.
			return ParentViewModel.ParentViewModel.TableGradingPointViewModel.Items.Where(itm => itm.FabricPieceKey.Equals(Key));
		}

		public override void Cleanup()
		{
			// Removes the handler attached in the constructor, so no further data item changes
			// reach this view model.
			DataItem.TableItemChanged -= this.OnTableItemChanged;

			// The start data view model exists only if StartDataRefViewModel was read, so the null
			// check covers the case where it was never created.
			if (this.startDataRefViewModel != null)
			{
				this.startDataRefViewModel.Cleanup();
			}
		}

        public override string ToString()
        {
            return DebuggerDisplay;
        }


        private void OnTableItemChanged(object sender, EventArgs<TableItemRefFabricPieceProperties> eventArgs)
		{
			// Maps each changed data property to the view model properties that depend on it.
			// Arguments not listed raise no PropertyChanged but are still passed to ItemChanged
			// below.
			switch (eventArgs.Argument)
			{
					case TableItemRefFabricPieceProperties.Key:
						OnPropertyChanged(() => Key);
						break;
					case TableItemRefFabricPieceProperties.IsUsed:
						OnPropertyChanged(() => IsUsed);
						break;
					case TableItemRefFabricPieceProperties.IsUsedForSave:
						OnPropertyChanged(() => IsUsedForSave);
						break;
					case TableItemRefFabricPieceProperties.ItemColor:
						OnPropertyChanged(() => ItemColor);
						break;
					case TableItemRefFabricPieceProperties.Description:
						OnPropertyChanged(() => Description);
						// Each sibling's DescriptionValidation denies the other pieces'
						// descriptions. A rename of this piece therefore makes every fabric piece
						// in the parent, this one included, re-announce its validation. OfType
						// skips items of other types in InternalItems.
						ParentViewModel.InternalItems.OfType<TableItemFabricPieceViewModel>().ForEach(itm => itm.UpdateValidation());
						break;
					case TableItemRefFabricPieceProperties.ShapeKind:
						OnPropertyChanged(() => ShapeKind);
						break;
					case TableItemRefFabricPieceProperties.FillElementId:
						// FillKnittingElementViewModel is computed from FillElementId, so it is
						// re-notified with the id.
						OnPropertyChanged(() => FillElementId); OnPropertyChanged(() => FillKnittingElementViewModel);
						break;
					case TableItemRefFabricPieceProperties.YarnPatternKey:
						OnPropertyChanged(() => YarnPatternKey);
						break;
					case TableItemRefFabricPieceProperties.StitchDensityPatternKey:
						OnPropertyChanged(() => StitchDensityPatternKey); OnPropertyChanged(() => StitchDensityPatternViewModel);
						break;
					case TableItemRefFabricPieceProperties.StitchDensityStartKey:
						OnPropertyChanged(() => StitchDensityStartKey); OnPropertyChanged(() => StitchDensityStartViewModel);
						break;
					case TableItemRefFabricPieceProperties.ShapeTypeControlId:
						OnPropertyChanged(() => ShapeTypeControlId);
						break;
					case TableItemRefFabricPieceProperties.KnittingTechnology:
						OnPropertyChanged(() => KnittingTechnology);
						break;
					case TableItemRefFabricPieceProperties.GaugeId:
						OnPropertyChanged(() => GaugeId);
						break;
					case TableItemRefFabricPieceProperties.CountOfPiecesToKnit:
						OnPropertyChanged(() => CountOfPiecesToKnit);
						break;
					case TableItemRefFabricPieceProperties.IsShapeWithSeparation:
						OnPropertyChanged(() => IsShapeWithSeparation);
						break;
					case TableItemRefFabricPieceProperties.DistanceLeftRight:
						OnPropertyChanged(() => DistanceLeftRight);
						break;
					case TableItemRefFabricPieceProperties.IsShowAndUseShape:
						OnPropertyChanged(() => IsShowAndUseShape);
						break;
					case TableItemRefFabricPieceProperties.IsPrintShape:
						OnPropertyChanged(() => IsPrintShape);
						break;
					case TableItemRefFabricPieceProperties.UnevenNumberedWidth:
						OnPropertyChanged(() => UnevenNumberedWidth);
						break;
					case TableItemRefFabricPieceProperties.VerticalReferenceGradingPointKey:
						OnPropertyChanged(() => VerticalReferenceGradingPointKey);
						break;
					case TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey:
						OnPropertyChanged(() => LinkingRowStitchLengthKey);
						break;
					case TableItemRefFabricPieceProperties.LinkingRowPosition:
						OnPropertyChanged(() => LinkingRowPosition);
						break;
					case TableItemRefFabricPieceProperties.RotationAngle:
						OnPropertyChanged(() => RotationAngle);
						break;
            }

            // Fires after the property notifications above, so ItemChanged subscribers see a view
            // model whose bindings were already told of the change. The argument is wrapped in a
            // new EventArgs carrying the same value.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefFabricPieceProperties>(eventArgs.Argument));
		}

		private void UpdateValidation()
		{
			// Raising the change makes bindings read DescriptionValidation again, which builds a
			// fresh rule set from the current sibling descriptions.
			OnPropertyChanged(() => DescriptionValidation);
		}


		/// <summary> The piece's position in the layout, kept as set (the DXF export reads it). </summary>
		public Position<double> Position { get; set; }

		/// <summary> The batch code the DXF export names the piece's layers by, kept as set. </summary>
		public string BatchCode { get; set; }

		/// <summary> The kind of data the piece holds, kept as set. </summary>
		public Lanvemex.Components.ViewModels.ShapeViewModels.TableItemFabricPieceDataType DataType { get; set; }

		/// <summary>
		/// The piece's original Further measure, its data item's.
		/// </summary>
		public double OriginalFurther
		{
			get { return DataItem.OriginalFurther; }
			// Written straight to the data item, with no equality check, no transaction and no
			// notification, unlike the guarded settings above. Every Original measure below
			// behaves the same way.
			set { DataItem.OriginalFurther = value; }
		}

		/// <summary>
		/// The piece's original Nether measure, its data item's.
		/// </summary>
		public double OriginalNether
		{
			get { return DataItem.OriginalNether; }
			set { DataItem.OriginalNether = value; }
		}

		/// <summary>
		/// The piece's original Center measure, its data item's.
		/// </summary>
		public double OriginalCenter
		{
			get { return DataItem.OriginalCenter; }
			set { DataItem.OriginalCenter = value; }
		}

		/// <summary>
		/// The piece's original Neck measure, its data item's.
		/// </summary>
		public double OriginalNeck
		{
			get { return DataItem.OriginalNeck; }
			set { DataItem.OriginalNeck = value; }
		}

		/// <summary>
		/// The piece's original AftA measure, its data item's.
		/// </summary>
		public double OriginalAftA
		{
			get { return DataItem.OriginalAftA; }
			set { DataItem.OriginalAftA = value; }
		}

		/// <summary>
		/// The piece's original FrontB measure, its data item's.
		/// </summary>
		public double OriginalFrontB
		{
			get { return DataItem.OriginalFrontB; }
			set { DataItem.OriginalFrontB = value; }
		}

		/// <summary>
		/// The piece's original ChestA measure, its data item's.
		/// </summary>
		public double OriginalChestA
		{
			get { return DataItem.OriginalChestA; }
			set { DataItem.OriginalChestA = value; }
		}

		/// <summary>
		/// The piece's original ChestC measure, its data item's.
		/// </summary>
		public double OriginalChestC
		{
			get { return DataItem.OriginalChestC; }
			set { DataItem.OriginalChestC = value; }
		}

		/// <summary>
		/// The piece's original TightA measure, its data item's.
		/// </summary>
		public double OriginalTightA
		{
			get { return DataItem.OriginalTightA; }
			set { DataItem.OriginalTightA = value; }
		}

		/// <summary>
		/// The piece's original KneeA measure, its data item's.
		/// </summary>
		public double OriginalKneeA
		{
			get { return DataItem.OriginalKneeA; }
			set { DataItem.OriginalKneeA = value; }
		}

		/// <summary>
		/// The piece's original Bottom measure, its data item's.
		/// </summary>
		public double OriginalBottom
		{
			get { return DataItem.OriginalBottom; }
			set { DataItem.OriginalBottom = value; }
		}

		/// <summary>
		/// The piece's original Height measure, its data item's.
		/// </summary>
		public double OriginalHeight
		{
			get { return DataItem.OriginalHeight; }
			set { DataItem.OriginalHeight = value; }
		}

		/// <summary>
		/// The piece's original Cn measure, its data item's.
		/// </summary>
		public double OriginalCn
		{
			get { return DataItem.OriginalCn; }
			set { DataItem.OriginalCn = value; }
		}

		/// <summary>
		/// The piece's original Cs measure, its data item's.
		/// </summary>
		public double OriginalCs
		{
			get { return DataItem.OriginalCs; }
			set { DataItem.OriginalCs = value; }
		}

		/// <summary>
		/// The piece's original Cb measure, its data item's.
		/// </summary>
		public double OriginalCb
		{
			get { return DataItem.OriginalCb; }
			set { DataItem.OriginalCb = value; }
		}

		/// <summary>
		/// The piece's original Cm measure, its data item's.
		/// </summary>
		public double OriginalCm
		{
			get { return DataItem.OriginalCm; }
			set { DataItem.OriginalCm = value; }
		}

		/// <summary>
		/// The piece's revision, kept as set.
		/// </summary>
		public int Revision { get; set; }

		/// <summary>
		/// The stitch density of a symmetrical piece, kept as set.
		/// </summary>
		public Key16 SymmetricalStitchDensityKey { get; set; }

		/// <summary>
		/// Whether the piece's single shapes are symmetrical, kept as set.
		/// </summary>
		public bool IsSingleShapeSymmetrical { get; set; }

		/// <summary>
		/// The piece's comment, kept as set.
		/// </summary>
		public string Comment { get; set; }

		/// <summary>
		/// The default line values handed on to the single shapes, kept as set.
		/// </summary>
		public Lanvemex.Components.Data.PatternData.Tables.IDefaultShapeLineValues DefaultShapeLineValue { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 RowRepeatI { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 StitchRepeatI { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 StitchesI { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 WidthI { get; set; }

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16 CircumferenceI { get; set; }
	}
}
