/*
 * Shows the attributes of one selected shape line as bindable properties and keeps them in step
 * with the line in both directions. These attributes are bind-off, fade-out, narrowing and
 * widening with their multi-step variants, stitch length borders, gore knitting and the origin
 * flags. The line comes from the global TELROZO selection service: when exactly one main or sub
 * line is selected it becomes SelectedTableItemShapeLineViewModel, whose setter moves the
 * ItemChanged handlers, syncs the six knitting element combo controllers and raises change
 * notifications. Edits go the other way through the property setters and combo handlers, which
 * write to the line and call StartBusinessCalculation. In TELROZO mode a knitting element pick is
 * written without a transaction or recalculation. The IsTelrozo flag also decides which edit
 * rights the CanEdit properties grant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
	public partial class ShapeLineAttributeViewModel : ViewModelBase
	{
		/// <summary>
		/// Backing field of IsTelrozo. The field itself, not the property, is passed to the shape
		/// mark controller and the gore knitting dialog when they are initialised.
		/// </summary>
		private bool isTelrozo;
		/// <summary>
		/// Non-null only while a non-modal narrowing distances dialog opened here is alive. Its
		/// Closed handler sets it back to null, so the next command builds a new dialog.
		/// </summary>
		private IMultiStepNarrowingDistancesDialog narrowingDistancesDialog;
		/// <summary>
		/// Backing field of SelectedTableItemShapeLineViewModel. Write it only through the
		/// property, so the event subscriptions move with it.
		/// </summary>
		private ITableItemShapeLineViewModel selectedTableItemShapeLineViewModel;
		private ShapeLineAttributeCurrentTab shapeLineAttributeCurrentTab;
		/// <summary>
		/// Created lazily by the TableShapeMarkController getter, never in the constructor.
		/// </summary>
		private ITableShapeMarkController tableShapeMarkController;
		/// <summary>
		/// Has the same life cycle as narrowingDistancesDialog, but for the widening distances
		/// dialog.
		/// </summary>
		private IMultiStepWideningDistancesDialog wideningDistancesDialog;
		/// <summary>
		/// Resolved in the constructor and used for the two selection subscriptions, which Cleanup
		/// detaches again.
		/// </summary>
		private readonly IGlobalStatus globalStatus;

		#region Properties

		/// <summary>
		/// Resolved once per instance by the property initializer, before the constructor body
		/// runs. Only the non-TELROZO branch of StartBusinessCalculation uses it.
		/// </summary>
		public IShapeLines ShapeLinesBusiness { get; } = DependencyInjectionFactory.GetInstance<IShapeLines>();

		/// <summary>
		/// Filled once by UpdateShapeNarrowingLookItems with a default wrapper first and then one
		/// wrapper per narrowing look. After that, only the default wrapper's shown item changes.
		/// </summary>
		public ObservableCollection<ShapeNarrowingLookItemWrapperViewModel> ShapeNarrowingLookItems { get; } =
			new ObservableCollection<ShapeNarrowingLookItemWrapperViewModel>();

		/// <summary>
		/// Pattern shared by the attribute setters below. Assigning the current value does nothing.
		/// Otherwise the write to the selected line and StartBusinessCalculation run together in
		/// one UseTransaction call, write first, so the calculation sees the new value.
		/// </summary>
		public ushort? FadeOutWidth
		{
			// The null-conditional yields null while no line is selected, so bindings can read it
			// before a selection exists.
			get { return SelectedTableItemShapeLineViewModel?.FadeOutViewModel.Width; }
			set
			{
				// The refreshed width reaches the view through OnShapeLineFadeOutChanged, not from
				// this setter.
				if (FadeOutWidth != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.FadeOutViewModel.Width = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.FadeOut);
						});
			}
		}

		public bool IsGoreKnitting
		{
			// Unlike FadeOutWidth, this reads the line without a null check, so it may only be
			// read while a line is selected. The selection setter raises its notification only in
			// that case.
			get { return SelectedTableItemShapeLineViewModel.IsGoreKnitting; }
			set
			{
				if (IsGoreKnitting != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.IsGoreKnitting = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.IsGoreKnitting);
						});
			}
		}

		/// <summary>
		/// All five multi-step narrowing properties recalculate under the single MultiStepNarrowing
		/// key, whichever field changed. Their notifications come back through
		/// OnShapeLineMultiStepNarrowingChanged.
		/// </summary>
		public ushort MultiStepNarrowingPleatDistance
		{
			get { return SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatDistance; }
			set
			{
				if (MultiStepNarrowingPleatDistance != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatDistance = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
						});
			}
		}

		public ushort MultiStepNarrowingPleatNumber
		{
			get { return SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatNumber; }
			set
			{
				if (MultiStepNarrowingPleatNumber != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatNumber = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
						});
			}
		}

		public ushort MultiStepNarrowingPleatOverlap
		{
			get { return SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatOverlap; }
			set
			{
				if (MultiStepNarrowingPleatOverlap != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.PleatOverlap = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
						});
			}
		}

		public ushort MultiStepNarrowingSpikeDistance
		{
			get { return SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.SpikeDistance; }
			set
			{
				if (MultiStepNarrowingSpikeDistance != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.SpikeDistance = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
						});
			}
		}

		public ushort MultiStepNarrowingSpikeRibWidth
		{
			get { return SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.SpikeRibWidth; }
			set
			{
				if (MultiStepNarrowingSpikeRibWidth != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.SpikeRibWidth = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
						});
			}
		}

		/// <summary>
		/// Width, Increase and look all recalculate under the Narrowing key. The new Width and
		/// Increase come back via OnShapeLineNarrowingChanged.
		/// </summary>
		public int? NarrowingIncrease
		{
			get { return SelectedTableItemShapeLineViewModel?.NarrowingViewModel.Increase; }
			set
			{
				if (NarrowingIncrease != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.NarrowingViewModel.Increase = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.Narrowing);
						});
			}
		}

		/// <summary>
		/// Null is a valid look here. It is also the Value carried by the default wrapper in
		/// ShapeNarrowingLookItems.
		/// </summary>
		public ShapeNarrowingLook? NarrowingShapeNarrowingLook
		{
			get { return SelectedTableItemShapeLineViewModel?.NarrowingViewModel.ShapeNarrowingLook; }
			set
			{
				if (NarrowingShapeNarrowingLook != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.NarrowingViewModel.ShapeNarrowingLook = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.Narrowing);
						});
			}
		}

		public ushort? NarrowingWidth
		{
			get { return SelectedTableItemShapeLineViewModel?.NarrowingViewModel.Width; }
			set
			{
				if (NarrowingWidth != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.NarrowingViewModel.Width = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.Narrowing);
						});
			}
		}

		/// <summary>
		/// Equality is decided by the Key field of Key16, so assigning a different Key16 with the
		/// same Key is ignored.
		/// </summary>
		public Key16 StitchLengthBorderKeyFront
		{
			get { return SelectedTableItemShapeLineViewModel.StitchLengthBorderKeyFront; }
			set
			{
				if (StitchLengthBorderKeyFront.Key != value.Key)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.StitchLengthBorderKeyFront = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.StitchLengthBorderKeyFront);
						});
			}
		}

		/// <summary>
		/// Mirrors the front key property. Both sides recalculate under their own property key and
		/// are re-announced by OnTableItemShapeLineViewModelChanged.
		/// </summary>
		public Key16 StitchLengthBorderKeyRear
		{
			get { return SelectedTableItemShapeLineViewModel.StitchLengthBorderKeyRear; }
			set
			{
				if (StitchLengthBorderKeyRear.Key != value.Key)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.StitchLengthBorderKeyRear = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.StitchLengthBorderKeyRear);
						});
			}
		}

		/// <summary>
		/// Front and rear widths recalculate under separate keys. Their notifications come back
		/// through OnTableItemShapeLineViewModelChanged.
		/// </summary>
		public ushort StitchLengthBorderWidthFront
		{
			get { return SelectedTableItemShapeLineViewModel.StitchLengthBorderWidthFront; }
			set
			{
				if (StitchLengthBorderWidthFront != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.StitchLengthBorderWidthFront = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.StitchLengthBorderWidthFront);
						});
			}
		}

		public ushort StitchLengthBorderWidthRear
		{
			get { return SelectedTableItemShapeLineViewModel.StitchLengthBorderWidthRear; }
			set
			{
				if (StitchLengthBorderWidthRear != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.StitchLengthBorderWidthRear = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.StitchLengthBorderWidthRear);
						});
			}
		}

		/// <summary>
		/// Both widening properties recalculate under the Widening key. OnShapeLineWideningChanged
		/// raises their notifications.
		/// </summary>
		public int? WideningIncrease
		{
			get { return SelectedTableItemShapeLineViewModel?.WideningViewModel.Increase; }
			set
			{
				if (WideningIncrease != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.WideningViewModel.Increase = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.Widening);
						});
			}
		}

		public ushort? WideningWidth
		{
			get { return SelectedTableItemShapeLineViewModel?.WideningViewModel.Width; }
			set
			{
				if (WideningWidth != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.WideningViewModel.Width = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.Widening);
						});
			}
		}

		/// <summary>
		/// Null is only what the getter reports with no line selected.
		/// </summary>
		public ShapeMainLineType? ShapeLineFunctionType
		{
			get { return SelectedTableItemShapeLineViewModel?.ShapeMainLineType; }
			set
			{
				// A null value is ignored, so the view can change the function type but not clear
				// it.
				if (ShapeLineFunctionType != value)
					if (value.HasValue)
						TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
							() =>
							{
								SelectedTableItemShapeLineViewModel.ShapeMainLineType = value.Value;

								StartBusinessCalculation(TableItemShapeLineViewModelProperties.ShapeMainLineType);
							});
			}
		}

		/// <summary>
		/// Each of the six knitting element controllers is built and configured in the constructor.
		/// The line's key is pushed in by the matching OnShapeLine handler, and a user's pick comes
		/// back through SelectedKnittingElementChanged.
		/// </summary>
		public IKnittingElementComboBoxController BindOffKeComboBoxController { get; }

		/// <summary>
		/// Outside TELROZO every edit is allowed. In TELROZO a line with nothing standard or bind-off
		/// editable is locked, and so is a hand-knitting substitution row of a sub line unless it
		/// is also an end row compensation row.
		/// </summary>
		public bool CanEdit
		{
			get
			{
				if (IsTelrozo)
				{
					// This is computed before the null check, but with no line both parts are
					// false anyway.
					var canEditAll = CanEditStandard || CanEditBindOff;

					if (SelectedTableItemShapeLineViewModel == null)
					{
						return false;
					}

					// Example: take an arm scye sub line whose main line is neither an imitated
					// neck nor an arm scye. CanEditStandard is false but CanEditBindOff is true,
					// so the result is true unless this substitution-row test forces false.
					if (!SelectedTableItemShapeLineViewModel.IsEndRowCompensationRow &&
						SelectedTableItemShapeLineViewModel.IsHandKnittingSubstitutionRowForSubLine)
					{
						canEditAll = false;
					}

					return canEditAll;
				}

				return true;
			}
		}

		/// <summary>
		/// In TELROZO bind-off is editable on main lines, on sub lines of an imitated neck main line,
		/// and on arm scye sub lines whose main line is not an arm scye.
		/// </summary>
		public bool CanEditBindOff
		{
			get
			{
				if (IsTelrozo)
				{
					if (SelectedTableItemShapeLineViewModel != null)
					{
						// A main line returns true before GetMainLine is called. A sub line whose
						// main line is not found gets false.
						if (SelectedTableItemShapeLineViewModel.IsMainLine)
						{
							return true;
						}

						var mainLine = SelectedTableItemShapeLineViewModel.GetMainLine();

						if (mainLine != null)
						{
							if (mainLine.ShapeCurveTypeForMainLine == ShapeCurveType.ImitatedNeck)
							{
								return true;
							}

							// This case is the only difference from CanEditStandard: such an arm
							// scye sub line may edit bind-off but not standard fields.
							if (mainLine.ShapeMainLineType != ShapeMainLineType.ArmScye &&
								SelectedTableItemShapeLineViewModel.ShapeMainLineType == ShapeMainLineType.ArmScye)
							{
								return true;
							}
						}
					}

					return false;
				}

				return true;
			}
		}

		public bool CanEditFadeOut
		{
			get
			{
				if (IsTelrozo)
				{
					// The && short-circuits, so CurrentShapeElementViewModel is read only after
					// CanEditStandard has shown a line is selected. An arm scye shape element
					// disables fade-out even on an editable line.
					if (CanEditStandard && CurrentShapeElementViewModel.ShapeElementType != ShapeElementType.ArmScye)
					{
						return true;
					}

					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// In TELROZO standard fields apply to main lines and to sub lines of an imitated neck main
		/// line only.
		/// </summary>
		public bool CanEditStandard
		{
			get
			{
				if (IsTelrozo)
				{
					if (SelectedTableItemShapeLineViewModel != null)
					{
						if (SelectedTableItemShapeLineViewModel.IsMainLine)
						{
							return true;
						}

						var mainLine = SelectedTableItemShapeLineViewModel.GetMainLine();

						// Only the imitated neck case lets a sub line edit standard fields.
						if (mainLine != null && mainLine.ShapeCurveTypeForMainLine == ShapeCurveType.ImitatedNeck)
						{
							return true;
						}
					}

					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Null while no line is selected.
		/// </summary>
		public IShapeElementViewModel CurrentShapeElementViewModel => SelectedTableItemShapeLineViewModel?.ShapeElementViewModel;

		public IKnittingElementComboBoxController FadeOutKeComboBoxController { get; }

		public bool IsTelrozo
		{
			get { return isTelrozo; }
			set
			{
				// Raises only its own notification. The CanEdit properties are re-announced when
				// the selection changes, and an existing mark controller keeps the flag it was
				// created with.
				if (IsTelrozo != value)
				{
					isTelrozo = value;
					OnAutoPropertyChanged();
				}
			}
		}

		public bool IsHorizontalAlwaysToOriginForMainLine
		{
			// Like IsGoreKnitting, this reads the line without a null check.
			get { return SelectedTableItemShapeLineViewModel.IsHorizontalAlwaysToOriginForMainLine; }
			set
			{
				if (IsHorizontalAlwaysToOriginForMainLine != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.IsHorizontalAlwaysToOriginForMainLine = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.IsHorizontalAlwaysToOriginForMainLine);
						});
			}
		}

		public bool IsImitatedNeckProcessing
		{
			// Falls back to false with no line, so the binding stays valid before a selection.
			get { return SelectedTableItemShapeLineViewModel?.IsImitatedNeckProcessing ?? false; }
			set
			{
				if (IsImitatedNeckProcessing != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.IsImitatedNeckProcessing = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.IsImitatedNeckProcessing);
						});
			}
		}

		public bool IsStartForMainLine
		{
			get { return SelectedTableItemShapeLineViewModel?.IsStartForMainLine ?? false; }
			set
			{
				if (IsStartForMainLine != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.IsStartForMainLine = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.IsStartForMainLine);
						});
			}
		}

		public bool IsSupportedInV1 { get; set; }

		public bool IsVerticalAlwaysToOriginForMainLine
		{
			// Reads the line without a null check, so it may only be read while a line is
			// selected.
			get { return SelectedTableItemShapeLineViewModel.IsVerticalAlwaysToOriginForMainLine; }
			set
			{
				if (IsVerticalAlwaysToOriginForMainLine != value)
					TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
						() =>
						{
							SelectedTableItemShapeLineViewModel.IsVerticalAlwaysToOriginForMainLine = value;

							StartBusinessCalculation(TableItemShapeLineViewModelProperties.IsVerticalAlwaysToOriginForMainLine);
						});
			}
		}

		public IKnittingElementComboBoxController MultiStepNarrowingKeComboBoxController { get; }

		public IKnittingElementComboBoxController MultiStepWideningKeComboBoxController { get; }

		public IKnittingElementComboBoxController NarrowingKeComboBoxController { get; }

		/// <summary>
		/// Enabled only when a line is selected and marked as gore knitting.
		/// </summary>
		public ActionRibbonCommand OpenGoreKnittingOptionsDialogCommand { get; private set; }

		/// <summary>
		/// Created empty in the constructor and not reassigned anywhere else in this class.
		/// </summary>
		public ValueRange Range { get; private set; }

		public ITableItemShapeLineViewModel SelectedTableItemShapeLineViewModel
		{
			get { return selectedTableItemShapeLineViewModel; }
			// There is no equality check, so assigning the current line again repeats the full
			// unhook, resync and notification cycle.
			set
			{
				// Handlers come off the old line before the field changes, so later edits to a
				// line that is no longer shown do not touch this view model.
				if (SelectedTableItemShapeLineViewModel != null)
				{
					SelectedTableItemShapeLineViewModel.BindOffViewModel.ItemChanged -= OnShapeLineBindOffChanged;
					SelectedTableItemShapeLineViewModel.FadeOutViewModel.ItemChanged -= OnShapeLineFadeOutChanged;

					SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.ItemChanged -=
						OnShapeLineMultiStepNarrowingChanged;

					SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.ItemChanged -=
						OnShapeLineMultiStepWideningChanged;

					SelectedTableItemShapeLineViewModel.WideningViewModel.ItemChanged -= OnShapeLineWideningChanged;
					SelectedTableItemShapeLineViewModel.NarrowingViewModel.ItemChanged -= OnShapeLineNarrowingChanged;
					SelectedTableItemShapeLineViewModel.ItemChanged -= OnTableItemShapeLineViewModelChanged;
				}

				selectedTableItemShapeLineViewModel = value;

				if (SelectedTableItemShapeLineViewModel != null)
				{
					// A sub line forces the Attribute tab. The tab setter then raises
					// SelectedTabIndexChanged.
					if (!SelectedTableItemShapeLineViewModel.IsMainLine &&
						ShapeLineAttributeCurrentTab != ShapeLineAttributeCurrentTab.Attribute)
					{
						ShapeLineAttributeCurrentTab = ShapeLineAttributeCurrentTab.Attribute;
					}

					// Runs before the handlers are attached. It calls them directly with
					// FillingUnionKeyOrId to copy the new line's knitting element keys and
					// defaults into the six combo controllers.
					UpdateKnittingElementComboBoxController();
					SelectedTableItemShapeLineViewModel.BindOffViewModel.ItemChanged += OnShapeLineBindOffChanged;
					SelectedTableItemShapeLineViewModel.FadeOutViewModel.ItemChanged += OnShapeLineFadeOutChanged;

					SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.ItemChanged +=
						OnShapeLineMultiStepNarrowingChanged;

					SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.ItemChanged +=
						OnShapeLineMultiStepWideningChanged;

					SelectedTableItemShapeLineViewModel.WideningViewModel.ItemChanged += OnShapeLineWideningChanged;
					SelectedTableItemShapeLineViewModel.NarrowingViewModel.ItemChanged += OnShapeLineNarrowingChanged;
					SelectedTableItemShapeLineViewModel.ItemChanged += OnTableItemShapeLineViewModelChanged;
				}

				// Reading TableShapeMarkController here creates and initialises it on first use.
				// On that first pass, SetParentShapeLine receives the same line the controller was
				// just initialised with.
				if (TableShapeMarkController != null && value != null)
				{
					TableShapeMarkController.SetParentShapeLine(value);
				}

				// An open distances dialog follows the selection, even to null when the selection
				// is cleared.
				if (narrowingDistancesDialog != null)
				{
					narrowingDistancesDialog.Update(SelectedTableItemShapeLineViewModel);
				}

				if (wideningDistancesDialog != null)
				{
					wideningDistancesDialog.Update(SelectedTableItemShapeLineViewModel);
				}

				// Also runs with no line, so ShapeNarrowingLookItems is already built by the end
				// of the constructor.
				UpdateShapeNarrowingLookItems();

				// Edit rights depend on the line, so they are re-announced on every assignment,
				// including null.
				OnPropertyChanged(() => CanEdit);
				OnPropertyChanged(() => CanEditBindOff);
				OnPropertyChanged(() => CanEditFadeOut);
				OnPropertyChanged(() => CanEditStandard);

				// The attribute notifications are raised only for a real line, because several of
				// these getters read it without a null check.
				if (SelectedTableItemShapeLineViewModel != null)
				{
					OnPropertyChanged(() => IsImitatedNeckProcessing);
					OnPropertyChanged(() => IsStartForMainLine);
					OnPropertyChanged(() => IsVerticalAlwaysToOriginForMainLine);
					OnPropertyChanged(() => IsHorizontalAlwaysToOriginForMainLine);
					OnPropertyChanged(() => ShapeNarrowingLookItems);
					OnPropertyChanged(() => FadeOutWidth);
					OnPropertyChanged(() => IsGoreKnitting);
					OnPropertyChanged(() => MultiStepNarrowingPleatDistance);
					OnPropertyChanged(() => MultiStepNarrowingPleatNumber);
					OnPropertyChanged(() => MultiStepNarrowingPleatOverlap);
					OnPropertyChanged(() => MultiStepNarrowingSpikeDistance);
					OnPropertyChanged(() => MultiStepNarrowingSpikeRibWidth);
					OnPropertyChanged(() => NarrowingIncrease);
					OnPropertyChanged(() => NarrowingShapeNarrowingLook);
					OnPropertyChanged(() => NarrowingWidth);
					OnPropertyChanged(() => StitchLengthBorderKeyFront);
					OnPropertyChanged(() => StitchLengthBorderKeyRear);
					OnPropertyChanged(() => StitchLengthBorderWidthFront);
					OnPropertyChanged(() => StitchLengthBorderWidthRear);
					OnPropertyChanged(() => WideningIncrease);
					OnPropertyChanged(() => WideningWidth);
					OnPropertyChanged(() => ShapeLineFunctionType);
				}

				// Announces SelectedTableItemShapeLineViewModel itself, after all dependent
				// properties.
				OnAutoPropertyChanged();
			}
		}

		public IShapeDataViewModel ShapeDataViewModel { get; set; }

		public ShapeLineAttributeCurrentTab ShapeLineAttributeCurrentTab
		{
			get { return shapeLineAttributeCurrentTab; }
			set
			{
				if (ShapeLineAttributeCurrentTab != value)
				{
					// PropertyChanged goes out first, then the weak SelectedTabIndexChanged event
					// with the new tab.
					shapeLineAttributeCurrentTab = value;
					OnAutoPropertyChanged();
					selectedTabIndexChangedWeakEvent.FireEvent(this, new EventArgs<ShapeLineAttributeCurrentTab>(value));
				}
			}
		}

		public IList<IShapeMainLineTypeItemViewModel> ShapeLineFunctionTypes
		{
			get
			{
				// Builds a new filtered list on every read, leaving out Thread, Sleeve and
				// InsetOpening. Any ShapeMainLineType not named in the switch throws
				// ArgumentOutOfRangeException, so a new member must be added here.
				return ViewModel.Factory.GetShapeMainLineTypeViewModel().Items.Where(c =>
				{
					switch (c.Value)
					{
						case ShapeMainLineType.General:
						case ShapeMainLineType.ShoulderOrStraightSide:
						case ShapeMainLineType.ArmScye:
						case ShapeMainLineType.OpeningAtSideLaterally:
						case ShapeMainLineType.OpeningCenterBack:
						case ShapeMainLineType.OpeningCenterFrontOrPlacketFront:
						case ShapeMainLineType.OpeningAtSideLongitudinal:
						case ShapeMainLineType.Neckline:
							return true;
						case ShapeMainLineType.Thread:
						case ShapeMainLineType.Sleeve:
						case ShapeMainLineType.InsetOpening:
							return false;

						default:
							throw new ArgumentOutOfRangeException();
					}
				}).ToList();
			}
		}

		public ActionCommand ShowMultiStepNarrowingDistancesCommand { get; private set; }

		public ActionCommand ShowMultiStepWideningDistancesCommand { get; private set; }

		/// <summary>
		/// Null while no line is selected. The distances and gore knitting dialogs are initialised
		/// with it.
		/// </summary>
		public ISingleShapeViewModel SingleShapeViewModel => SelectedTableItemShapeLineViewModel?.SingleShapeViewModel;

		/// <summary>
		/// The first entry is a blank item added by the constructor. The rest mirrors
		/// TableStitchLengthViewModel.Items without duplicate keys.
		/// </summary>
		public ObservableCollection<ITableItemStitchLengthViewModel> StitchLengthItems { get; }

		/// <summary>
		/// Taken from ShapeDataViewModel once, in the constructor.
		/// </summary>
		public ITableStitchLengthViewModel TableStitchLengthViewModel { get; }

		/// <summary>
		/// Created on first access only once a line exists, and initialised with the TELROZO flag at
		/// that moment. A later change to IsTelrozo does not reach it.
		/// </summary>
		public ITableShapeMarkController TableShapeMarkController
		{
			get
			{
				// With no line this returns null and tries again on the next read. Once the
				// controller is created, the getter raises its own PropertyChanged from inside
				// itself.
				if (tableShapeMarkController == null && SelectedTableItemShapeLineViewModel != null)
				{
					tableShapeMarkController = DependencyInjectionFactory.GetInstance<ITableShapeMarkController>();
					tableShapeMarkController.Init(ShapeDataViewModel, SelectedTableItemShapeLineViewModel, isTelrozo);
					OnPropertyChanged(() => TableShapeMarkController);
				}

				return tableShapeMarkController;
			}
		}

		public IKnittingElementComboBoxController WideningKeComboBoxController { get; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Setting the selection to null unhooks the line handlers. The global selection and
		/// stitch length table subscriptions are detached as well.
		/// </summary>
		public override void Cleanup()
		{
			// Both selection collections share SelectedShapeLineChanged, so both must be detached.
			globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -= SelectedShapeLineChanged;
			globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged -= SelectedShapeLineChanged;
			((INotifyCollectionChanged)TableStitchLengthViewModel.Items).CollectionChanged -= OnStitchLengthItemsChanged;

			// Null-conditional because the controller exists only if a line was ever selected.
			tableShapeMarkController?.Cleanup();

			// Assigned last, after the selection events are detached, so no later selection event
			// can reattach a line. The setter unhooks the line handlers, updates open distances
			// dialogs to null and re-announces the CanEdit properties.
			SelectedTableItemShapeLineViewModel = null;
		}

		public event EventHandler<EventArgs<ShapeLineAttributeCurrentTab>> SelectedTabIndexChanged
		{
			// Handlers are stored in selectedTabIndexChangedWeakEvent and invoked by the
			// ShapeLineAttributeCurrentTab setter.
			add { selectedTabIndexChangedWeakEvent.Add(value); }
			remove { selectedTabIndexChangedWeakEvent.Remove(value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Order matters here. The combo controllers, the stitch length list and ShapeDataViewModel
		/// must all exist before the closing synchronisation, because selecting a line pushes keys
		/// into the controllers and initialises the mark controller with ShapeDataViewModel.
		/// </summary>
		public ShapeLineAttributeViewModel(IShapeDataViewModel shapeDataViewModel, bool isTelrozo)
		{
			IsSupportedInV1 = false;
			// The field starts false, so passing true raises a notification here.
			IsTelrozo = isTelrozo;
			ShapeDataViewModel = shapeDataViewModel;
			Range = new ValueRange();
			InitCommands();
			// Each controller is resolved, initialised and then configured. The bool shows the
			// change-directory entry for bind-off, narrowing and widening, and hides it for
			// fade-out and both multi-step selectors.
			BindOffKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			BindOffKeComboBoxController.Init();

			InitKnittingElementSelector(BindOffKeComboBoxController, true, IoConstants.BindOffFolderId,
				IoConstants.BindOffVisibleRootFolderId, OnBindOffKeChanged);

			FadeOutKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			FadeOutKeComboBoxController.Init();

			InitKnittingElementSelector(FadeOutKeComboBoxController, false, IoConstants.FadeOutFolderId,
				IoConstants.FadeOutVisibleRootFolderId, OnFadeOutKeChanged);

			MultiStepNarrowingKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			MultiStepNarrowingKeComboBoxController.Init();

			InitKnittingElementSelector(MultiStepNarrowingKeComboBoxController, false, IoConstants.MultiStepNarrowingFolderId,
				IoConstants.MultiStepNarrowingVisibleRootFolderId, OnMultiStepNarrowingKeChanged);

			NarrowingKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			NarrowingKeComboBoxController.Init();

			InitKnittingElementSelector(NarrowingKeComboBoxController, true, IoConstants.NarrowingFolderId,
				IoConstants.NarrowingVisibleRootFolderId, OnNarrowingKeChanged);

			WideningKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			WideningKeComboBoxController.Init();

			InitKnittingElementSelector(WideningKeComboBoxController, true, IoConstants.WideningFolderId,
				IoConstants.WideningVisibleRootFolderId, OnWideningKeChanged);

			MultiStepWideningKeComboBoxController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
			MultiStepWideningKeComboBoxController.Init();

			InitKnittingElementSelector(MultiStepWideningKeComboBoxController, false, IoConstants.MultiStepWideningFolderId,
				IoConstants.MultiStepWideningVisibleRootFolderId, OnMultiStepWideningKeChanged);

			// The list starts with a blank entry that has an empty key, transparent colour and
			// empty texts, placed ahead of every table item.
			StitchLengthItems = new ObservableCollection<ITableItemStitchLengthViewModel>();
			var defaultStitchLength = new DefaultTableItemStitchLenghtViewModel();
			defaultStitchLength.Key = Key16.Empty;
			defaultStitchLength.IndicatorText = string.Empty;
			defaultStitchLength.ItemColor = new DataColor(Colors.Transparent);
			defaultStitchLength.Description = string.Empty;
			StitchLengthItems.Add(defaultStitchLength);
			TableStitchLengthViewModel = ShapeDataViewModel.TableStitchLengthViewModel;
			// Subscribes first, then replays the current table contents as one Add event. Items
			// present now and items added later both reach StitchLengthItems.
			ShapeDataViewModel.TableStitchLengthViewModel.Items.AddCollectionChanged(OnStitchLengthItemsChanged);

			OnStitchLengthItemsChanged(null,
				new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, ShapeDataViewModel.TableStitchLengthViewModel.Items));

			// Must be assigned before the subscriptions below and before the first
			// synchronisation, which reads it.
			globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

			globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged += SelectedShapeLineChanged;
			globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged += SelectedShapeLineChanged;
			// Picks up a selection that already exists, so a view created while one line is
			// selected shows it at once.
			SynchronizeSelectedShapeLineWithGlobalStatus();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Called by the setters inside their transaction, after the new value has been written (the
		/// curve parameter control does the same). In TELROZO mode only the line geometry is updated;
		/// otherwise the attributes are copied to the mirrored line of a mirrored element and the
		/// curve of the line is calculated again.
		/// </summary>
		private void StartBusinessCalculation(TableItemShapeLineViewModelProperties property)
		{
			if (IsTelrozo)
			{
				// IShaping is resolved on every call, not cached.
				DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(
					SelectedTableItemShapeLineViewModel, false);
				return;
			}

			// Needs a selected line whose element and single shape view models are set, since all
			// three values below are read from it.
			IShapeElement theShapeElement = SelectedTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;
			ISingleShape theSingleShape = SelectedTableItemShapeLineViewModel.SingleShapeViewModel.SingleShape;
			ITableRefShapeLine tableRefShapeLine = theSingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

			if (theShapeElement.MirrorType != ShapeMirrorType.NotMirrored)
			{
				ShapeLinesBusiness.CopyAttributesToMirroredLine(theShapeElement, tableRefShapeLine, SelectedTableItemShapeLineViewModel.Key);
			}

			// The parameter is looked up from the row of the selected line's key, so that row must
			// exist in the single shape's shape line table.
			IShapeLineParameter shapeLineParameter = ShapeLinesBusiness.GetShapeLineParameter(
				theSingleShape, theShapeElement, tableRefShapeLine[SelectedTableItemShapeLineViewModel.Key]);

			ShapeLinesBusiness.CalculateCurve(
				theSingleShape,
				theShapeElement,
				tableRefShapeLine,
				SelectedTableItemShapeLineViewModel.Key,
				SelectedTableItemShapeLineViewModel.ShapeCurveTypeForMainLine,
				shapeLineParameter);
		}

		/// <summary>
		/// Both selection collections raise this. The arguments are ignored and the whole combined
		/// selection is read again.
		/// </summary>
		private void SelectedShapeLineChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> e)
		{
			SynchronizeSelectedShapeLineWithGlobalStatus();
		}

		private void SynchronizeSelectedShapeLineWithGlobalStatus()
		{
			// ToList makes a new list, so AddRange does not change the service's own collection.
			var options = globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems.ToList();
			options.AddRange(globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItems);

			// Example: one main line plus one sub line selected gives a count of two, so the
			// selection is cleared. No selection also gives null.
			SelectedTableItemShapeLineViewModel = options.Count == 1 ? options.FirstOrDefault() : null;
		}

		private void InitCommands()
		{
			// The narrowing command has no CanExecute and the widening one always returns true, so
			// both are always enabled.
			ShowMultiStepNarrowingDistancesCommand = new ActionCommand(ShowMultiStepNarrowingDistancesCommandExecute);
			ShowMultiStepWideningDistancesCommand = new ActionCommand(ShowMultiStepWideningDistancesCommandExecute,
				ShowMultiStepWideningDistancesCommandCanExecute);

			// CanExecute reads IsGoreKnitting of the line selected at the time of the query.
			OpenGoreKnittingOptionsDialogCommand = new ActionRibbonCommand(OpenGoreKnittingOptionsDialogCommandExecute,
				OpenGoreKnittingOptionsDialogCommandCanExecute)
			{ LabelTranslationKey = "OpenGoreKnittingOptionsDialog" };
		}

		/// <summary>
		/// The controllers are passed in as INewKnittingElementComboBoxHelper, so they implement
		/// that interface.
		/// </summary>
		private void InitKnittingElementSelector(INewKnittingElementComboBoxHelper knittingElementComboBoxHelper,
			bool showChangeDirectory, Guid defaultFolder, Guid changeDirectoryVisibleRoot,
			EventHandler knittingElementChangedHandler)
		{
			knittingElementComboBoxHelper.Configuration.CanAddM1FolderInChangeDirectoryDialog = true;
			knittingElementComboBoxHelper.Configuration.ShowChangeDirectoryEntry = showChangeDirectory;
			// The empty entry is hidden and the default entry shown. The line-specific default is
			// written to Configuration.DefaultKeyOrId later by the OnShapeLine handlers.
			knittingElementComboBoxHelper.Configuration.ShowEmptyEntry = false;
			knittingElementComboBoxHelper.Configuration.ShowDefaultEntry = true;
			knittingElementComboBoxHelper.Configuration.EmptyEntryTextResource = "KnittingElementSelector_Default";
			knittingElementComboBoxHelper.Configuration.EmptyEntryKeyOrId = Guid.Empty;
			knittingElementComboBoxHelper.Configuration.DefaultKeyOrIdValue = null;
			knittingElementComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId = changeDirectoryVisibleRoot;
			knittingElementComboBoxHelper.FolderId = defaultFolder;
			// A user's pick in the combo box arrives at this handler, which writes it to the
			// selected line.
			knittingElementComboBoxHelper.SelectedKnittingElementChanged += knittingElementChangedHandler;
		}

		/// <summary>
		/// In TELROZO mode the key is written without a transaction or recalculation. In other modes
		/// the write and the bind-off recalculation happen as one transaction.
		/// </summary>
		private void OnBindOffKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.BindOffViewModel.FillingUnionKeyOrId = BindOffKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.BindOffViewModel.FillingUnionKeyOrId = BindOffKeComboBoxController.KeyOrId;
						StartBusinessCalculation(TableItemShapeLineViewModelProperties.BindOffKnittingElement);
					});
			}
		}

		/// <summary>
		/// Same split as OnBindOffKeChanged: a direct write in TELROZO, and write plus FadeOut
		/// recalculation in one transaction otherwise.
		/// </summary>
		private void OnFadeOutKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.FadeOutViewModel.FillingUnionKeyOrId = FadeOutKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.FadeOutViewModel.FillingUnionKeyOrId = FadeOutKeComboBoxController.KeyOrId;
						StartBusinessCalculation(TableItemShapeLineViewModelProperties.FadeOut);
					});
			}
		}

		/// <summary>
		/// Same split as OnBindOffKeChanged, recalculating under the MultiStepNarrowing key.
		/// </summary>
		private void OnMultiStepNarrowingKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.FillingUnionKeyOrId =
					MultiStepNarrowingKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.FillingUnionKeyOrId =
							MultiStepNarrowingKeComboBoxController.KeyOrId;

						StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepNarrowing);
					});
			}
		}

		/// <summary>
		/// Same split as OnBindOffKeChanged, recalculating under the MultiStepWidening key.
		/// </summary>
		private void OnMultiStepWideningKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.FillingUnionKeyOrId = MultiStepWideningKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.FillingUnionKeyOrId =
							MultiStepWideningKeComboBoxController.KeyOrId;

						StartBusinessCalculation(TableItemShapeLineViewModelProperties.MultiStepWidening);
					});
			}
		}

		/// <summary>
		/// Unhooks itself and clears the field, so the next ShowMultiStepNarrowingDistancesCommand
		/// creates a fresh dialog instead of activating a closed one.
		/// </summary>
		private void OnNarrowingDistancesDialogOnClosed(object sender, EventArgs args)
		{
			narrowingDistancesDialog.Closed -= OnNarrowingDistancesDialogOnClosed;
			narrowingDistancesDialog = null;
		}

		/// <summary>
		/// Same split as OnBindOffKeChanged, recalculating under the Narrowing key.
		/// </summary>
		private void OnNarrowingKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.NarrowingViewModel.FillingUnionKeyOrId = NarrowingKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.NarrowingViewModel.FillingUnionKeyOrId = NarrowingKeComboBoxController.KeyOrId;
						StartBusinessCalculation(TableItemShapeLineViewModelProperties.Narrowing);
					});
			}
		}

		/// <summary>
		/// Only the key change is handled. The controller's selected key and its default are both
		/// copied from the line, so the default entry reflects this line's default.
		/// </summary>
		private void OnShapeLineBindOffChanged(object sender, EventArgs<BindOffRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case BindOffRefProperties.FillingUnionKeyOrId:
					BindOffKeComboBoxController.KeyOrId =
						SelectedTableItemShapeLineViewModel.BindOffViewModel.FillingUnionKeyOrId;

					BindOffKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.BindOffViewModel.DefaultFillingUnionKeyOrId;

					break;
			}
		}

		/// <summary>
		/// Width refreshes the bound property. The key case syncs the combo controller the same way
		/// the bind-off handler does.
		/// </summary>
		private void OnShapeLineFadeOutChanged(object sender, EventArgs<FadeOutRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case FadeOutRefProperties.Width:
				{
					OnPropertyChanged(() => FadeOutWidth);
				}
					break;

				case FadeOutRefProperties.FillingUnionKeyOrId:
					FadeOutKeComboBoxController.KeyOrId =
						SelectedTableItemShapeLineViewModel.FadeOutViewModel.FillingUnionKeyOrId;

					FadeOutKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.FadeOutViewModel.DefaultFillingUnionKeyOrId;

					break;
			}
		}

		/// <summary>
		/// Also called directly by UpdateKnittingElementComboBoxController with a null sender.
		/// Argument values not listed have no effect.
		/// </summary>
		private void OnShapeLineMultiStepNarrowingChanged(object sender, EventArgs<MultiStepNarrowingRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case MultiStepNarrowingRefProperties.FillingUnionKeyOrId:
					MultiStepNarrowingKeComboBoxController.KeyOrId =
						SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.FillingUnionKeyOrId;

					MultiStepNarrowingKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.MultiStepNarrowingViewModel.DefaultFillingUnionKeyOrId;

					break;

				case MultiStepNarrowingRefProperties.SpikeDistance:
				{
					OnPropertyChanged(() => MultiStepNarrowingSpikeDistance);
				}
					break;

				case MultiStepNarrowingRefProperties.SpikeRibWidth:
				{
					OnPropertyChanged(() => MultiStepNarrowingSpikeRibWidth);
				}
					break;

				case MultiStepNarrowingRefProperties.PleatDistance:
				{
					OnPropertyChanged(() => MultiStepNarrowingPleatDistance);
				}
					break;

				case MultiStepNarrowingRefProperties.PleatNumber:
				{
					OnPropertyChanged(() => MultiStepNarrowingPleatNumber);
				}
					break;

				case MultiStepNarrowingRefProperties.PleatOverlap:
				{
					OnPropertyChanged(() => MultiStepNarrowingPleatOverlap);
				}
					break;
			}
		}

		/// <summary>
		/// Only the key change is handled, syncing the multi-step widening controller and its
		/// default.
		/// </summary>
		private void OnShapeLineMultiStepWideningChanged(object sender, EventArgs<MultiStepWideningRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case MultiStepWideningRefProperties.FillingUnionKeyOrId:
					MultiStepWideningKeComboBoxController.KeyOrId =
						SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.FillingUnionKeyOrId;

					MultiStepWideningKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.MultiStepWideningViewModel.DefaultFillingUnionKeyOrId;

					break;
			}
		}

		/// <summary>
		/// A look change does not rebuild the list. UpdateShapeNarrowingLookItems only repoints the
		/// default wrapper to the line's default look.
		/// </summary>
		private void OnShapeLineNarrowingChanged(object sender, EventArgs<NarrowingRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case NarrowingRefProperties.FillingUnionKeyOrId:
					NarrowingKeComboBoxController.KeyOrId = SelectedTableItemShapeLineViewModel.NarrowingViewModel.FillingUnionKeyOrId;

					NarrowingKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.NarrowingViewModel.DefaultFillingUnionKeyOrId;

					break;

				case NarrowingRefProperties.ShapeNarrowingLook:
					UpdateShapeNarrowingLookItems();
					break;

				case NarrowingRefProperties.Width:
				{
					OnPropertyChanged(() => NarrowingWidth);
				}
					break;

				case NarrowingRefProperties.Increase:
				{
					OnPropertyChanged(() => NarrowingIncrease);
				}
					break;
			}
		}

		/// <summary>
		/// Mirrors the narrowing handler for widening, without a look case.
		/// </summary>
		private void OnShapeLineWideningChanged(object sender, EventArgs<WideningRefProperties> e)
		{
			var prop = e.Argument;

			switch (prop)
			{
				case WideningRefProperties.FillingUnionKeyOrId:
					WideningKeComboBoxController.KeyOrId = SelectedTableItemShapeLineViewModel.WideningViewModel.FillingUnionKeyOrId;

					WideningKeComboBoxController.Configuration.DefaultKeyOrId =
						SelectedTableItemShapeLineViewModel.WideningViewModel.DefaultFillingUnionKeyOrId;

					break;

				case WideningRefProperties.Width:
				{
					OnPropertyChanged(() => WideningWidth);
				}
					break;

				case WideningRefProperties.Increase:
				{
					OnPropertyChanged(() => WideningIncrease);
				}
					break;
			}
		}

		/// <summary>
		/// Add appends only items whose Key.Key is not yet in the list, so adding keys 3 and 5
		/// while 3 is present appends only 5. Remove drops the given items and skips ones not in
		/// the list. Replace, Move and Reset leave the list unchanged.
		/// </summary>
		private void OnStitchLengthItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (var newItem in e.NewItems.OfType<ITableItemStitchLengthViewModel>())
					{
						if (StitchLengthItems.All(itm => itm.Key.Key != newItem.Key.Key))
						{
							StitchLengthItems.Add(newItem);
						}
					}

					break;

				case NotifyCollectionChangedAction.Remove:
					foreach (var entryToRemove in e.OldItems.OfType<ITableItemStitchLengthViewModel>())
					{
						StitchLengthItems.Remove(entryToRemove);
					}

					break;
			}
		}

		/// <summary>
		/// Maps line-level property changes to notifications. Properties not listed raise nothing
		/// here.
		/// </summary>
		private void OnTableItemShapeLineViewModelChanged(object sender, EventArgs<TableItemShapeLineViewModelProperties> e)
		{
			switch (e.Argument)
			{
				case TableItemShapeLineViewModelProperties.ShapeMainLineType:
				{
					OnPropertyChanged(() => ShapeLineFunctionType);
				}
					break;

				case TableItemShapeLineViewModelProperties.IsImitatedNeckProcessing:
				{
					OnPropertyChanged(() => IsImitatedNeckProcessing);
				}
					break;

				case TableItemShapeLineViewModelProperties.IsStartForMainLine:
				{
					OnPropertyChanged(() => IsStartForMainLine);
				}
					break;

				case TableItemShapeLineViewModelProperties.IsVerticalAlwaysToOriginForMainLine:
				{
					OnPropertyChanged(() => IsVerticalAlwaysToOriginForMainLine);
				}
					break;

				case TableItemShapeLineViewModelProperties.IsHorizontalAlwaysToOriginForMainLine:
				{
					OnPropertyChanged(() => IsHorizontalAlwaysToOriginForMainLine);
				}
					break;

				case TableItemShapeLineViewModelProperties.StitchLengthBorderKeyFront:
				{
					OnPropertyChanged(() => StitchLengthBorderKeyFront);
				}
					break;

				case TableItemShapeLineViewModelProperties.StitchLengthBorderWidthFront:
				{
					OnPropertyChanged(() => StitchLengthBorderWidthFront);
				}
					break;

				case TableItemShapeLineViewModelProperties.StitchLengthBorderKeyRear:
				{
					OnPropertyChanged(() => StitchLengthBorderKeyRear);
				}
					break;

				case TableItemShapeLineViewModelProperties.StitchLengthBorderWidthRear:
				{
					OnPropertyChanged(() => StitchLengthBorderWidthRear);
				}
					break;
			}
		}

		/// <summary>
		/// Unhooks itself and clears the field, so the next widening command creates a fresh
		/// dialog.
		/// </summary>
		private void OnWideningDistancesDialogOnClosed(object sender, EventArgs args)
		{
			wideningDistancesDialog.Closed -= OnWideningDistancesDialogOnClosed;
			wideningDistancesDialog = null;
		}

		/// <summary>
		/// Same split as OnBindOffKeChanged, recalculating under the Widening key.
		/// </summary>
		private void OnWideningKeChanged(object sender, EventArgs e)
		{
			if (IsTelrozo)
			{
				SelectedTableItemShapeLineViewModel.WideningViewModel.FillingUnionKeyOrId = WideningKeComboBoxController.KeyOrId;
			}
			else
			{
				TransactionManagerHelper.UseTransaction(TransactionManager.CalculateTransactionId,
					() =>
					{
						SelectedTableItemShapeLineViewModel.WideningViewModel.FillingUnionKeyOrId = WideningKeComboBoxController.KeyOrId;
						StartBusinessCalculation(TableItemShapeLineViewModelProperties.Widening);
					});
			}
		}

		private bool OpenGoreKnittingOptionsDialogCommandCanExecute(object o)
		{
			// Also false with no line selected.
			return SelectedTableItemShapeLineViewModel != null && SelectedTableItemShapeLineViewModel.IsGoreKnitting;
		}

		private void OpenGoreKnittingOptionsDialogCommandExecute()
		{
			var dialog = DependencyInjectionFactory.GetInstance<IGoreKnittingOptionsDialog>();

			if (dialog != null)
			{
				// DoModal is called with the main window, and Cleanup runs once DoModal returns.
				dialog.Init(isTelrozo, SingleShapeViewModel, SelectedTableItemShapeLineViewModel);
				dialog.DoModal(Application.Current.MainWindow);
				dialog.Cleanup();
			}
		}

		/// <summary>
		/// One dialog at a time. The first call creates it and shows it non-modally, and later
		/// calls re-initialise the open dialog with the current line and activate it. In between,
		/// the selection setter keeps it in step through Update.
		/// </summary>
		private void ShowMultiStepNarrowingDistancesCommandExecute()
		{
			if (narrowingDistancesDialog == null)
			{
				narrowingDistancesDialog = DependencyInjectionFactory.GetInstance<IMultiStepNarrowingDistancesDialog>();
				narrowingDistancesDialog.Closed += OnNarrowingDistancesDialogOnClosed;
				narrowingDistancesDialog.Title = $"{Translation["DistancesDialog_Title_DistancesOfLine"]}";
				narrowingDistancesDialog.Init(SingleShapeViewModel, SelectedTableItemShapeLineViewModel);
				narrowingDistancesDialog.DoNonModal(Application.Current.MainWindow);
			}
			else
			{
				narrowingDistancesDialog.Title = $"{Translation["DistancesDialog_Title_DistancesOfLine"]}";
				narrowingDistancesDialog.Init(SingleShapeViewModel, SelectedTableItemShapeLineViewModel);
				narrowingDistancesDialog.Activate();
			}
		}

		private bool ShowMultiStepWideningDistancesCommandCanExecute(object obj)
		{
			return true;
		}

		/// <summary>
		/// Same single-instance logic as the narrowing distances command.
		/// </summary>
		private void ShowMultiStepWideningDistancesCommandExecute()
		{
			if (wideningDistancesDialog == null)
			{
				wideningDistancesDialog = DependencyInjectionFactory.GetInstance<IMultiStepWideningDistancesDialog>();
				wideningDistancesDialog.Closed += OnWideningDistancesDialogOnClosed;
				wideningDistancesDialog.Title = $"{Translation["DistancesDialog_Title_DistancesOfLine"]}";
				wideningDistancesDialog.Init(SingleShapeViewModel, SelectedTableItemShapeLineViewModel);
				wideningDistancesDialog.DoNonModal(Application.Current.MainWindow);
			}
			else
			{
				wideningDistancesDialog.Title = $"{Translation["DistancesDialog_Title_DistancesOfLine"]}";
				wideningDistancesDialog.Init(SingleShapeViewModel, SelectedTableItemShapeLineViewModel);
				wideningDistancesDialog.Activate();
			}
		}

		/// <summary>
		/// Only valid with a selected line, since each handler reads the line's view models. The
		/// selection setter calls it after its null check.
		/// </summary>
		private void UpdateKnittingElementComboBoxController()
		{
			OnShapeLineMultiStepNarrowingChanged(null, new EventArgs<MultiStepNarrowingRefProperties>(MultiStepNarrowingRefProperties.FillingUnionKeyOrId));
			OnShapeLineNarrowingChanged(null, new EventArgs<NarrowingRefProperties>(NarrowingRefProperties.FillingUnionKeyOrId));
			OnShapeLineMultiStepWideningChanged(null, new EventArgs<MultiStepWideningRefProperties>(MultiStepWideningRefProperties.FillingUnionKeyOrId));
			OnShapeLineWideningChanged(null, new EventArgs<WideningRefProperties>(WideningRefProperties.FillingUnionKeyOrId));
			OnShapeLineBindOffChanged(null, new EventArgs<BindOffRefProperties>(BindOffRefProperties.FillingUnionKeyOrId));
			OnShapeLineFadeOutChanged(null, new EventArgs<FadeOutRefProperties>(FadeOutRefProperties.FillingUnionKeyOrId));
		}

		private void UpdateShapeNarrowingLookItems()
		{
			// First() below needs at least one look item to build the default wrapper.
			var shapeNarrowingLookViewModel = ViewModel.Factory.GetShapeNarrowingLookViewModel();

			// Example: with looks A, B and C the first call builds default(A), A, B, C. If the
			// line's default look is C, the default wrapper then shows C while its Value stays
			// null.
			if (!ShapeNarrowingLookItems.Any())
			{
				var defaultEntry =
					new ShapeNarrowingLookItemWrapperViewModel(shapeNarrowingLookViewModel.Items.First())
					{
						IsDefaultValue = true,
						Value = null
					};

				ShapeNarrowingLookItems.Add(defaultEntry);

				foreach (var shapeNarrowingLookItemViewModel in shapeNarrowingLookViewModel.Items)
				{
					var wrapper = new ShapeNarrowingLookItemWrapperViewModel(shapeNarrowingLookItemViewModel)
					{
						Value = shapeNarrowingLookItemViewModel.Value,
						IsDefaultValue = false
					};

					ShapeNarrowingLookItems.Add(wrapper);
				}
			}

			// The build step above always adds exactly one wrapper with IsDefaultValue set, so
			// this lookup succeeds.
			var defaultValueWrapper = ShapeNarrowingLookItems.First(itm => itm.IsDefaultValue);

			if (SelectedTableItemShapeLineViewModel != null)
			{
				var shapeNarrowingDefaultValue = SelectedTableItemShapeLineViewModel.NarrowingViewModel.DefaultShapeNarrowingLook;

				// First throws InvalidOperationException when no look item matches the line's
				// default look. With no line, the wrapper keeps its previous item.
				defaultValueWrapper.ShapeNarrowingLookItemViewModel =
					shapeNarrowingLookViewModel.Items.First(itm => itm.Value == shapeNarrowingDefaultValue);
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Initialised before the constructor body runs, so the tab setter can fire it at any time.
		/// </summary>
		private readonly WeakEvent selectedTabIndexChangedWeakEvent = new WeakEvent();

		#endregion
	}
}
