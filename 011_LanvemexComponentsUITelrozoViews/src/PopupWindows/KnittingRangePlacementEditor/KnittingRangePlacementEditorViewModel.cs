/*
 * Binds the popup to one knitting range placement. Each setter skips unchanged values, writes the
 * new value into the placement data and, inside a KnittingRangePlacement TransactionUnit, asks the
 * shaping business object to update that one property. Changes flowing the other way, from the
 * placement's ItemChanged events and from the knitting range table's collection, only raise
 * property-changed notifications. The offset can be edited in cm or in stitches, and the stitch
 * value is always derived from the cm value.
 */
using System;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.KnittingRangePlacementEditor
{
	public class KnittingRangePlacementEditorViewModel : ViewModelBase
	{
		private System.Windows.Input.ICommand closeCommand;
		private System.Windows.Input.ICommand saveCommand;
		private ITableItemKnittingRangeViewModel selectedTableItemKnittingRangeViewModel;

		public KnittingRangePlacementEditorViewModel(KnittingRangePlacementViewModel knittingRangeViewModel)
		{
			KnittingRangeViewModel = knittingRangeViewModel;
			// This subscription and the ItemChanged one below are removed in Cleanup, which the
			// controller runs on every close.
			KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.AddCollectionChanged(OnKnittingRangeTypeChanged);
			// The current selection is found by the key stored in the placement; FirstOrDefault
			// leaves it null when no table item has that key.
			var itemKeyToSelect = knittingRangeViewModel.KnittingRangePlacementDataViewModel.KnittingRangeTableItemKey;
			selectedTableItemKnittingRangeViewModel = KnittingRangeViewModel.TelrozoSingleShapeViewModel
			                                                                .SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel
			                                                                .TableKnittingRangeViewModel
			                                                                .Items
			                                                                .FirstOrDefault(item => item.Key.Equals(itemKeyToSelect));
			
			KnittingRangeViewModel.KnittingRangePlacementDataViewModel.ItemChanged += KnittingRangePlacementDataViewModelOnItemChanged;
		}

		
		/// <summary>
		/// Row count of the stitch density pattern, used as the numerator of the cm-to-stitch
		/// factor.
		/// </summary>
		private double StitchDensityPatternHeight => KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternViewModel.Rows;

		public KnittingRangePlacementViewModel KnittingRangeViewModel { get; }

		public System.Windows.Input.ICommand CloseCommand => closeCommand ?? (closeCommand = new ActionCommand(Close, _ => Close_CanExecute()));

		public bool IsRoundedOnTours
		{
			get => KnittingRangeViewModel.KnittingRangePlacementDataViewModel.KnittingRangePlacementData.IsRoundedOnTours;
			set
			{
				// Returning early avoids a business update when the value did not change.
				if (value == KnittingRangeViewModel.KnittingRangePlacementDataViewModel.KnittingRangePlacementData.IsRoundedOnTours)
					return;
				KnittingRangeViewModel.KnittingRangePlacementDataViewModel.KnittingRangePlacementData.IsRoundedOnTours = value;
				OnAutoPropertyChanged();
				using (new Data.TransactionUnit(Data.TransactionId.KnittingRangePlacement))
				{
					// Here the data is written and the change raised before the transaction opens,
					// and only the business update runs inside it.
					KnittingRangeViewModel.Shaping.KnittingRangePlacementBusiness.UpdateKnittingRangePlacement(KnittingRangeViewModel.KnittingRangePlacementDataViewModel,
					                                                                                           KnittingRangePlacementDataProperties.IsRoundedOnTours);
				}
			}
		}
		
		/// <summary>
		/// Input in cm gets a step of 0.1 with one decimal place, and any other unit gets 0.01 with
		/// two.
		/// </summary>
		public double UnitStepSize => KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm ? 0.1 : 0.01;
		
		public double UnitDecimalPlaces => KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm ? 1 : 2;
		
		/// <summary>
		/// Filtered again on every read, so the list only changes for the view when
		/// OnKnittingRangeTypeChanged raises a notification for it.
		/// </summary>
		public System.Collections.Generic.IEnumerable<object> MainKnittingRangeViewModels =>
			KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.Where(c => c.IsMainItem);

		public string MeasuringUnit =>
			KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm
				? Lanvemex.Translation.TranslationManager.Translation["NewMeasurementPopup_LabelCm"].ToString()
				: Lanvemex.Translation.TranslationManager.Translation["NewMeasurementPopup_LabelInch"].ToString();

		public double OffsetMax => 0.0;
		public double OffsetMin => 0.0;

		public System.Windows.Input.ICommand OkCommand => saveCommand ?? (saveCommand = new ActionCommand(Ok, _ => true));

		public ITableItemKnittingRangeViewModel SelectedTableItemKnittingRangeViewModel
		{
			get => selectedTableItemKnittingRangeViewModel;
			set
			{
				if (selectedTableItemKnittingRangeViewModel != value)
				{
					// Setting null closes the editor instead of storing it, so the field keeps the
					// previous item.
					if (value == null)
					{
						KnittingRangePlacementEditorController.Close();
						return;
					}
					
					selectedTableItemKnittingRangeViewModel = value;
					// The new key is stored in the placement data, and the business update runs
					// for that one property inside the transaction.
					using (new Data.TransactionUnit(Data.TransactionId.KnittingRangePlacement))
					{
						KnittingRangeViewModel.KnittingRangePlacementDataViewModel.KnittingRangePlacementData.KnittingRangeTableItemKey = selectedTableItemKnittingRangeViewModel.Key;
						KnittingRangeViewModel.Shaping.KnittingRangePlacementBusiness.UpdateKnittingRangePlacement(KnittingRangeViewModel.KnittingRangePlacementDataViewModel, KnittingRangePlacementDataProperties.KnittingRangeTableItemKey);
					}

					
					// The notification is raised only after the transaction has been disposed.
					OnAutoPropertyChanged();
				}
			}
		}
		
		
		public Data.Key16 SelectedKnittingRangeKey
		{
			get => SelectedTableItemKnittingRangeViewModel.Key;
			set => SelectedTableItemKnittingRangeViewModel.Key.Equals(value.Key);
		}



		public double OffsetToReferencePointInCm
		{
			get => KnittingRangeViewModel.KnittingRangePlacementDataViewModel.OffsetToReferencePoint;
			set
			{
				if (KnittingRangeViewModel.KnittingRangePlacementDataViewModel.OffsetToReferencePoint.Equals(value))
					return;
				// The value goes through the placement data view model, and the business update
				// for OffsetToReferencePoint runs in the same transaction.
				using (new Data.TransactionUnit(Data.TransactionId.KnittingRangePlacement))
				{
					KnittingRangeViewModel.KnittingRangePlacementDataViewModel.OffsetToReferencePoint = value;
					KnittingRangeViewModel.Shaping.KnittingRangePlacementBusiness.UpdateKnittingRangePlacement(KnittingRangeViewModel.KnittingRangePlacementDataViewModel, KnittingRangePlacementDataProperties.OffsetToReferencePoint);
				}

				OnAutoPropertyChanged();
				// Both offsets are raised because the stitch value is computed from the cm value.
				OnPropertyChanged(() => OffsetToReferencePointInStitches);
			}
		}

		public double OffsetToReferencePointInStitches
		{
			get
			{
				var stitchDensity = KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.StitchDensityTo;
				// Stitches = cm × (pattern rows / StitchDensityTo); for example, 20 rows and a
				// density of 10 give a factor of 2, so 3 cm shows as 6 stitches.
				return OffsetToReferencePointInCm * (StitchDensityPatternHeight / stitchDensity);
			}
			set
			{
				// Comparing with the current derived value avoids a write when the binding sends
				// back the same number.
				if (!OffsetToReferencePointInStitches.Equals(value))
				{
					var stitchDensity = KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.StitchDensityTo;
					// This reverses the getter's factor, so 6 stitches / 2 gives 3 cm. The cm
					// setter then does the storing, the transaction and the notifications.
					var cmValue = value / (StitchDensityPatternHeight / stitchDensity);
					OffsetToReferencePointInCm = cmValue;
				}
			}
		}

		public bool IsKnittingAreaInsideOffset
		{
			get => KnittingRangeViewModel.KnittingRangePlacementDataViewModel.IsInside;
			set
			{
				if (KnittingRangeViewModel.KnittingRangePlacementDataViewModel.IsInside == value)
					return;
				// Unlike IsRoundedOnTours, both the write and the notification happen inside the
				// transaction.
				using (new Data.TransactionUnit(Data.TransactionId.KnittingRangePlacement))
				{
					KnittingRangeViewModel.KnittingRangePlacementDataViewModel.IsInside = value;
					OnAutoPropertyChanged();
					KnittingRangeViewModel.Shaping.KnittingRangePlacementBusiness.UpdateKnittingRangePlacement(KnittingRangeViewModel.KnittingRangePlacementDataViewModel,
					                                                                                           KnittingRangePlacementDataProperties.IsInside);
				}
			}
		}

		/// <summary>
		/// Turns placement changes made elsewhere into notifications for this popup. A Location
		/// change also moves the displayed offsets, and any property not listed here is ignored.
		/// </summary>
		void KnittingRangePlacementDataViewModelOnItemChanged(object sender, EventArgs<KnittingRangePlacementDataProperties> eventArgs)
		{
			switch (eventArgs.Argument)
			{
				case KnittingRangePlacementDataProperties.OffsetToReferencePoint:
				case KnittingRangePlacementDataProperties.Location:
					OnPropertyChanged(() => OffsetToReferencePointInCm);
					OnPropertyChanged(() => OffsetToReferencePointInStitches);
					break;
				case KnittingRangePlacementDataProperties.IsInside:
					OnPropertyChanged(() => IsKnittingAreaInsideOffset);
					break;
			}
		}

		/// <summary>
		/// Unhooks both subscriptions so the closed editor no longer reacts to table or placement
		/// changes.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			KnittingRangeViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.RemoveCollectionChanged(OnKnittingRangeTypeChanged);
			KnittingRangeViewModel.KnittingRangePlacementDataViewModel.ItemChanged -= KnittingRangePlacementDataViewModelOnItemChanged;
		}

		private void Close()
		{
			KnittingRangePlacementEditorController.Close();
		}

		private bool Close_CanExecute()
		{
			return true;
		}
		
		/// <summary>
		/// Ok only closes the editor, because every setter has already committed its change through
		/// the business update.
		/// </summary>
		private void Ok()
		{
			Close();
		}

		private void OnKnittingRangeTypeChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// The selection is remembered before the list is refreshed. If a binding replaces it
			// during the notification, assigning it back sends the remembered item through the
			// setter again, and the setter does nothing when the item is unchanged.
			var selection = SelectedTableItemKnittingRangeViewModel;
			OnPropertyChanged(() => MainKnittingRangeViewModels);
			SelectedTableItemKnittingRangeViewModel = selection;
		}
	}
}
