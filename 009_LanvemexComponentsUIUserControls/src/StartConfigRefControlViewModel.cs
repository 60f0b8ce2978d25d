/*
 * Backs a start-configuration control by presenting one start data reference (IStartDataRef) and
 * the machine's comb and clamp settings to the UI. The parameterless constructor creates four
 * knitting-element selector controllers: start, pickup after press-off, doubling and inverse
 * doubling. Init then wires them, and a change in a selector is written into StartDataRef. In the
 * other direction, StartDataRef's Changed event is handled by OnStartDataViewModelChanged, which
 * pushes values back into the selectors and raises property notifications. Most writes to
 * StartDataRef end in PublishChangeMessage, which notifies the shape editor when a shape view
 * model is present. Row range mark groups are built from the selected start element through
 * UpdateRowRangeMarks and CreateRowRangeItems, and their selection is restored by
 * UpdateRowRangeMarkSelection; Cleanup detaches every handler added on the way.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI.UserControls
{
	/// <summary>
	/// The class serves both the configuration interface and the direct-values interface;
	/// RowRangeMarks, UseDoubling and UseInverseDoubling are the members grouped under the latter.
	/// </summary>
	public class StartConfigRefControlViewModel : ViewModelBase, IStartConfigConfiguration, IStartConfigDirectValues
	{
		#region fields
		/// <summary>
		/// Acts only as a gate: while true, the CanChangeCombSetting getter reports IsCombEnabled,
		/// and while false it reports false.
		/// </summary>
		private bool canChangeCombSetting;
		private bool canDoublingExceedValues = true;
		private bool canInverseDoublingExceedValues = true;
		/// <summary>
		/// Set only by SetMachineConfiguration; CombType.CombNot makes IsCombEnabled false whatever
		/// the clamp and fabric settings are.
		/// </summary>
		private CombType combTypeId;
		private bool isDoublingTelrozoMode;
		private bool isOnlyStartAvailable;
		private bool isReplaceStartMode;
		private bool isStartAvailable = true;
		private FabricType selectedFabricType;
		/// <summary>
		/// Key looked up in Translation by StartTitle; it can be replaced through
		/// StartTitleTranslationKey.
		/// </summary>
		private string startTitleTranslationKey = "UserControls_StartConfigControl_ModuleDefinition";
		private bool showDistanceGrids;
		private bool useClamp;
		private bool useComb;
		#endregion
		/// <summary>
		/// Table to find matching range marks
		/// </summary>
		private static readonly ITableRefRowRangeMark TemplateRangeMarkTable;
		/// <summary>
		/// Configuration of combs and clamp at machine
		/// </summary>
		private IMcAttribClampItem clampConfig;
		/// <summary>
		/// The same collection instance is kept for the object's lifetime and only cleared and
		/// refilled, so UI bindings to StartRowRangeMarks stay attached.
		/// </summary>
		private ObservableCollection<RowRangeMarkGroupViewModel> startRowRangeMarks = new ObservableCollection<RowRangeMarkGroupViewModel>();
		private bool isClampingAtCastOff;
		private bool isCombThreadModule;
		private bool isDoublingExceedsSameValueBothSides;
		private bool isYarnCalculationColorIsVisible;
		/// <summary>
		/// Holds the pickup element that UseComb clears when the comb is switched on in
		/// replace-start mode, so the element can be restored when the comb is switched off again.
		/// </summary>
		private UnionKeyOrId lastSelectedPickupAfterPressOffKnittingElement;
		/// <summary>
		/// Built by UpdateRowRangeMarks from the start element's region and set to null when no
		/// grouping applies; CreateRowRangeItems runs only while it and RowRangeMarkTable are both
		/// set.
		/// </summary>
		private IRowRangeGrouper rowRangeGrouper;
		/// <summary>
		/// Table to find additional mark types
		/// </summary>
		private ITableRefRowRangeMark rowRangeMarkTable;
		/// <summary>
		/// True while CreateRowRangeItems rebuilds the groups, so that
		/// OnRowRangeGroupSelectionChanged does not write partial selections back to StartDataRef.
		/// </summary>
		private bool rowRangeUpdateInProgress;
		/// <summary>
		/// Created by the RowRangeMarkTable setter from the current table; its Items are what
		/// CreateRowRangeItems groups.
		/// </summary>
		private ITableRowRangeMarkViewModel tableRowRangeMarkViewModel;
		private bool usePickupAfterPressOff;
		private bool useStart;
		/// <summary>
		/// The left-hand sided doubling of the total of knitted intended shifting position between width increase
		/// </summary>
		public ushort DoublingExcessWidthLeft
		{
			get
			{
				return StartDataRef.DoublingExcessWidthLeft;
			}

			set
			{
				// The value lives in StartDataRef only; the property notification comes from
				// OnStartDataViewModelChanged, which handles the DoublingExcessWidthLeft and
				// DoublingExcessWidthRight cases.
				if (DoublingExcessWidthLeft != value)
				{
					StartDataRef.DoublingExcessWidthLeft = value;

					// With the same-value flag set, both sides follow the left value; for example,
					// setting left to 4 also sets right to 4. Setting the right value never
					// changes the left one.
					if (IsDoublingExceedsSameValueBothSides)
					{
						StartDataRef.DoublingExcessWidthRight = value;
					}

					PublishChangeMessage();
				}
			}
		}

		/// <summary>
		/// The Right-hand sided doubling of the total of knitted intended shifting position between width increase
		/// </summary>
		public ushort DoublingExcessWidthRight
		{
			get
			{
				return StartDataRef.DoublingExcessWidthRight;
			}

			set
			{
				if (DoublingExcessWidthRight != value)
				{
					StartDataRef.DoublingExcessWidthRight = value;
					PublishChangeMessage();
				}
			}
		}

		public bool CanChangeCombSetting
		{
			get
			{
				// Example: with the gate set but the comb type CombNot, the getter returns false,
				// because IsCombEnabled is false.
				if (canChangeCombSetting)
				{
					return IsCombEnabled;
				}

				return canChangeCombSetting;
			}

			set
			{
				if (canChangeCombSetting != value)
				{
					canChangeCombSetting = value;
					OnAutoPropertyChanged(nameof(CanChangeCombSetting));
				}
			}
		}

		public bool CanDoublingExceedValues
		{
			get
			{
				return canDoublingExceedValues;
			}

			set
			{
				if (CanDoublingExceedValues != value)
				{
					canDoublingExceedValues = value;
					OnAutoPropertyChanged(nameof(CanDoublingExceedValues));
				}
			}
		}

		public bool CanInverseDoublingExceedValues
		{
			get
			{
				return canInverseDoublingExceedValues;
			}

			set
			{
				if (CanInverseDoublingExceedValues != value)
				{
					canInverseDoublingExceedValues = value;
					OnAutoPropertyChanged(nameof(CanInverseDoublingExceedValues));
				}
			}
		}

		public bool CanPickupAfterPressOff
		{
			get
			{
				// True only for fully fashioned fabric, and then only when the comb is unused or
				// not available for this machine.
				return (!UseComb || !IsCombEnabled) && SelectedFabricType == FabricType.FullyFashion;
			}
		}

		public bool IsClampEnabled
		{
			get
			{
				// Using the comb takes the clamp out of the user's hands; the clamp also needs at
				// least one clamp position.
				return !UseComb && IsClampPossible;
			}
		}

		public bool IsClampingAtCastOff
		{
			get
			{
				return isClampingAtCastOff;
			}

			set
			{
				if (IsClampingAtCastOff != value)
				{
					isClampingAtCastOff = value;
					OnAutoPropertyChanged(nameof(IsClampingAtCastOff));
				}
			}
		}

		public bool IsClampPossible
		{
			get
			{
				// Sums the left and right clamp positions, counting a missing configuration as
				// zero; for example, 2 left and 0 right gives 2, so a clamp is possible.
				var countClampPos = (clampConfig?.CountClampPosLeft ?? 0) + (clampConfig?.CountClampPosRight ?? 0);
				return countClampPos > 0;
			}
		}

		public bool IsClampVisible
		{
			get
			{
				// The clamp row is hidden in replace-start mode even when a configuration exists.
				return clampConfig != null && !isReplaceStartMode;
			}
		}

		public bool IsCombEnabled
		{
			get
			{
				// The checks run in order: a comb type of CombNot, then no clamp positions, each
				// give false; only after both pass does the fabric type decide.
				if (combTypeId == CombType.CombNot)
				{
					return false;
				}

				if (!IsClampPossible)
				{
					return false;
				}

				return selectedFabricType == FabricType.FullyFashion;
			}
		}

		public bool IsCombThreadModule
		{
			get
			{
				return isCombThreadModule;
			}

			set
			{
				if (IsCombThreadModule != value)
				{
					isCombThreadModule = value;
					OnAutoPropertyChanged(nameof(IsCombThreadModule));
				}
			}
		}

		public bool IsCombVisible
		{
			get
			{
				return clampConfig != null;
			}
		}

		public bool IsDoublingEnable
		{
			get
			{
				// Doubling can be set up only once a start element has been chosen; an empty start
				// key disables it.
				return !StartDataRef.StartElementKeyOrId.IsEmpty;
			}
		}

		public bool IsDoublingExceedsSameValueBothSides
		{
			get
			{
				return isDoublingExceedsSameValueBothSides;
			}

			set
			{
				if (IsDoublingExceedsSameValueBothSides != value)
				{
					isDoublingExceedsSameValueBothSides = value;
					// Switching the flag on copies the left value to the right and publishes a
					// change. Switching it off leaves both values as they are.
					if (value)
					{
						StartDataRef.DoublingExcessWidthRight = StartDataRef.DoublingExcessWidthLeft;
						PublishChangeMessage();
					}

					OnAutoPropertyChanged(nameof(IsDoublingExceedsSameValueBothSides));
				}
			}
		}

		public bool IsDoublingTelrozoMode
		{
			get
			{
				return isDoublingTelrozoMode;
			}

			set
			{
				if (IsDoublingTelrozoMode != value)
				{
					isDoublingTelrozoMode = value;
					OnAutoPropertyChanged(nameof(IsDoublingTelrozoMode));
				}
			}
		}

		public bool IsDoublingKeSelectorVisible
		{
			get
			{
				// In Telrozo mode the doubling selector is shown even while doubling itself is
				// off.
				return IsDoublingTelrozoMode || StartDataRef.UseDoubling;
			}
		}

		public bool IsInverseDoublingKeSelectorVisible
		{
			get
			{
				return IsDoublingTelrozoMode || StartDataRef.UseInverseDoubling;
			}
		}

		public bool IsOnlyStartAvailable
		{
			get
			{
				return isOnlyStartAvailable;
			}

			set
			{
				if (IsOnlyStartAvailable != value)
				{
					isOnlyStartAvailable = value;
					OnAutoPropertyChanged(nameof(IsOnlyStartAvailable));
				}
			}
		}

		/// <summary>
		/// Pickup after press-off can be edited only while a clamp configuration exists and the
		/// comb is not in use.
		/// </summary>
		public bool IsPickupAfterPressOffEnable { get { return clampConfig != null && !UseComb; } }
		/// <summary>
		/// Outside replace-start mode a configuration is enough; in replace-start mode the row
		/// shows only while it is editable, that is, while the comb is off.
		/// </summary>
		public bool IsPickupAfterPressOffVisible { get { return clampConfig != null && (!isReplaceStartMode || IsPickupAfterPressOffEnable); } }

		public bool IsReplaceStartMode
		{
			get
			{
				return isReplaceStartMode;
			}

			set
			{
				if (IsReplaceStartMode != value)
				{
					isReplaceStartMode = value;
					OnAutoPropertyChanged(nameof(IsReplaceStartMode));
				}
			}
		}

		public bool IsStartAvailable
		{
			get
			{
				return isStartAvailable;
			}

			set
			{
				if (IsStartAvailable != value)
				{
					isStartAvailable = value;
					OnAutoPropertyChanged(nameof(IsStartAvailable));
				}
			}
		}

		public bool IsYarnCalculationColorIsVisible
		{
			get
			{
				return isYarnCalculationColorIsVisible;
			}

			set
			{
				if (IsYarnCalculationColorIsVisible != value)
				{
					isYarnCalculationColorIsVisible = value;

					// Each switch from false to true fetches a new selector from the container,
					// configures it, preselects StartDataRef.ColorKey and subscribes to its
					// changes. Switching to false leaves the selector in place.
					if (value)
					{
						YarnCalculationColorSelector = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
						YarnCalculationColorSelector.ShowYarnColor = true;
						YarnCalculationColorSelector.ShowTechnicalColor = true;
						YarnCalculationColorSelector.ShowPlatingColor = true;
						YarnCalculationColorSelector.ShowPlatingColorsAsSimpleList = true;
						YarnCalculationColorSelector.ShowEmptyColor = true;
						YarnCalculationColorSelector.Init();

						// Set actual color
						YarnCalculationColorSelector.SelectedKey = StartDataRef.ColorKey;

						// Add event and helper
						YarnCalculationColorSelector.SelectedColorChanged += OnSelectedYarnCalculationColorChanged;
						// The selector is wrapped in a one-item list and exposed through
						// YarnCalculationColorSelectorHelper.
						YarnCalculationColorSelectorHelper = new List<IAllColorTypesColorSelectionController> { YarnCalculationColorSelector };
					}
				}
			}
		}

		public Data.PatternData.KnittingTechnology KnittingTechnology { get; set; }

		public UnionKeyOrId PickupAfterPressOffKnittingElement
		{
			// The selector is the store for this value; a selector without a key reads as the
			// empty Guid key.
			get { return PickupAfterPressOffKnittingElementSelectorController.KeyOrId ?? (UnionKeyOrId)Guid.Empty; }

			set
			{
				if (PickupAfterPressOffKnittingElement != value)
				{
					// Only the selector is updated. Nothing is written to StartDataRef, and
					// GetCombAndClampData reads the value back from here.
					PickupAfterPressOffKnittingElementSelectorController.KeyOrId = value;
				}
			}
		}

		public FabricType SelectedFabricType
		{
			get
			{
				return selectedFabricType;
			}

			set
			{
				if (SelectedFabricType != value)
				{
					selectedFabricType = value;

					// Both dependents test the fabric type, so they must be re-evaluated by the
					// UI.
					OnPropertyChanged(() => CanPickupAfterPressOff);
					OnPropertyChanged(() => IsCombEnabled);
				}
			}
		}

		public bool ShowDistanceGrids
		{
			get
			{
				return showDistanceGrids;
			}

			set
			{
				// There is no equality check. The first switch on creates both distance view
				// models, later toggles keep the same instances, and Update and Cleanup reach them
				// while they exist.
				showDistanceGrids = value;

				if (value && DistanceTableNarrowing == null)
				{
					DistanceTableNarrowing = new StartConfigRefDistanceViewModel(this, DistanceTableKind.Narrowing);
					DistanceTableWiden = new StartConfigRefDistanceViewModel(this, DistanceTableKind.Widening);
				}
			}
		}

		public bool ShowEmptyEntries
		{
			get
			{
				return StartKnittingElementSelectorController.ShowEmptyEntry;
			}

			set
			{
				// The getter reads only the start selector, while the setter applies the value to
				// all four selectors.
				StartKnittingElementSelectorController.ShowEmptyEntry = value;
				PickupAfterPressOffKnittingElementSelectorController.ShowEmptyEntry = value;
				DoublingKnittingElementSelectorController.ShowEmptyEntry = value;
				InverseDoublingKnittingElementSelectorController.ShowEmptyEntry = value;
			}
		}

		public string StartTitle
		{
			get
			{
				// Resolved on every read; OnLanguageChanged raises a notification for StartTitle
				// so the text is read again in the new language.
				return Translation[StartTitleTranslationKey].ToString();
			}
		}

		public string StartTitleTranslationKey
		{
			get
			{
				return startTitleTranslationKey;
			}

			set
			{
				if (StartTitleTranslationKey != value)
				{
					startTitleTranslationKey = value;
					// StartTitle depends on the key, so it is announced before the key itself.
					OnPropertyChanged(() => StartTitle);
					OnAutoPropertyChanged(nameof(StartTitleTranslationKey));
				}
			}
		}

		public bool UseClamp
		{
			get
			{
				return useClamp;
			}

			set
			{
				if (UseClamp != value)
				{
					useClamp = value;
					OnAutoPropertyChanged(nameof(UseClamp));
				}
			}
		}

		public bool UseComb
		{
			get
			{
				return useComb;
			}

			set
			{
				if (UseComb != value)
				{
					useComb = value;
					// The clamp follows the comb: switching the comb on also switches the clamp
					// on, and switching it off switches the clamp off.
					UseClamp = value;

					// Comb on outside replace-start mode switches pickup off. Comb on in
					// replace-start mode stores and clears the pickup element. Comb off in
					// replace-start mode restores the stored element. Comb off outside
					// replace-start mode changes nothing else.
					if (value && !IsReplaceStartMode)
					{
						UsePickupAfterPressOff = false;
					}
					else if (value && IsReplaceStartMode)
					{
						lastSelectedPickupAfterPressOffKnittingElement = PickupAfterPressOffKnittingElement;
						PickupAfterPressOffKnittingElement = default;
					}
					else if (!value && IsReplaceStartMode)
					{
						PickupAfterPressOffKnittingElement = lastSelectedPickupAfterPressOffKnittingElement;
					}

					OnAutoPropertyChanged(nameof(UseComb));
					// These four properties are computed from UseComb and have no setters of their
					// own, so they are announced here.
					OnPropertyChanged(() => CanPickupAfterPressOff);
					OnPropertyChanged(() => IsClampEnabled);
					OnPropertyChanged(() => IsPickupAfterPressOffEnable);
					OnPropertyChanged(() => IsPickupAfterPressOffVisible);
				}
			}
		}

		public bool UsePickupAfterPressOff
		{
			get
			{
				return usePickupAfterPressOff;
			}

			set
			{
				if (UsePickupAfterPressOff != value)
				{
					usePickupAfterPressOff = value;
					OnAutoPropertyChanged(nameof(UsePickupAfterPressOff));
				}
			}
		}

		public bool UseStart
		{
			get
			{
				return useStart;
			}

			set
			{
				if (UseStart != value)
				{
					useStart = value;
					OnAutoPropertyChanged(nameof(UseStart));
					
					// On switch-on, a delayed start element is applied through the selection
					// handler, as if picked in the selector, but only when StartDataRef has no
					// start element yet.
					if (UseStart)
					{
						if (!StartElementKeyOrIdDelayed.IsEmpty)
						{
							if (StartDataRef.StartElementKeyOrId.IsEmpty)
							{
								OnStartKnittingElementChanged(this, StartElementKeyOrIdDelayed);
							}
						}
					}

					if (!UseStart)
					{
						// Switching off clears the start element in StartDataRef, and
						// IsDoublingEnable then reads false.
						StartDataRef.StartElementKeyOrId = default;
					}
					PublishChangeMessage();

				}
			}
		}

		private void PublishChangeMessage()
		{
			// A view model constructed from a bare IStartDataRef or IStartDataRefViewModel has no
			// shape, so for those instances this method does nothing.
			if (SingleShapeViewModel != null)
			{
				EventAggregator.Publish(new ShapeEditorChangeInfoMessage(SingleShapeViewModel.SingleShape));
			}
		}

		public Key16 YarnCalculationColor
		{
			get
			{
				return YarnCalculationColorSelector.SelectedKey;
			}

			set
			{
				// Only the Key parts are compared, so a value with an equal key leaves the
				// selector untouched.
				if (YarnCalculationColorSelector.SelectedKey.Key != value.Key)
				{
					YarnCalculationColorSelector.SelectedKey = value;
				}
			}
		}

		/// <summary>
		/// The table to find additional row range marks
		/// </summary>
		public ITableRefRowRangeMark RowRangeMarkTable
		{
			get
			{
				return rowRangeMarkTable;
			}

			set
			{
				if (RowRangeMarkTable != value)
				{
					rowRangeMarkTable = value;
					// The table view model is rebuilt together with the table, or cleared with it,
					// so CreateRowRangeItems always groups items of the current table. No property
					// notification is raised.
					if (value != null)
					{
						this.tableRowRangeMarkViewModel = ViewModel.Factory.GetRowRangeMarkViewModel(value);
					}
					else
					{
						this.tableRowRangeMarkViewModel = null;
					}
				}
			}
		}
		
		#region Static Constructor

		/// <summary>
		/// Runs once for the type before its first use. It loads the row range mark template into a
		/// table data instance from the container and keeps that table's reference.
		/// </summary>
		static StartConfigRefControlViewModel()
		{
			ITemplateManager templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
			ITableData tableData = DependencyInjectionFactory.GetInstance<ITableData>();
			templateManager.LoadSpezificTemplate(tableData, TableKind.RowRangeMark);
			TemplateRangeMarkTable = tableData.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
		}
		#endregion

		#region Constructor

		public StartConfigRefControlViewModel(ISingleShapeViewModel singleShapeViewModel)
			: this()
		{
			this.SingleShapeViewModel = singleShapeViewModel;
			StartDataRef = singleShapeViewModel.StartDataRefViewModel.StartDataRef;
			// Only this constructor supplies a knitting technology; the other two leave the
			// default value, which UpdateRowRangeMarks then uses for region choice in its fallback
			// paths.
			KnittingTechnology = SingleShapeViewModel.SingleShapeMetaDataViewModel.KnittingTechnology;

			Init();
		}

		public StartConfigRefControlViewModel(IStartDataRef startDataRef)
			: this()
		{
			StartDataRef = startDataRef;

			// Without a shape view model, PublishChangeMessage does nothing for this instance.
			this.SingleShapeViewModel = null;
			Init();
		}

		public IStartDataRef StartDataRef { get; set; }


		public StartConfigRefControlViewModel(IStartDataRefViewModel startDataRefViewModel)
			: this()
		{
			StartDataRef = startDataRefViewModel.StartDataRef;

			this.SingleShapeViewModel = null;
			Init();
		}

		#endregion

		#region Collections

		public ObservableCollection<RowRangeMarkGroupViewModel> StartRowRangeMarks
		{
			get
			{
				return startRowRangeMarks;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Only creates the four selector controllers. Init is not run here; the other constructors
		/// chain to this one and call Init once StartDataRef is set.
		/// </summary>
		public StartConfigRefControlViewModel()
		{
			this.StartKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
			this.PickupAfterPressOffKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
			this.DoublingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
			this.InverseDoublingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
		}
		#endregion

		#region Properties
		
		public ActionCommand CalculateDistanceCommand { get; set; }

		public StartConfigRefDistanceViewModel DistanceTableNarrowing { get; set; }

		public StartConfigRefDistanceViewModel DistanceTableWiden { get; set; }

		public IKnittingElementSelectorController DoublingKnittingElementSelectorController { get; }

		public IKnittingElementSelectorController InverseDoublingKnittingElementSelectorController { get; }

		public IKnittingElementViewModel KnittingElementViewModel
		{
			get
			{
				return ViewModel.Factory.GetKnittingElementViewModel();
			}
		}

		public IKnittingElementSelectorController PickupAfterPressOffKnittingElementSelectorController { get; }

		public ISingleShapeViewModel SingleShapeViewModel { get; }

		/// <summary>
		/// A start element waiting to be applied; the UseStart setter consumes it when the start is
		/// switched on.
		/// </summary>
		public UnionKeyOrId StartElementKeyOrIdDelayed { get; set; }

		public IKnittingElementSelectorController StartKnittingElementSelectorController { get; }

		#endregion

		#region IStartConfigDirectValues

		// Queri interface to control row range mark grouping algorithm
		public IEnumerable<IRowRangeMarkGroupItem> RowRangeMarks
		{
			get
			{
				// The observable group collection is handed out unchanged as the grouping items.
				return StartRowRangeMarks;
			}
		}

		public bool UseDoubling
		{
			get
			{
				return StartDataRef.UseDoubling;
			}

			set
			{
				// Stored in StartDataRef; the property notification is raised again by
				// OnStartDataViewModelChanged in its UseDoubling case.
				if (UseDoubling != value)
				{
					StartDataRef.UseDoubling = value;

					PublishChangeMessage();
				}
			}
		}

		public bool UseInverseDoubling
		{
			get
			{
				return StartDataRef.UseInverseDoubling;
			}

			set
			{
				if (UseInverseDoubling != value)
				{
					StartDataRef.UseInverseDoubling = value;

					PublishChangeMessage();
				}
			}
		}

		/// <summary>
		/// yarn and tecnical colors are not fixed
		/// </summary>
		public IAllColorTypesColorSelectionController YarnCalculationColorSelector { get; set; }

		public IList<IAllColorTypesColorSelectionController> YarnCalculationColorSelectorHelper { get; set; }
		#endregion

		public override void Cleanup()
		{
			// Every handler that Init, CreateRowRangeItems, IsYarnCalculationColorIsVisible and
			// Update attached is removed here before the owned controllers are cleaned up.
			StartKnittingElementSelectorController.SelectionChanged -= OnStartKnittingElementChanged;
			StartKnittingElementSelectorController.Cleanup();
			PickupAfterPressOffKnittingElementSelectorController.SelectionChanged -= OnPickupAfterPressKnittingElementChanged;
			PickupAfterPressOffKnittingElementSelectorController.Cleanup();
			DoublingKnittingElementSelectorController.SelectionChanged -= OnDoublingKnittingElementChanged;
			DoublingKnittingElementSelectorController.Cleanup();
			InverseDoublingKnittingElementSelectorController.SelectionChanged -= OnInversDoublingKnittingElementChanged;
			InverseDoublingKnittingElementSelectorController.Cleanup();

			StartRowRangeMarks.ForEach(itm => itm.SelectionChanged -= OnRowRangeGroupSelectionChanged);
			StartRowRangeMarks.Clear();
			StartDataRef.Changed -= OnStartDataViewModelChanged;
			if (YarnCalculationColorSelector != null)
			{
				YarnCalculationColorSelector.SelectedColorChanged -= OnSelectedYarnCalculationColorChanged;
				YarnCalculationColorSelector.Cleanup();
			}

			// The distance tables exist only if ShowDistanceGrids was ever switched on.
			DistanceTableNarrowing?.Cleanup();
			DistanceTableWiden?.Cleanup();

			base.Cleanup();
		}

		public ICombAndClampData GetCombAndClampData()
		{
			// A writeable copy from the container is filled with the current flags. The pickup
			// element is copied only while pickup is in use, so otherwise it keeps the instance's
			// own value.
			var cac = DependencyInjectionFactory.GetInstance<ICombAndClampData>().GetWriteable();
			cac.UseClamp = UseClamp;
			cac.UsePickupAfterPressOff = UsePickupAfterPressOff;
			cac.IsClampingAtCastOff = IsClampingAtCastOff;
			cac.IsCombthreadModule = IsCombThreadModule;
			if (UsePickupAfterPressOff)
			{
				cac.PickupAfterPressOffKnittingElement = PickupAfterPressOffKnittingElement;
			}

			return (ICombAndClampData)cac;
		}

		public override void OnLanguageChanged()
		{
			OnPropertyChanged(() => StartTitle);

			base.OnLanguageChanged();
		}

		/// <summary>
		/// Set configuration u I relevant to clamp and comb
		/// </summary>
		/// <param name="clampConfiguration">Clamp configuration or null</param>
		/// <param name="combType">comb type</param>
		public void SetMachineConfiguration(IMcAttribClampItem clampConfiguration, CombType combType)
		{
			// OnAllPropertiesChanged at the end refreshes every derived visibility and enabled
			// state that reads the clamp configuration and comb type.
			this.clampConfig = clampConfiguration;
			this.combTypeId = combType;
			// The clamp is switched on whenever the machine has clamp positions, and the comb
			// whenever a comb is enabled for this machine and fabric. These defaults overwrite
			// the user's settings.
			UseClamp = IsClampPossible;
			// The UseComb setter copies its value into UseClamp whenever UseComb changes. For
			// example, UseComb going from true to false leaves UseClamp false even when clamp
			// positions exist.
			UseComb = IsCombEnabled;

			OnAllPropertiesChanged();
		}

		public void Update(IStartDataRef startDataRef, ICombAndClampData combAndClampData)
		{
			// The handler must be detached from the old reference before the swap; otherwise that
			// reference would keep calling into this view model.
			StartDataRef.Changed -= OnStartDataViewModelChanged;
			// The distance tables are moved to the new reference first, so they do not keep
			// working on the old one.
			DistanceTableNarrowing?.Update(startDataRef);
			DistanceTableWiden?.Update(startDataRef);
			StartDataRef = startDataRef;
			StartDataRef.Changed += OnStartDataViewModelChanged;

			// The comb and clamp data is applied after the new reference is in place;
			// SetDefaultFolderIfEmpty then points any selector without a key at its default
			// folder.
			UpdateCombAndClamp(combAndClampData);
			SetDefaultFolderIfEmpty();
		}
		
		#region Private Methods

		/// <summary>
		/// Create list with range mark options
		/// For each group of range marks of the same main range mark
		/// first item is the group header entry, all other items are descriptions
		/// of additional jobs
		/// </summary>
		private void CreateRowRangeItems()
		{
			// Set before the old groups are detached and cleared, and reset at the end, so that
			// selection events raised during the rebuild are not written back.
			rowRangeUpdateInProgress = true;

			StartRowRangeMarks.ForEach(itm => itm.SelectionChanged -= OnRowRangeGroupSelectionChanged);
			StartRowRangeMarks.Clear();

			if (rowRangeGrouper.HasEntries)
			{
				// Items are grouped by main index. A group is kept only if it has a header and at
				// least one sub item, and its whole item list, header included, goes to the group
				// view model.
				var groups = tableRowRangeMarkViewModel.Items.GroupBy(itm => itm.MainIndex);
				foreach (var group in groups)
				{
					var header = group.FirstOrDefault(itm => itm.IsGroupHeadValue);
					var items = group.Where(itm => itm.IsGroupItemValue);
					if (header != null && items.Any())
					{
						var vmGroup = new RowRangeMarkGroupViewModel(rowRangeGrouper, group.ToList());
						vmGroup.SelectionChanged += OnRowRangeGroupSelectionChanged;
						StartRowRangeMarks.Add(vmGroup);
					}
				}

				// In Telrozo mode the Zva3 group stays in the list but is disabled.
				if (IsDoublingTelrozoMode)
				{
					var ver3 = StartRowRangeMarks.FirstOrDefault(itm => itm.GroupItem.ItemType == TableItemRowRangeMarkType.Zva3);
					if (ver3 != null)
					{
						ver3.IsEnabled = false;
					}
				}
			}

			rowRangeUpdateInProgress = false;
		}

		private void Init()
		{
			// Each selector gets its allowed element type, its selection handler, its visible root
			// and folder, and its current key from StartDataRef. The pickup selector gets no key
			// here; that is set through PickupAfterPressOffKnittingElement.
			StartKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.ModuleDefinition };
			StartKnittingElementSelectorController.SelectionChanged += OnStartKnittingElementChanged;
			StartKnittingElementSelectorController.VisibleRootId = IoConstants.StartVisibleRootFolderId;
			StartKnittingElementSelectorController.FolderId = IoConstants.StartFolderId;
			StartKnittingElementSelectorController.KeyOrId = StartDataRef.StartElementKeyOrId;

			PickupAfterPressOffKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.PickupAfterPressing };
			PickupAfterPressOffKnittingElementSelectorController.SelectionChanged += OnPickupAfterPressKnittingElementChanged;
			PickupAfterPressOffKnittingElementSelectorController.VisibleRootId = IoConstants.PickupAfterPressOffFolderId;
			PickupAfterPressOffKnittingElementSelectorController.FolderId = IoConstants.PickupAfterPressOffFolderId;

			DoublingKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.Doubling };
			DoublingKnittingElementSelectorController.SelectionChanged += OnDoublingKnittingElementChanged;
			DoublingKnittingElementSelectorController.VisibleRootId = IoConstants.DoublingFolderId;
			DoublingKnittingElementSelectorController.FolderId = IoConstants.DoublingFolderId;
			DoublingKnittingElementSelectorController.KeyOrId = StartDataRef.DoublingElementKeyOrId;

			InverseDoublingKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.MultiWideningFormModule };
			InverseDoublingKnittingElementSelectorController.SelectionChanged += OnInversDoublingKnittingElementChanged;
			InverseDoublingKnittingElementSelectorController.VisibleRootId = IoConstants.MultiStepWideningFolderId;
			InverseDoublingKnittingElementSelectorController.FolderId = IoConstants.MultiStepWideningFolderId;
			InverseDoublingKnittingElementSelectorController.KeyOrId = StartDataRef.InverseDoublingElementKeyOrId;

			StartDataRef.Changed += OnStartDataViewModelChanged;
			// The field is written directly, because the UseStart setter would publish a change
			// message and could clear the start element.
			useStart = !StartDataRef.StartElementKeyOrId.IsEmpty;
			CalculateDistanceCommand = new ActionCommand(OnCalculateDistanceCommandExecute, OnCalculateDistanceCommandCanExecute);

			// Must run after the start selector has its key, because UpdateRowRangeMarks reads the
			// key from that selector.
			UpdateRowRangeMarks();

			OnPropertyChanged(() => StartRowRangeMarks);
			OnPropertyChanged(() => IsDoublingEnable);
			OnPropertyChanged(() => UseDoubling);
			OnPropertyChanged(() => UseInverseDoubling);
		}

		private bool OnCalculateDistanceCommandCanExecute(object obj)
		{
			// Needs the distance grids shown, a positive excess on either side and, for an active
			// doubling mode, a chosen element. Example: left 0, right 3, doubling on with an
			// element set gives true.
			var ret = false;

			if (ShowDistanceGrids)
			{
				if (StartDataRef.DoublingExcessWidthLeft > 0
					|| StartDataRef.DoublingExcessWidthRight > 0)
				{
					if (StartDataRef.UseDoubling)
					{
						if (!StartDataRef.DoublingElementKeyOrId.IsEmpty)
						{
							ret = true;
						}
					}

					if (StartDataRef.UseInverseDoubling)
					{
						if (!StartDataRef.InverseDoublingElementKeyOrId.IsEmpty)
						{
							ret = true;
						}
					}
				}
			}
			return ret;
		}

		private void OnCalculateDistanceCommandExecute()
		{
			if (StartDataRef.UseDoubling)
			{
				// The items are copied with ToList before deleting, because each delete changes
				// the collection being enumerated.
				foreach (var itm in StartDataRef.MultiStepNarrowingItems.ToList())
				{
					StartDataRef.DeleteMultiStepNarrowingItem(itm);
				}
			}

			if (StartDataRef.UseInverseDoubling)
			{
				foreach (var itm in StartDataRef.MultiStepWideningItems.ToList())
				{
					StartDataRef.DeleteMultiStepWideningItem(itm);
				}
			}

			var shapeToForm = DependencyInjectionFactory.GetInstance<IShapeToForm>();
			bool usePrn = KnittingTechnology == Data.PatternData.KnittingTechnology.Prd;
			// The multi-step items of each active mode were removed above, so the floating form is
			// built from an empty list for those modes.
			shapeToForm.CreateFloatingForm(SingleShapeViewModel.SingleShape, null, KnittingElementViewModel.KnittingElementsDataPresenter, usePrn);


			PublishChangeMessage();
		}

		private void OnDoublingKnittingElementChanged(object sender, UnionKeyOrId? e)
		{
			// A null selection is ignored, so clearing the selector does not clear the stored
			// doubling element.
			if (e.HasValue)
			{
				if (StartDataRef.DoublingElementKeyOrId != e.Value)
				{
					StartDataRef.DoublingElementKeyOrId = e.Value;
					PublishChangeMessage();
				}
			}
		}

		private void OnInversDoublingKnittingElementChanged(object sender, UnionKeyOrId? e)
		{
			if (e.HasValue)
			{
				if (StartDataRef.InverseDoublingElementKeyOrId != e.Value)
				{
					StartDataRef.InverseDoublingElementKeyOrId = e.Value;
					PublishChangeMessage();
				}
			}
		}

		private void OnRowRangeGroupSelectionChanged(object sender, Key16 key)
		{
			// Objekt ref is main offset rowrangemark and one item is selected
			// time to filter available sub marks
			var treeHead = sender as RowRangeMarkGroupViewModel;
			// Selecting in a header group narrows the sub marks offered by every other group.
			// Key16.Empty is added so those groups can still select no mark.
			if (treeHead != null && treeHead.GroupItem.ItemType == TableItemRowRangeMarkType.Header)
			{
				var keyFilter = rowRangeGrouper.GetAvailableSubKeys(key);
				
				if (keyFilter != null)
				{
					var listFilter = keyFilter.ToList();
					listFilter.Add(Key16.Empty);

					var notMe = StartRowRangeMarks.Where(itm => itm != treeHead);
					foreach (var notMeGroups in notMe)
					{
						notMeGroups.SetFilter(listFilter);
					}
				}
			}

			// Outside a rebuild, the selection of every group is written back as one array, in
			// group order.
			if (!rowRangeUpdateInProgress)
			{
				StartDataRef.StartRowRangeMarkKeys = StartRowRangeMarks.Select(itm => itm.SelectedRowRangeMark).ToArray();
				PublishChangeMessage();
			}
		}

		private void OnPickupAfterPressKnittingElementChanged(object sender, UnionKeyOrId? e)
		{
		}

		private void OnSelectedYarnCalculationColorChanged(object sender, EventArgs eventArgs)
		{
			// The stored key is compared first, so a change pushed in from
			// OnStartDataViewModelChanged does not write the same key again.
			if (!StartDataRef.ColorKey.Equals(YarnCalculationColor))
			{
				StartDataRef.ColorKey = YarnCalculationColor;
				PublishChangeMessage();
			}
		}

		private void OnStartDataViewModelChanged(object sender, EventArgs<StartDataRefProperties> e)
		{
			switch (e.Argument)
			{
				case StartDataRefProperties.StartElementKeyOrId:
					// A new start element changes the available marks, so the groups are rebuilt
					// and then given back the stored selection.
					StartKnittingElementSelectorController.KeyOrId = StartDataRef.StartElementKeyOrId;
					UpdateRowRangeMarks();
					UpdateRowRangeMarkSelection();
					OnPropertyChanged(() => IsDoublingEnable);
					OnPropertyChanged(() => UseDoubling);
					OnPropertyChanged(() => IsDoublingEnable);
					break;

				case StartDataRefProperties.StartRowRangeMarkKeys:
					UpdateRowRangeMarkSelection();
					break;

				case StartDataRefProperties.ColorKey:
					// The selector exists only after IsYarnCalculationColorIsVisible was set, so
					// the color is synced only when one is present.
					if (YarnCalculationColorSelector != null && !StartDataRef.ColorKey.Equals(YarnCalculationColor))
					{
						YarnCalculationColor = StartDataRef.ColorKey;
					}
					break;

				case StartDataRefProperties.UseDoubling:
					OnPropertyChanged(() => IsDoublingKeSelectorVisible);
					OnPropertyChanged(() => UseDoubling);
					break;

				case StartDataRefProperties.UseInverseDoubling:
					OnPropertyChanged(() => IsInverseDoublingKeSelectorVisible);
					OnPropertyChanged(() => UseInverseDoubling);
					break;

				case StartDataRefProperties.DoublingElementKeyOrId:
					DoublingKnittingElementSelectorController.KeyOrId = StartDataRef.DoublingElementKeyOrId;
					break;

				case StartDataRefProperties.InverseDoublingElementKeyOrId:
					InverseDoublingKnittingElementSelectorController.KeyOrId = StartDataRef.InverseDoublingElementKeyOrId;
					break;

				case StartDataRefProperties.DoublingExcessWidthLeft:
					OnPropertyChanged(() => DoublingExcessWidthLeft);
					break;

				case StartDataRefProperties.DoublingExcessWidthRight:
					OnPropertyChanged(() => DoublingExcessWidthRight);
					break;

				// Other properties of the start data need no UI update here.
				default:
					return;
			}
		}

		private void OnStartKnittingElementChanged(object sender, UnionKeyOrId? e)
		{
			if (e.HasValue)
			{
				if (StartDataRef.StartElementKeyOrId != e.Value)
				{
					// Both writes and the change message run inside one InternalCalculation
					// transaction unit.
					using (new TransactionUnit(TransactionId.InternalCalculation))
					{
						StartDataRef.StartElementKeyOrId = e.Value;
						// The current group selections are stored together with the new start
						// element.
						StartDataRef.StartRowRangeMarkKeys = StartRowRangeMarks.Select(itm => itm.SelectedRowRangeMark).ToArray();
						PublishChangeMessage();
					}
				}
			}
		}

		private void SetDefaultFolderIfEmpty()
		{
			// A selector without a key would otherwise open no useful folder, so it is pointed at
			// its default folder and that folder is loaded.
			if (!StartKnittingElementSelectorController.KeyOrId.HasValue)
			{
				StartKnittingElementSelectorController.LastDataBaseFolder = IoConstants.StartFolderId;
				StartKnittingElementSelectorController.LoadFolder();
			}

			if (!PickupAfterPressOffKnittingElementSelectorController.KeyOrId.HasValue)
			{
				PickupAfterPressOffKnittingElementSelectorController.LastDataBaseFolder = IoConstants.PickupAfterPressOffFolderId;
				PickupAfterPressOffKnittingElementSelectorController.LoadFolder();
			}

			if (!DoublingKnittingElementSelectorController.KeyOrId.HasValue)
			{
				DoublingKnittingElementSelectorController.LastDataBaseFolder = IoConstants.DoublingFolderId;
				DoublingKnittingElementSelectorController.LoadFolder();
			}

			if (!InverseDoublingKnittingElementSelectorController.KeyOrId.HasValue)
			{
				InverseDoublingKnittingElementSelectorController.LastDataBaseFolder = IoConstants.InverseDoublingFolderId;
				InverseDoublingKnittingElementSelectorController.LoadFolder();
			}
		}

		private void UpdateCombAndClamp(ICombAndClampData combAndClampData)
		{
			// A null argument leaves all settings unchanged.
			if (combAndClampData != null)
			{
				UseClamp = combAndClampData.UseClamp;
				IsCombThreadModule = combAndClampData.IsCombthreadModule;
				IsClampingAtCastOff = combAndClampData.IsClampingAtCastOff;
				// Pickup values are copied only when pickup is on; a false flag leaves the current
				// element and flag as they are.
				if (combAndClampData.UsePickupAfterPressOff == true)
				{
					PickupAfterPressOffKnittingElement = combAndClampData.PickupAfterPressOffKnittingElement;
					UsePickupAfterPressOff = combAndClampData.UsePickupAfterPressOff;
				}
			}
		}

		/// <summary>
		/// Set range mark information from start element
		/// </summary>
		private void UpdateRowRangeMarks()
		{
			var elementKey = StartKnittingElementSelectorController.KeyOrId;
			var hasStartElement = elementKey.HasValue;
			// Without a selector value, the grouper and table from the previous call are kept, and
			// the groups are rebuilt from them.
			if (hasStartElement)
			{
				// The empty Guid key means the start element was cleared, so grouping and table
				// are reset.
				if (elementKey.Value != (UnionKeyOrId)Guid.Empty)
				{
					IKnittingElementData knittingElementData = null;
					rowRangeGrouper = null;
					// For a key-based element the data comes from its knitting element view model,
					// and the mark table comes from that element's own tables.
					if (elementKey.Value.IsKey)
					{
						var guid = StartKnittingElementSelectorController.SelectedKnittingElement.KnittingElementItemViewModel.KeyOrId;
						var knittingElemenVm = KnittingElementViewModel.GetKnittingElementViewModel(guid);
						if (knittingElemenVm != null)
						{
							knittingElementData = knittingElemenVm.KnittingElement;

							if (knittingElementData.KnittingElementType == KnittingElementTypes.ModuleDefinition)
							{
								// The region is chosen by technology. Telrozo (all needles) uses the standard left
								// region, and any other technology uses the 1x1 L1 left region.
								var regionId = StartKnittingElementSelectorController.SelectedKnittingElement.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles ? KnittingElementRegions.RegionIdStandardLeft : KnittingElementRegions.RegionId1x1L1Left;
								var region = knittingElemenVm.KnittingElementRegionViewModels.FirstOrDefault(itm => itm.Id == regionId);
								if (region != null)
								{
									rowRangeGrouper = DependencyInjectionFactory.GetInstance<IRowRangeGrouper>();
									rowRangeGrouper.CreateRowRangeGroups(region.RegionizedKnittingElement);
								}
							}

							RowRangeMarkTable = knittingElementData.Tables.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
						}
					}

					// Reached for id-based elements, or when no view model was found. Only module
					// definitions are handled.
					if (knittingElementData == null)
					{
						var knittingElement = StartKnittingElementSelectorController.SelectedKnittingElement;
						if (knittingElement != null && knittingElement.KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.ModuleDefinition)
						{
							// Firmware elements carry no tables: the grouper comes from a cache
							// loaded with the element's tag, and the static template supplies the
							// mark table.
							if (knittingElement.KnittingElementItemViewModel.IsFirmware)
							{
								IKnittingElementAllocationTable knittingElementDataAlloc = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
								var fatKnittingElement = knittingElementDataAlloc.GetFatElement(elementKey.Value.Id) as IFatKnittingElement;

								IRowRangeGrouperCache rowRangeGrouperCache = DependencyInjectionFactory.GetInstance<IRowRangeGrouperCache>();
								if (fatKnittingElement != null)
								{
									rowRangeGrouperCache.Load(fatKnittingElement.XTag);
								}

								// If the element supports this view model's technology, that
								// technology picks the region; otherwise the element's first
								// listed technology does.
								if (knittingElement.KnittingElementItemViewModel.KnittingTechnologies.Contains(KnittingTechnology))
								{
									var regionId = KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles ? KnittingElementRegions.RegionIdStandardLeft : KnittingElementRegions.RegionId1x1L1Left;
									rowRangeGrouper = rowRangeGrouperCache[regionId];
								}
								else
								{
									var regionId = knittingElement.KnittingElementItemViewModel.KnittingTechnologies.FirstOrDefault() == Data.PatternData.KnittingTechnology.AllNeedles ? KnittingElementRegions.RegionIdStandardLeft : KnittingElementRegions.RegionId1x1L1Left;
									rowRangeGrouper = rowRangeGrouperCache[regionId];
								}

								RowRangeMarkTable = TemplateRangeMarkTable;
							}
							else
							{
								// Non-firmware elements are regionized through a host from the
								// container, with the region chosen by this view model's
								// technology.
								IKnittingElementHost knittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
								knittingElementHost.KnittingElement = knittingElement.KnittingElementItemViewModel.KnittingElement;
								var regionizedKnittingElement = knittingElementHost.GetRegionizedKnittingElement(KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles ? KnittingElementRegions.RegionIdStandardLeft : KnittingElementRegions.RegionId1x1L1Left);

								rowRangeGrouper = DependencyInjectionFactory.GetInstance<IRowRangeGrouper>();
								rowRangeGrouper.CreateRowRangeGroups(regionizedKnittingElement);
								RowRangeMarkTable = knittingElementHost.KnittingElement.Tables.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
							}
						}
					}
				}
				else
				{
					rowRangeGrouper = null;
					RowRangeMarkTable = null;
				}
			}

			// Both the grouper and the table are needed; if either is missing, the list is emptied
			// instead of rebuilt.
			if (rowRangeGrouper != null && RowRangeMarkTable != null)
			{
				CreateRowRangeItems();
			}
			else
			{
				StartRowRangeMarks.Clear();
			}
		}

		/// <summary>
		/// There is the situation where start elements set the range marks. Identify that
		/// position and copy it to our selected value list for the UI
		/// </summary>
		private void UpdateRowRangeMarkSelection()
		{
			// Handlers are detached while selections are set in code, so restoring stored keys
			// does not write them back or publish. They are attached again at the end, so each
			// group still has exactly one handler.
			StartRowRangeMarks.ForEach(itm => itm.SelectionChanged -= OnRowRangeGroupSelectionChanged);
			if (StartDataRef.StartRowRangeMarkKeys != null)
			{
				foreach (Key16 startRangeMark in StartDataRef.StartRowRangeMarkKeys)
				{
					// A stored mark finds its group through the head key, built from the mark's
					// main number with a sub part of 0. A mark whose group does not exist is
					// skipped.
					Key16 mainKey = startRangeMark.CreateRowRangeMarkKey(startRangeMark.GetRowRangeMarkMainNumber(), 0);
					RowRangeMarkGroupViewModel vm = StartRowRangeMarks.FirstOrDefault(itm => itm.GroupItem.Key.Equals(mainKey));
					if (vm != null)
					{
						vm.SelectedRowRangeMark = startRangeMark;
					}
				}
			}

			StartRowRangeMarks.ForEach(itm => itm.SelectionChanged += OnRowRangeGroupSelectionChanged);
		}

		#endregion Private Methods
	}
}
