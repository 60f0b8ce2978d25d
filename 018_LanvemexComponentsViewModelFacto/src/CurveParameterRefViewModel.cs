/*
 * Wraps one curve parameter reference for data binding under a shape-line view model. Each
 * settable property reads straight from CurveParameter and writes back through
 * TransactionManagerHelper.UseTransaction, skipping the write when the value is unchanged.
 * Notification flows the other way. The constructor subscribes to CurveParameter.Changed, and
 * OnCurveParameterChanged maps each change to a PropertyChanged notification, then passes the same
 * argument on through ItemChanged. Cleanup removes that subscription and must be called when the
 * view model is discarded.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory 
{
	/// <summary>
	/// It keeps no copy of any curve value, so every getter reflects the current state of
	/// CurveParameter.
	/// </summary>
	public class CurveParameterRefViewModel : BindingBase, ICurveParameterRefViewModel, IRepositoryBindingBase
	{
		/// <summary>
		/// Holds the subscribers of ItemChanged. The event's add and remove accessors forward here,
		/// and OnCurveParameterChanged fires it after each property notification.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
		
		/// <summary>
		/// Subscribes to CurveParameter.Changed straight away, so curveParameter must not be null.
		/// The handler stays attached until Cleanup.
		/// </summary>
		public CurveParameterRefViewModel( TableItemShapeLineViewModel parentViewModel, ICurveParameterRef curveParameter )
		{
			ParentViewModel = parentViewModel;
			CurveParameter = curveParameter;
			CurveParameter.Changed += OnCurveParameterChanged;
		}

		/// <summary>
		/// The setters in this class share one pattern. Each compares the new value with the
		/// current one read from CurveParameter and returns if they are equal, so no transaction is
		/// opened. Otherwise it assigns inside UseTransaction, using the same TransactionId for
		/// every property. The setter raises no PropertyChanged itself; the notification arrives
		/// when CurveParameter raises Changed and OnCurveParameterChanged handles it.
		/// </summary>
		public int BindOffWidthInStitches
		{
			get => CurveParameter.BindOffWidthInStitches;
			set
			{
				// The early return keeps a redundant write out of the transaction when a binding
				// pushes back the value it just read.
				if (BindOffWidthInStitches == value)
					return;

				// The lambda captures value, so the assignment runs inside the transaction scope
				// rather than before it.
				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.BindOffWidthInStitches = value);
			}
		}

		public int CountStepMarksFairIsle
		{
			get => CurveParameter.CountStepMarksFairIsle;
			set
			{
				if (CountStepMarksFairIsle == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.CountStepMarksFairIsle = value);
			}
		}

		public int CountStepsFairIsle
		{
			get => CurveParameter.CountStepsFairIsle;
			set
			{
				if (CountStepsFairIsle == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.CountStepsFairIsle = value);
			}
		}

		public ShapeMultiStepCountType CountTypeFairIsle
		{
			get => CurveParameter.CountTypeFairIsle;
			set
			{
				if (CountTypeFairIsle == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.CountTypeFairIsle = value);
			}
		}

		/// <summary>
		/// Set once in the constructor. Every property below reads and writes through it, and
		/// Cleanup unsubscribes from its Changed event.
		/// </summary>
		public ICurveParameterRef CurveParameter { get; }

		public HeightCalculationKind HeightCalculationKind
		{
			get => CurveParameter.HeightCalculationKind;
			set
			{
				if (HeightCalculationKind == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.HeightCalculationKind = value);
			}
		}

		/// <summary>
		/// HeightFactor and HeightOffset are bytes, so the type already limits incoming values to
		/// 0–255.
		/// </summary>
		public byte HeightFactor
		{
			get => CurveParameter.HeightFactor;
			set
			{
				if (HeightFactor == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.HeightFactor = value);
			}
		}

		public byte HeightOffset
		{
			get => CurveParameter.HeightOffset;
			set
			{
				if (HeightOffset == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.HeightOffset = value);
			}
		}

		public bool IsBindOffAndNarrowingInOneRow
		{
			get => CurveParameter.IsBindOffAndNarrowingInOneRow;
			set
			{
				if (IsBindOffAndNarrowingInOneRow == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.IsBindOffAndNarrowingInOneRow = value);
			}
		}

		public bool IsCurveBindOffAllowed
		{
			get => CurveParameter.IsCurveBindOffAllowed;
			set
			{
				if (IsCurveBindOffAllowed == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.IsCurveBindOffAllowed = value);
			}
		}

		public bool IsFixedBindOffWidthInStitches
		{
			get => CurveParameter.IsFixedBindOffWidthInStitches;
			set
			{
				if (IsFixedBindOffWidthInStitches == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.IsFixedBindOffWidthInStitches = value);
			}
		}

		public int MinStepHeightAtEnd
		{
			get => CurveParameter.MinStepHeightAtEnd;
			set
			{
				if (MinStepHeightAtEnd == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.MinStepHeightAtEnd = value);
			}
		}

		public int MinStepHeightNarrowing
		{
			get => CurveParameter.MinStepHeightNarrowing;
			set
			{
				if (MinStepHeightNarrowing == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.MinStepHeightNarrowing = value);
			}
		}

		public int MinStepHeightWidening
		{
			get => CurveParameter.MinStepHeightWidening;
			set
			{
				if (MinStepHeightWidening == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.MinStepHeightWidening = value);
			}
		}

		/// <summary>
		/// double.Equals is used instead of ==. The two differ only for NaN, where NaN.Equals(NaN)
		/// is true, so assigning NaN over a stored NaN returns early instead of opening a
		/// transaction.
		/// </summary>
		public double PercentualBindOffWidth
		{
			get => CurveParameter.PercentualBindOffWidth;
			set
			{
				if (PercentualBindOffWidth.Equals(value))
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.PercentualBindOffWidth = value);
			}
		}

		/// <summary>
		/// The array is compared by reference. Passing a new array with the same points still runs
		/// the transaction, while handing back the very array the getter returned does nothing.
		/// </summary>
		public Position<int>[] PredefinedStepsBasePoints
		{
			get => CurveParameter.PredefinedStepsBasePoints;
			set
			{
				if (PredefinedStepsBasePoints == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.PredefinedStepsBasePoints = value);
			}
		}

		public RibType RibType
		{
			get => CurveParameter.RibType;
			set
			{
				if (RibType == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.RibType = value);
			}
		}

		/// <summary>
		/// Read-only, with no setter and no transaction. OnCurveParameterChanged still forwards a
		/// RibWidth change, so bindings to it refresh.
		/// </summary>
		public int RibWidth => CurveParameter.RibWidth;

		public SteppingHeight SteppingHeightOption
		{
			get => CurveParameter.SteppingHeightOption;
			set
			{
				if (SteppingHeightOption == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.SteppingHeightOption = value);
			}
		}

		public int StepWidthNarrowing
		{
			get => CurveParameter.StepWidthNarrowing;
			set
			{
				if (StepWidthNarrowing == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthNarrowing = value);
			}
		}

		public int StepWidthNarrowingMax
		{
			get => CurveParameter.StepWidthNarrowingMax;
			set
			{
				if (StepWidthNarrowingMax == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthNarrowingMax = value);
			}
		}

		public int StepWidthNarrowingUpperLimit
		{
			get => CurveParameter.StepWidthNarrowingUpperLimit;
			set
			{
				if (StepWidthNarrowingUpperLimit == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthNarrowingUpperLimit = value);
			}
		}

		public int StepWidthWidening
		{
			get => CurveParameter.StepWidthWidening;
			set
			{
				if (StepWidthWidening == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthWidening = value);
			}
		}

		public int StepWidthWideningMax
		{
			get => CurveParameter.StepWidthWideningMax;
			set
			{
				if (StepWidthWideningMax == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthWideningMax = value);
			}
		}

		public int StepWidthWideningUpperLimit
		{
			get => CurveParameter.StepWidthWideningUpperLimit;
			set
			{
				if (StepWidthWideningUpperLimit == value)
					return;

				Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction((TransactionId) 60087, () => CurveParameter.StepWidthWideningUpperLimit = value);
			}
		}

		internal TableItemShapeLineViewModel ParentViewModel { get; }

		/// <summary>
		/// Detaches from CurveParameter.Changed, after which curve parameter changes no longer
		/// reach PropertyChanged or ItemChanged. ItemChanged subscribers are not removed here.
		/// </summary>
		public void Cleanup()
		{
			CurveParameter.Changed -= OnCurveParameterChanged;
		}

		/// <summary>
		/// Subscribers are stored in itemChangedUiWeakEvent. They receive the unchanged EventArgs
		/// from CurveParameter, with this view model as sender.
		/// </summary>
		public event EventHandler<EventArgs<CurveParameterRefProperties>> ItemChanged
		{
			add => itemChangedUiWeakEvent.Add( value );
			remove => itemChangedUiWeakEvent.Remove( value );
		}

		/// <summary>
		/// Raises PropertyChanged for Translation only, so bindings on translated text re-read it;
		/// none of the curve properties are notified.
		/// </summary>
		public void OnLanguageChanged()
		{
			OnPropertyChanged(() => Translation);
		}

		/// <summary>
		/// Handles CurveParameter.Changed. e.Argument picks exactly one property to notify; for
		/// example, CurveParameterRefProperties.StepWidthWidening raises PropertyChanged for
		/// StepWidthWidening. A value with no case notifies no property, but ItemChanged still
		/// fires below.
		/// </summary>
		private void OnCurveParameterChanged( object sender, EventArgs<CurveParameterRefProperties> e )
		{
			// Each case maps an enum member to the property of this class with the same name. A
			// new enum member or property needs a matching case here, or bindings to it will not
			// refresh.
			switch (e.Argument)
			{
				case CurveParameterRefProperties.HeightCalculationKind:
					OnPropertyChanged(() => HeightCalculationKind);
					break;
				case CurveParameterRefProperties.HeightFactor:
					OnPropertyChanged(() => HeightFactor);
					break;
				case CurveParameterRefProperties.HeightOffset:
					OnPropertyChanged(() => HeightOffset);
					break;
				case CurveParameterRefProperties.CountStepMarksFairIsle:
					OnPropertyChanged(() => CountStepMarksFairIsle);
					break;
				case CurveParameterRefProperties.CountStepsFairIsle:
					OnPropertyChanged(() => CountStepsFairIsle);
					break;
				case CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow:
					OnPropertyChanged(() => IsBindOffAndNarrowingInOneRow);
					break;
				case CurveParameterRefProperties.IsCurveBindOffAllowed:
					OnPropertyChanged(() => IsCurveBindOffAllowed);
					break;
				case CurveParameterRefProperties.MinStepHeightAtEnd:
					OnPropertyChanged(() => MinStepHeightAtEnd);
					break;
				case CurveParameterRefProperties.MinStepHeightNarrowing:
					OnPropertyChanged(() => MinStepHeightNarrowing);
					break;
				case CurveParameterRefProperties.MinStepHeightWidening:
					OnPropertyChanged(() => MinStepHeightWidening);
					break;
				case CurveParameterRefProperties.PercentualBindOffWidth:
					OnPropertyChanged(() => PercentualBindOffWidth);
					break;
				case CurveParameterRefProperties.BindOffWidthInStitches:
					OnPropertyChanged(() => BindOffWidthInStitches);
					break;
				case CurveParameterRefProperties.IsFixedBindOffWidthInStitches:
					OnPropertyChanged(() => IsFixedBindOffWidthInStitches);
					break;
				case CurveParameterRefProperties.PredefinedStepsBasePoints:
					OnPropertyChanged(() => PredefinedStepsBasePoints);
					break;
				case CurveParameterRefProperties.RibType:
					OnPropertyChanged(() => RibType);
					break;
				case CurveParameterRefProperties.RibWidth:
					OnPropertyChanged(() => RibWidth);
					break;
				case CurveParameterRefProperties.StepWidthNarrowing:
					OnPropertyChanged(() => StepWidthNarrowing);
					break;
				case CurveParameterRefProperties.StepWidthNarrowingMax:
					OnPropertyChanged(() => StepWidthNarrowingMax);
					break;
				case CurveParameterRefProperties.StepWidthNarrowingUpperLimit:
					OnPropertyChanged(() => StepWidthNarrowingUpperLimit);
					break;
				case CurveParameterRefProperties.StepWidthWidening:
					OnPropertyChanged(() => StepWidthWidening);
					break;
				case CurveParameterRefProperties.StepWidthWideningMax:
					OnPropertyChanged(() => StepWidthWideningMax);
					break;
				case CurveParameterRefProperties.StepWidthWideningUpperLimit:
					OnPropertyChanged(() => StepWidthWideningUpperLimit);
					break;
				case CurveParameterRefProperties.SteppingHeightOption:
					OnPropertyChanged(() => SteppingHeightOption);
					break;
				case CurveParameterRefProperties.CountTypeFairIsle:
					OnPropertyChanged(() => CountTypeFairIsle);
					break;
			}

			// Fired after the specific notification and for every argument, so ItemChanged
			// listeners see each change with this view model as sender.
			itemChangedUiWeakEvent.FireEvent( this, e );
		}
	}
}
