using System.Windows;

namespace Lanvemex.Vision.Business
{
	#region - Using Directives -

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Linq;
	using System.Text.RegularExpressions;
	using JetBrains.Annotations;
	using Lanvemex.Components.Business;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Native;
	using Lanvemex.Components.ViewModelFactory;
	using Lanvemex.TranslationMemory;

	#endregion - Using Directives -

	/// <summary>
	/// Measurement business implementation.
	/// </summary>
	internal sealed partial class MeasurementBusiness : IMeasurementBusiness
	{
		#region - Constants and Fields -

		/// <summary>
		/// The controller supplies the shape, grading point, knitting range and serialization
		/// services this class delegates to.
		/// </summary>
		private readonly PatternBusiness mApplicationController;

		/// <summary>
		/// Change infos collected during one public operation; each entry point replaces the list
		/// and UpdateViewModels clears it at the end, so entries never leak into the next
		/// operation.
		/// </summary>
		private List<TableItemChangedInfo> mTableItemChangedInfos;

		/// <summary>
		/// Size whose lengths OnParameterHandling feeds into an evaluating formula; it must be set
		/// before Evaluate runs, because the parameter callback has no other way to know the size.
		/// </summary>
		private IShapeSizeItemViewModel mUserSizeViewModel;

		/// <summary>
		/// Shape the current operation works on; almost every public method sets it first because
		/// the helpers read tables through it rather than through their arguments.
		/// </summary>
		private IShapeDataViewModel mModifiedShapeDataViewModel;

		/// <summary>
		/// Prefix of measurement parameters in a formula expression.
		/// </summary>
		private const char scMeasurementPrefix = 'M';

		/// <summary>
		/// Prefix of formula parameters in a formula expression.
		/// </summary>
		private const char scFormulaPrefix = 'F';

		#endregion - Constants and Fields -

		#region - Constructors and Destructors -

		/// <summary>
		/// Initializes a new instance of <see cref="MeasurementBusiness"/>.
		/// </summary>
		/// <param name="mApplicationController">An application controller.</param>
		public MeasurementBusiness(PatternBusiness mApplicationController)
		{
			this.mApplicationController = mApplicationController;
		}

		#endregion - Constructors and Destructors -

		#region - Implementation of IMeasurementBusiness -

		/// <summary>
		/// Sets the new length of a measurement or a formula.
		/// </summary>
		/// <param name="tableItemRefMeasurementOrFormula">A measurement or a formula.</param>
		/// <param name="shapeSizeItemViewModel">The size of the modified shape.</param>
		/// <param name="newValue">The new length of the measurement or formula (in cm).</param>
		public void SetLengthInCm(
			ITableItemMeasurementViewModel tableItemRefMeasurementOrFormula,
			IShapeSizeItemViewModel shapeSizeItemViewModel,
			double newValue)
		{
			// The shape must be set before UpdateInternalValue, which looks up dimensionings and
			// formulas through it.
			mModifiedShapeDataViewModel = tableItemRefMeasurementOrFormula.ShapeDataViewModel;
			// A fresh list keeps changes from an earlier call from being applied again by
			// UpdateViewModels.
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			UpdateInternalValue(tableItemRefMeasurementOrFormula, shapeSizeItemViewModel, newValue);

			// Redraws only the pieces affected by the collected changes and then clears the list.
			UpdateViewModels();
		}

		/// <summary>
		/// Checks if the active grading points that form the range are really the first or last one given in list of the given orientation.
		/// If this is not the case a correction is carried out.
		/// </summary>
		/// <param name="shapeDataVM">The shape to check for right orientation.</param>
		/// <param name="startGp">The grading point that defines the beginning of the range.</param>
		/// <param name="endGp">The grading point that defines the end of the range.</param>
		/// <param name="isHorizontal">Flag indicating whether it is a horizontal or vertical range.</param>
		public void CheckAndCorrectOrientationOfGps(
			IShapeDataViewModel shapeDataVM,
			ITableItemGradingPointViewModel startGp,
			ITableItemGradingPointViewModel endGp,
			bool isHorizontal)
		{
			// The user size is the reference: its order of the two points decides which order
			// every other size must follow.
			ITableItemRefPositionInfoBaseViewModel startGpPosition = startGp.GetRefPositionInfoBaseVm(shapeDataVM.GradingDataViewModel.UserSizeViewModel);
			ITableItemRefPositionInfoBaseViewModel endGpPosition = endGp.GetRefPositionInfoBaseVm(shapeDataVM.GradingDataViewModel.UserSizeViewModel);

			// True when the start lies left of, or above, the end in the user size; equal
			// coordinates count as not valid.
			bool isValid = false;

			if (isHorizontal)
			{
				if (startGpPosition.AbsolutePositionInCm.X < endGpPosition.AbsolutePositionInCm.X)
				{
					isValid = true;
				}
			}
			else if (startGpPosition.AbsolutePositionInCm.Y < endGpPosition.AbsolutePositionInCm.Y)
			{
				isValid = true;
			}

			foreach (IShapeSizeItemViewModel shape in shapeDataVM.Items)
			{
				// The user size defines the expected order and is never corrected itself.
				if (shape == shapeDataVM.GradingDataViewModel.UserSizeViewModel)
				{
					continue;
				}

				startGpPosition = startGp.GetRefPositionInfoBaseVm(shape);
				endGpPosition = endGp.GetRefPositionInfoBaseVm(shape);

				if (isHorizontal)
				{
					// Skips sizes whose order already agrees with the user size, for example
					// start.X = 2 and end.X = 5 while the user size also has start left of end; a
					// tie never triggers a correction.
					if (!((startGpPosition.AbsolutePositionInCm.X > endGpPosition.AbsolutePositionInCm.X) && isValid)
						&& !((startGpPosition.AbsolutePositionInCm.X < endGpPosition.AbsolutePositionInCm.X) && !isValid))
					{
						continue;
					}

					// When one point sits on the right border, the other one is taken as the point
					// that moved, so that point is fixed in order relative to the border point.
					if (startGpPosition.IsRightmostPoint())
					{
						mApplicationController.FixVerticalGradingPointOrderOfShapeDataSets(endGp, startGp, isHorizontal, shape);
					}
					else if (endGpPosition.IsRightmostPoint())
					{
						mApplicationController.FixVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
					else
					{
						// In this case it is not possible to recognize automatically which gp has been moved.
						mApplicationController.SwitchVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
				}
				else
				{
					// Same agreement test as the horizontal case, on the Y coordinate.
					if (!((startGpPosition.AbsolutePositionInCm.Y > endGpPosition.AbsolutePositionInCm.Y) && isValid)
						&& !((startGpPosition.AbsolutePositionInCm.Y < endGpPosition.AbsolutePositionInCm.Y) && !isValid))
					{
						continue;
					}

					// For vertical ranges the lowest point plays the role the rightmost point
					// plays horizontally.
					if (startGpPosition.IsLowestPoint())
					{
						mApplicationController.FixVerticalGradingPointOrderOfShapeDataSets(endGp, startGp, isHorizontal, shape);
					}
					else if (endGpPosition.IsLowestPoint())
					{
						mApplicationController.FixVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
					else
					{
						// In this case it is not possible to recognize automatically which gp has been moved.
						mApplicationController.SwitchVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
				}
			}
		}

		/// <summary>
		/// Sets a new correction value.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The measurement to change.</param>
		/// <param name="shapeSizeItemViewModel">Specifies for which specific measurement the correction should be changed.</param>
		/// <param name="newValue">The new value (as length in cm).</param>
		public void SetCorrectionInCm(
			ITableItemDimensioningViewModel tableItemDimensioningViewModel,
			IShapeSizeItemViewModel shapeSizeItemViewModel,
			double newValue)
		{
			mModifiedShapeDataViewModel = tableItemDimensioningViewModel.ShapeDataViewModel;
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			ISizeSpecificDimensioningViewModel sizeSpecificDimensioning =
				tableItemDimensioningViewModel.SizeSpecificDimensioningCollection.FirstOrDefault(data => data.ShapeSizeViewModel == shapeSizeItemViewModel);

			// Every dimensioning is expected to carry one size-specific entry per size; a missing
			// one is reported instead of being silently ignored.
			if (sizeSpecificDimensioning == null)
			{
				throw new MessageException(string.Format(
					"Dimensioning with concrete size could not be found: '{0}','{1}'",
					shapeSizeItemViewModel.Name,
					tableItemDimensioningViewModel.Key));
			}

			// Comparing before writing avoids recording a change, and so a redraw, when the value
			// is unchanged.
			double oldCorrectionInCm = sizeSpecificDimensioning.CorrectionInCm;

			// check: is there a difference in the correction values
			if (!oldCorrectionInCm.Equals(newValue))
			{
				// Set the correction.
				sizeSpecificDimensioning.CorrectionInCm = newValue;

				// The stitch value is derived from the centimetre value so both stay consistent;
				// e.g. density factor 2.5 stitches per cm and 1.3 cm give 3.25, rounded to 3
				// stitches.
				double densityFactor = GetDensityFactor(tableItemDimensioningViewModel.FabricPieceViewModel, tableItemDimensioningViewModel.IsHorizontal);
				// Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4; the cast
				// to short overflows for results beyond ±32767.
				short correctionInStitches = (short)Math.Round(newValue * densityFactor);
				sizeSpecificDimensioning.CorrectionInStitches = correctionInStitches;

				TableItemChangedInfo changeInfo = new TableItemChangedInfo(tableItemDimensioningViewModel, shapeSizeItemViewModel);
				// The same dimensioning and size are recorded only once so the redraw is not
				// repeated.
				if (!mTableItemChangedInfos.Contains(changeInfo))
				{
					mTableItemChangedInfos.Add(changeInfo);
				}
			}

			// Runs even when nothing changed; with an empty list it only clears.
			UpdateViewModels();
		}

		/// <summary>
		/// Sets a new correction value.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The measurement to change.</param>
		/// <param name="shapeSizeItemViewModel">Specifies for which specific measurement the correction should be changed.</param>
		/// <param name="newValue">The new value (as number of stitches).</param>
		public void SetCorrectionInStitches(
			ITableItemDimensioningViewModel tableItemDimensioningViewModel,
			IShapeSizeItemViewModel shapeSizeItemViewModel,
			short newValue)
		{
			mModifiedShapeDataViewModel = tableItemDimensioningViewModel.ShapeDataViewModel;
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			ISizeSpecificDimensioningViewModel sizeSpecificDimensioning =
				tableItemDimensioningViewModel.SizeSpecificDimensioningCollection.FirstOrDefault(data => data.ShapeSizeViewModel == shapeSizeItemViewModel);

			if (sizeSpecificDimensioning == null)
			{
				throw new MessageException(string.Format(
					"Dimensioning with concrete size could not be found: '{0}','{1}'",
					shapeSizeItemViewModel.Name,
					tableItemDimensioningViewModel.Key));
			}

			// Stitches are the entered value here and centimetres are derived from them, the
			// reverse of SetCorrectionInCm.
			short oldCorrectionInStitches = sizeSpecificDimensioning.CorrectionInStitches;

			if (!oldCorrectionInStitches.Equals(newValue))
			{
				// Set the correction.
				sizeSpecificDimensioning.CorrectionInStitches = newValue;

				double densityFactor = GetDensityFactor(tableItemDimensioningViewModel.FabricPieceViewModel, tableItemDimensioningViewModel.IsHorizontal);
				// A density factor of zero gives an infinite or NaN centimetre value instead of an
				// exception; e.g. 3 stitches at 2.5 per cm give 1.2 cm.
				double correctionInCm = newValue / densityFactor;
				sizeSpecificDimensioning.CorrectionInCm = correctionInCm;

				TableItemChangedInfo changeInfo = new TableItemChangedInfo(tableItemDimensioningViewModel, shapeSizeItemViewModel);
				if (!mTableItemChangedInfos.Contains(changeInfo))
				{
					mTableItemChangedInfos.Add(changeInfo);
				}
			}

			UpdateViewModels();
		}

		/// <summary>
		/// Sets the formula expression.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The measurement formula.</param>
		/// <param name="unformattedFormula">The unformatted formula expression.</param>
		/// <returns>
		/// If the formula expression has been set or not.
		/// </returns>
		public bool SetFormulaExpression(ITableItemFormulaViewModel tableItemFormulaViewModel, string unformattedFormula)
		{
			mModifiedShapeDataViewModel = tableItemFormulaViewModel.ShapeDataViewModel;
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			bool success = SetFormulaExpressionInternal(tableItemFormulaViewModel, unformattedFormula);

			// A rejected formula leaves the shape unserialized and the views untouched.
			if (success)
			{
				UpdateViewModels();

				mApplicationController.SerializeData(mModifiedShapeDataViewModel);
			}

			return success;
		}

		/// <summary>
		/// Adds a new dimensioning.
		/// </summary>
		/// <param name="newDimensioningParameter">The new dimensioning parameters.</param>
		/// <returns>
		/// The new <see cref="ITableItemDimensioningViewModel"/>.
		/// </returns>
		public ITableItemDimensioningViewModel AddDimensioning(NewDimensioningParameter newDimensioningParameter)
		{
			mModifiedShapeDataViewModel = newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.ShapeDataViewModel;
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			bool isMeasurementRef = newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.IsMeasurement;

			// The range dimensioning already placed between the same two points in the same
			// direction is removed first, so a range is never dimensioned twice.
			if (newDimensioningParameter.DeleteExistingDimensioning)
			{
				IConcreteDimensioningViewModel concreteDimensioningViewModel =
					GetRangeDimensioning(
						newDimensioningParameter.StartGradingPointViewModel,
						newDimensioningParameter.EndGradingPointViewModel,
						newDimensioningParameter.IsDimensioningHorizontal);

				if (concreteDimensioningViewModel != null)
				{
					UpdateDimensioningHelper(concreteDimensioningViewModel, true, true);
				}
			}

			ITableItemFabricPieceViewModel fabricPieceViewModel = newDimensioningParameter.StartGradingPointViewModel.FabricPieceViewModel;

			// Look for an existing dimensioning.
			ITableItemDimensioningViewModel dimensioningViewModelFound = null;
			// One dimensioning exists per fabric piece and reference item; a new range is added to
			// it as a further concrete dimensioning.
			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				if (dimensioningViewModel.FabricPieceViewModel == fabricPieceViewModel)
				{
					if (isMeasurementRef)
					{
						if (dimensioningViewModel.MeasurementKey.Equals(newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.Key))
						{
							// A reference item may be used only in one direction per fabric piece;
							// a conflicting direction is rejected.
							if (dimensioningViewModel.IsHorizontal != newDimensioningParameter.IsDimensioningHorizontal)
							{
								throw new MessageException(RI.Message.String.ERROR_OCCURED_NOMINAL_VALUE);
							}

							dimensioningViewModelFound = dimensioningViewModel;
							break;
						}
					}
					else
					{
						// Look for an existing dimension between the same formula.
						if (
							dimensioningViewModel.FormulaKey.Equals(newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.Key))
						{
							if (dimensioningViewModel.IsHorizontal != newDimensioningParameter.IsDimensioningHorizontal)
							{
								throw new MessageException(RI.Message.String.ERROR_OCCURED_NOMINAL_VALUE);
							}

							dimensioningViewModelFound = dimensioningViewModel;
							break;
						}
					}
				}
			}

			// No dimensioning found?
			// -> Create a new dimensioning.
			ITableDimensioningViewModel tableDimensioningViewModel = mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel;
			if (dimensioningViewModelFound == null)
			{
				// The table hands out the invalid key when no more dimensionings may be created.
				ITableItemRefDimensioning newDimensioningData = tableDimensioningViewModel.CreateItem();

				// Restrict number of dimensionings.
				if (newDimensioningData.Key.Key == Key16.Invalid.Key)
				{
					// No error message needed, because this is not an error.
					return null;
				}

				// The new dimensioning is bound to the piece of the start grading point.
				newDimensioningData.FabricPieceKey = fabricPieceViewModel.Key;
				newDimensioningData.IsHorizontal = newDimensioningParameter.IsDimensioningHorizontal;
				if (isMeasurementRef)
				{
					newDimensioningData.MeasurementKey = newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.Key;
				}
				else
				{
					newDimensioningData.FormulaKey = newDimensioningParameter.TableItemMeasurementOrFormulaViewModel.Key;
				}

				// Initialize the correction.
				foreach (IShapeSizeItemViewModel shapeViewModel in mModifiedShapeDataViewModel.Items)
				{
					// First throws if a size has no entry, which means the table created one entry
					// per size.
					ISizeSpecificDimensioningData sizeSpecificDimensioning =
						newDimensioningData.SizeSpecificDimensioningDataCollection.First(
							data => data.ShapeSizeId == shapeViewModel.Id);

					// Without a given correction the entries keep the values the table created
					// them with.
					if (newDimensioningParameter.DimensioningCorrectionInStitches.HasValue)
					{
						double densityFactor = GetDensityFactor(fabricPieceViewModel, newDimensioningParameter.IsDimensioningHorizontal);
						sizeSpecificDimensioning.CorrectionInStitches = newDimensioningParameter.DimensioningCorrectionInStitches.Value;

						// Centimetres are derived from the stored stitches with the same factor
						// used elsewhere, e.g. 4 stitches at 2 per cm give 2 cm.
						double correctionInCm = sizeSpecificDimensioning.CorrectionInStitches / densityFactor;
						sizeSpecificDimensioning.CorrectionInCm = correctionInCm;
					}
				}

				dimensioningViewModelFound = tableDimensioningViewModel.AddItem(newDimensioningData);
			}

			IConcreteDimensioningData concreteDimensioningData = dimensioningViewModelFound.CreateConcreteDimensioningData();

			// Copy based data.
			concreteDimensioningData.StartGradingPointKey = newDimensioningParameter.StartGradingPointViewModel.Key;
			concreteDimensioningData.EndGradingPointKey = newDimensioningParameter.EndGradingPointViewModel.Key;

			concreteDimensioningData.UpdateRange = newDimensioningParameter.UpdateRange;

			// A given distance wins; otherwise it is measured between the points in the user size.
			if (newDimensioningParameter.Distance.HasValue)
			{
				concreteDimensioningData.Length = newDimensioningParameter.Distance.Value;
			}
			else
			{
				ISingleShapeViewModel singleShapeViewModel = newDimensioningParameter.StartGradingPointViewModel
					.GetRefPositionInfoBaseVm(mModifiedShapeDataViewModel.GradingDataViewModel.UserSizeViewModel)
					.SingleShapeViewModel;

				double distance = mApplicationController.ShapesBusiness.GetDistanceInCm(
					singleShapeViewModel,
					newDimensioningParameter.StartGradingPointViewModel,
					newDimensioningParameter.EndGradingPointViewModel,
					newDimensioningParameter.IsDimensioningHorizontal);
				concreteDimensioningData.Length = distance;
			}

			dimensioningViewModelFound.AddConcreteDimensioningData(concreteDimensioningData);

			// The first concrete dimensioning is the master.
			if (dimensioningViewModelFound.ConcreteDimensioningCollection.Count == 1)
			{
				concreteDimensioningData.IsMasterDimension = true;
			}

			// Every size gets a change entry because the new range affects the piece in all sizes.
			foreach (IShapeSizeItemViewModel shapeViewModel in mModifiedShapeDataViewModel.Items)
			{
				mTableItemChangedInfos.Add(
					new TableItemChangedInfo(dimensioningViewModelFound, shapeViewModel));
			}

			UpdateViewModels();

			// Serialized after the redraw so the stored data matches what is shown.
			mApplicationController.SerializeData(mModifiedShapeDataViewModel);

			return dimensioningViewModelFound;
		}

		/// <summary>
		/// Removes a single dimensioning.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The dimensioning which defines the range.</param>
		/// <param name="startGradingPointViewModel">The start grading point.</param>
		/// <param name="endGradingPointViewModel">The end grading point.</param>
		public void RemoveDimensioningBetweenGradingPoints(ITableItemDimensioningViewModel tableItemDimensioningViewModel, ITableItemGradingPointViewModel startGradingPointViewModel, ITableItemGradingPointViewModel endGradingPointViewModel)
		{
			mModifiedShapeDataViewModel = tableItemDimensioningViewModel.ShapeDataViewModel;
			RemoveDimensioningBetweenGradingPointsInternal(tableItemDimensioningViewModel, startGradingPointViewModel, endGradingPointViewModel);
		}

		/// <summary>
		/// Removes a single dimensioning.
		/// </summary>
		/// <param name="dimensioningToRemove">The dimensioning to remove.</param>
		public void RemoveConcreteDimensioning(IConcreteDimensioningViewModel dimensioningToRemove)
		{
			mModifiedShapeDataViewModel = dimensioningToRemove.TableItemDimensioningViewModel.ShapeDataViewModel;

			UpdateDimensioningHelper(dimensioningToRemove, true, true);
		}

		/// <summary>
		/// Removes several dimensionings.
		/// </summary>
		/// <param name="itemsToRemove">The dimensioning to remove.</param>
		public void RemoveConcreteDimensionings(IEnumerable<IConcreteDimensioningViewModel> itemsToRemove)
		{
			// Materialized once because the loop below removes items and the input is enumerated
			// twice.
			List<IConcreteDimensioningViewModel> itemsToRemoveList = itemsToRemove.ToList();

			foreach (IConcreteDimensioningViewModel tableItemDimensioningViewModel in itemsToRemoveList)
			{
				// Each item may belong to another shape; the field must follow it because the
				// helper reads through it, and the last one decides what gets serialized.
				mModifiedShapeDataViewModel = tableItemDimensioningViewModel.TableItemDimensioningViewModel.ShapeDataViewModel;
				UpdateDimensioningHelper(tableItemDimensioningViewModel, true, true);
			}

			// Each affected single shape is redrawn once, after all removals, instead of once per
			// item.
			foreach (ISingleShapeViewModel singleShapeViewModel in itemsToRemoveList.SelectMany(x => x.TableItemDimensioningViewModel.FabricPieceViewModel.GetSingleShapeViewModels()).Distinct())
			{
				mApplicationController.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
			}

			mApplicationController.SerializeData(mModifiedShapeDataViewModel);
		}

		/// <summary>
		/// Gets the possible, unused measurements for the given fabric piece.
		/// </summary>
		/// <param name="tableItemFabricPieceViewModel">The fabric piece.</param>
		/// <param name="isHorizontal">The dimensioning type.</param>
		/// <returns>A filtered list of measurements.</returns>
		public IEnumerable<ITableItemMeasurementViewModel> GetPossibleMeasurementsForFabricPiece(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel, bool isHorizontal)
		{
			mModifiedShapeDataViewModel = tableItemFabricPieceViewModel.ShapeDataViewModel;
			List<ITableItemMeasurementViewModel> list = new List<ITableItemMeasurementViewModel>();

			list.AddRange(mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				if (!dimensioningViewModel.IsDependentOnMeasurement)
				{
					continue;
				}

				// Only a reference used in the other direction on this piece is excluded; use in
				// the same direction stays selectable to add more ranges.
				if (dimensioningViewModel.FabricPieceViewModel == tableItemFabricPieceViewModel)
				{
					if (dimensioningViewModel.IsHorizontal != isHorizontal)
					{
						list.Remove(dimensioningViewModel.MeasurementViewModel);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the possible, unused formulas for the given fabric piece.
		/// </summary>
		/// <param name="tableItemFabricPieceViewModel">The fabric piece.</param>
		/// <param name="isHorizontal">The dimensioning type.</param>
		/// <returns>A filtered list of formulas.</returns>
		public IEnumerable<ITableItemFormulaViewModel> GetPossibleFormulasForFabricPiece(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel, bool isHorizontal)
		{
			mModifiedShapeDataViewModel = tableItemFabricPieceViewModel.ShapeDataViewModel;
			List<ITableItemFormulaViewModel> list = new List<ITableItemFormulaViewModel>();

			list.AddRange(mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				if (!dimensioningViewModel.IsDependentOnFormula)
				{
					continue;
				}

				if (dimensioningViewModel.FabricPieceViewModel == tableItemFabricPieceViewModel)
				{
					// Same rule as for measurements: a formula already used in the other direction
					// on this piece is removed from the choice.
					if (dimensioningViewModel.IsHorizontal != isHorizontal)
					{
						list.Remove(dimensioningViewModel.FormulaViewModel);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Creates a new measurement in the specified shape.
		/// </summary>
		/// <param name="shapeViewModel">The shape which the measurement should be added to.</param>
		/// <param name="newMeasurementName">Description of the measurement.</param>
		/// <returns>The new measurement.</returns>
		public ITableItemMeasurementViewModel CreateNewMeasurement(IShapeDataViewModel shapeViewModel, string newMeasurementName)
		{
			mModifiedShapeDataViewModel = shapeViewModel;
			ITableItemRefMeasurement newMeasurementData = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.CreateItem();

			return CreateNewMeasurement(shapeViewModel, newMeasurementName, newMeasurementData.Key);
		}

		/// <summary>
		/// Removes a formula.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula.</param>
		public void RemoveFormula(ITableItemFormulaViewModel tableItemFormulaViewModel)
		{
			mModifiedShapeDataViewModel = tableItemFormulaViewModel.ShapeDataViewModel;

			bool success =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.RemoveItem(tableItemFormulaViewModel);

			ReadOnlyObservableCollection<ITableItemFormulaViewModel> formulaList = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items;

			// Positions are renumbered from 0 in their current order so they stay gapless after
			// the removal; e.g. 0,1,3 become 0,1,2.
			List<ITableItemFormulaViewModel> modifiedFormulaList = formulaList.OrderBy(item => item.Index).ToList();
			success = modifiedFormulaList.Remove(tableItemFormulaViewModel);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedFormulaList.Count;
				offset++)
			{
				modifiedFormulaList[offset].Index = offset;
			}

			mApplicationController.SerializeData(mModifiedShapeDataViewModel);
		}

		/// <summary>
		/// Removes a measurement.
		/// </summary>
		/// <param name="tableItemMeasurementViewModel">The measurement.</param>
		public void RemoveMeasurement(ITableItemMeasurementViewModel tableItemMeasurementViewModel)
		{
			mModifiedShapeDataViewModel = tableItemMeasurementViewModel.ShapeDataViewModel;

			bool success =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.RemoveItem(tableItemMeasurementViewModel);

			ReadOnlyObservableCollection<ITableItemMeasurementViewModel> measurementList =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items;

			List<ITableItemMeasurementViewModel> modifiedMeasurementList =
				measurementList.OrderBy(item => item.Index).ToList();
			// Renumbering mirrors RemoveFormula; unlike it, this method does not serialize.
			success = modifiedMeasurementList.Remove(tableItemMeasurementViewModel);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedMeasurementList.Count;
				offset++)
			{
				modifiedMeasurementList[offset].Index = offset;
			}
		}

		/// <summary>
		/// Sets the concrete dimensioning between the given grading points as master.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The dimensioning.</param>
		/// <param name="startGradingPointViewModel">The start gp.</param>
		/// <param name="endGradingPointViewModel">The end gp.</param>
		public void SetMasterDimensioning(ITableItemDimensioningViewModel tableItemDimensioningViewModel, ITableItemGradingPointViewModel startGradingPointViewModel, ITableItemGradingPointViewModel endGradingPointViewModel)
		{
			// A range matches in either point order.
			IConcreteDimensioningViewModel dimensioningViewModelFound = tableItemDimensioningViewModel.ConcreteDimensioningCollection.FirstOrDefault(
				concreteDimensioningViewModel =>
					(concreteDimensioningViewModel.StartGradingPointKey.Key == startGradingPointViewModel.Key.Key
						&& concreteDimensioningViewModel.EndGradingPointKey.Key == endGradingPointViewModel.Key.Key)
					|| (concreteDimensioningViewModel.StartGradingPointKey.Key == endGradingPointViewModel.Key.Key
						&& concreteDimensioningViewModel.EndGradingPointKey.Key == startGradingPointViewModel.Key.Key));

			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in tableItemDimensioningViewModel.ConcreteDimensioningCollection)
			{
				// Exactly one concrete dimensioning becomes master; if no range matches, all lose
				// the flag.
				concreteDimensioningViewModel.IsMasterDimension = dimensioningViewModelFound == concreteDimensioningViewModel;
			}
		}

		/// <summary>
		/// Sets a specific dimensioning as master.
		/// </summary>
		/// <remarks>
		/// Master dimension means that other dimensions in the same direction are aligned with it.
		/// </remarks>
		/// <param name="concreteDimensioningViewModel">The dimensioning.</param>
		public void SetMasterDimensioning(IConcreteDimensioningViewModel concreteDimensioningViewModel)
		{
			IConcreteDimensioningViewModel selectedConcreteDimensioningViewModel = concreteDimensioningViewModel;
			// Every other range is cleared so only one master exists.
			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel1 in concreteDimensioningViewModel.TableItemDimensioningViewModel.ConcreteDimensioningCollection)
			{
				if (selectedConcreteDimensioningViewModel == concreteDimensioningViewModel1)
				{
					concreteDimensioningViewModel1.IsMasterDimension = true;
				}
				else
				{
					concreteDimensioningViewModel1.IsMasterDimension = false;
				}
			}
		}

		/// <summary>
		/// Updates all formulas which reference the given item.
		/// </summary>
		/// <param name="tableItem">The renamed measurement or formula.</param>
		public void UpdateDescription(ITableItemRefMeasurementOrFormulaBaseViewModel tableItem)
		{
			mModifiedShapeDataViewModel = tableItem.ShapeDataViewModel;
			// Recreate all existing formulas.
			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in tableItem.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.ToList())
			{
				// Go through the list of references, and search for the updated item.
				foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReference in tableItemFormulaViewModel.UsedMeasurementOrFormula.ToList())
				{
					Key16 key = usedMeasurementOrFormulaReference.TableItemKey;
					if (key.Equals(tableItem.Key))
					{
						// The formula is rebuilt once per matching reference, so a formula naming
						// the item twice is rebuilt twice.
						UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.FormulaExpression);
					}
				}
			}
		}

		/// <summary>
		/// Moves the formula item to another location.
		/// </summary>
		/// <param name="source">The item to move.</param>
		/// <param name="target">The target of the item.</param>
		public void MoveFormulaItem(ITableItemFormulaViewModel source, ITableItemFormulaViewModel target)
		{
			ReadOnlyObservableCollection<ITableItemFormulaViewModel> formulaList =
			source.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items;

			List<ITableItemFormulaViewModel> modifiedFormulaList =
				formulaList.OrderBy(item => item.Index).ToList();

			// Removed before inserting so the target index refers to the list without the source;
			// a target position past the end throws.
			modifiedFormulaList.Remove(source);

			// The target keeps its old position index, which may be off by one when the source
			// stood before it.
			modifiedFormulaList.Insert(target.Index, source);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedFormulaList.Count;
				offset++)
			{
				modifiedFormulaList[offset].Index = offset;
			}
		}

		/// <summary>
		/// Moves the measurement item to another location.
		/// </summary>
		/// <param name="source">The item to move.</param>
		/// <param name="target">The target of the item.</param>
		public void MoveMeasurementItem(ITableItemMeasurementViewModel source, ITableItemMeasurementViewModel target)
		{
			ReadOnlyObservableCollection<ITableItemMeasurementViewModel> measurementList =
			source.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items;

			List<ITableItemMeasurementViewModel> modifiedMeasurementList =
				measurementList.OrderBy(item => item.Index).ToList();

			modifiedMeasurementList.Remove(source);

			modifiedMeasurementList.Insert(target.Index, source);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedMeasurementList.Count;
				offset++)
			{
				modifiedMeasurementList[offset].Index = offset;
			}
		}

		/// <summary>
		/// Creates a new formula in the specified shape.
		/// </summary>
		/// <param name="shapeViewModel">The shape which the formula should be added to.</param>
		/// <param name="newFormulaName">Description of the formula.</param>
		/// <param name="formulaExpression">The unformatted formula expression of the new formula.</param>
		/// <param name="success">Indicates whether the set of the expression succeeded.</param>
		/// <returns>The new formula.</returns>
		public ITableItemFormulaViewModel CreateNewFormula(IShapeDataViewModel shapeViewModel, string newFormulaName, string formulaExpression, out bool success)
		{
			mModifiedShapeDataViewModel = shapeViewModel;
			ITableItemRefFormula newFormulaData =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.CreateItem();
			newFormulaData.Description = newFormulaName;
			// A new formula goes to the end: one past the highest position, or 0 for an empty
			// table.
			if (mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Any())
			{
				newFormulaData.Index =
					mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Max(item => item.Index) + 1;
			}
			else
			{
				newFormulaData.Index = 0;
			}

			ITableItemFormulaViewModel newTableItemFormulaViewModel =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.AddItem(newFormulaData);

			// The formula is added even when its expression is rejected; success reports the
			// rejection.
			success = SetFormulaExpressionInternal(newTableItemFormulaViewModel, formulaExpression);

			return newTableItemFormulaViewModel;
		}

		/// <summary>
		/// Gets all dependent dimensionings for the given item.
		/// </summary>
		/// <param name="tableItemRefMeasurementOrFormulaBaseViewModel">The item.</param>
		/// <returns>The found dependent dimensionings.</returns>
		public IEnumerable<ITableItemDimensioningViewModel> GetDependentDimensionings(ITableItemRefMeasurementOrFormulaBaseViewModel tableItemRefMeasurementOrFormulaBaseViewModel)
		{
			mModifiedShapeDataViewModel = tableItemRefMeasurementOrFormulaBaseViewModel.ShapeDataViewModel;
			List<ITableItemDimensioningViewModel> dependentDimensionings = new List<ITableItemDimensioningViewModel>();

			foreach (ITableItemDimensioningViewModel tableItemDimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				// Only references of the same kind are compared, so a formula never matches a
				// measurement id.
				if (tableItemDimensioningViewModel.IsDependentOnMeasurement == tableItemRefMeasurementOrFormulaBaseViewModel.IsMeasurement)
				{
					if (tableItemDimensioningViewModel.MeasurementViewModel == tableItemRefMeasurementOrFormulaBaseViewModel)
					{
						dependentDimensionings.Add(tableItemDimensioningViewModel);
					}
				}
			}

			return dependentDimensionings;
		}

		/// <summary>
		/// Gets dimensionings which can be copied within the same shape.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The dimensioning to copy.</param>
		/// <returns>The found fabric pieces.</returns>
		public IEnumerable<ITableItemFabricPieceViewModel> GetPossibleFabricPiecesForInsertCopiedDimensioning(ITableItemDimensioningViewModel tableItemDimensioningViewModel)
		{
			mModifiedShapeDataViewModel = tableItemDimensioningViewModel.ShapeDataViewModel;
			List<ITableItemFabricPieceViewModel> fabricPieceViewModels = new List<ITableItemFabricPieceViewModel>();
			fabricPieceViewModels.AddRange(mModifiedShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				if (tableItemDimensioningViewModel.MeasurementViewModel != null
					&& tableItemDimensioningViewModel.MeasurementViewModel == dimensioningViewModel.MeasurementViewModel
					|| tableItemDimensioningViewModel.FormulaViewModel != null
					&& tableItemDimensioningViewModel.FormulaViewModel == dimensioningViewModel.FormulaViewModel)
				{
					// A piece is offered for the copy unless the same reference is already used
					// there in the other direction.
					if (tableItemDimensioningViewModel.FabricPieceViewModel != dimensioningViewModel.FabricPieceViewModel)
					{
						if (tableItemDimensioningViewModel.IsHorizontal != dimensioningViewModel.IsHorizontal)
						{
							fabricPieceViewModels.Remove(dimensioningViewModel.FabricPieceViewModel);
						}
					}
				}
			}

			return fabricPieceViewModels;
		}

		/// <summary>
		/// Check if one of the grading points of the new dimensioning is dependent from the other one. In this case the new dimensioning will cause a cycle.
		/// </summary>
		/// <param name="startGradingPointViewModel">The grading point at the start.</param>
		/// <param name="endGradingPointViewModel">The grading point at the end.</param>
		/// <param name="isHorizontal">A flag indicating whether it is a horizontal or vertical dimensioning.</param>
		/// <returns>Returns True if the new dimensioning will cause a cycle, otherwise the method returns False.</returns>
		public bool CheckNewDimensioningForCycleDependency(ITableItemGradingPointViewModel startGradingPointViewModel, ITableItemGradingPointViewModel endGradingPointViewModel, bool isHorizontal)
		{
			mModifiedShapeDataViewModel = startGradingPointViewModel.ShapeDataViewModel;
			ITableItemGradingPointViewModel mirroredStartGradingPoint = mApplicationController.GradingPointBusiness.GetMirroredGradingPoint(startGradingPointViewModel);

			// A vertical range between a reference point and its own mirror is always a cycle.
			if (!isHorizontal && startGradingPointViewModel.HasMirroringDependency && mirroredStartGradingPoint == endGradingPointViewModel)
			{
				return true;
			}

			ITableItemFabricPieceViewModel theFabricPiece = startGradingPointViewModel.FabricPieceViewModel;
			List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> allDirectedDependenciesOfFabricPiece = GetAllDirectedDependenciesOfFabricPart(theFabricPiece, isHorizontal);

			// A new range between two reference points must not repeat a connection that already
			// exists between their mirrors.
			if (!CheckIfNewDiretionedDependencyDoesNotCreateCycle(allDirectedDependenciesOfFabricPiece, startGradingPointViewModel, endGradingPointViewModel))
			{
				return true;
			}

			foreach (KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> existingDirectedDependency in allDirectedDependenciesOfFabricPiece)
			{
				ITableItemGradingPointViewModel currentStartGp = existingDirectedDependency.Key;
				ITableItemGradingPointViewModel currentEndGp = existingDirectedDependency.Value;

				// A range that repeats an existing connection, directly or through mirrored
				// points, counts as a cycle.
				if (CheckCrossingConnection(startGradingPointViewModel, endGradingPointViewModel, currentStartGp, currentEndGp))
				{
					return true;
				}

				// Starting from a shared endpoint, the existing dependencies must not lead back to
				// the other endpoint of the new range.
				if (!FindDependencies(startGradingPointViewModel, endGradingPointViewModel, existingDirectedDependency, allDirectedDependenciesOfFabricPiece))
				{
					return true;
				}

				IShapeSizeItemViewModel basicShape = mModifiedShapeDataViewModel.GradingDataViewModel.UserSizeViewModel;
				ITableItemRefPositionInfoBaseViewModel startGpInBasicDimensioning = mApplicationController.GradingPointBusiness.GetRefPositionInfoBaseVm(startGradingPointViewModel, basicShape);
				ITableItemRefPositionInfoBaseViewModel endGpInBasicDimensioning = mApplicationController.GradingPointBusiness.GetRefPositionInfoBaseVm(endGradingPointViewModel, basicShape);

				bool startIsOnBorder = isHorizontal ? startGpInBasicDimensioning.IsRightmostPoint() : startGpInBasicDimensioning.IsLowestPoint();
				bool endIsOnBorder = isHorizontal ? endGpInBasicDimensioning.IsRightmostPoint() : endGpInBasicDimensioning.IsLowestPoint();

				// Both points on the right border, or both on the lowest line, are rejected; the
				// non-short-circuit & evaluates both sides.
				if (startIsOnBorder & endIsOnBorder)
				{
					return true;
				}

				if (!isHorizontal)
				{
					ITableItemGradingPointViewModel otherStartGradingPointViewModel = startGradingPointViewModel;
					ITableItemGradingPointViewModel otherEndGradingPointViewModel = endGradingPointViewModel;

					// When the existing start and the new start lie on different lines, the check
					// is repeated with the mirrored points of the new range.
					if (CheckTaperedStitchesOnLowestLine(currentStartGp, ref otherStartGradingPointViewModel, ref otherEndGradingPointViewModel))
					{
						if (!FindDependencies(otherStartGradingPointViewModel, otherEndGradingPointViewModel, existingDirectedDependency, allDirectedDependenciesOfFabricPiece))
						{
							return true;
						}
					}
				}
			}

			// A range from a point to itself is rejected only after the other checks.
			if (startGradingPointViewModel == endGradingPointViewModel)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks the invalid measurements.
		/// </summary>
		/// <param name="shapeViewModel">The shape ViewModel.</param>
		/// <param name="unformattedFormula">The unformatted formula.</param>
		/// <returns>A list of invalid measurements.</returns>
		public IEnumerable<string> GetInvalidMeasurements(IShapeDataViewModel shapeViewModel, string unformattedFormula)
		{
			mModifiedShapeDataViewModel = shapeViewModel;
			return CalculateInvalidMeasurementsList(unformattedFormula);
		}

		/// <summary>
		/// Updates the calculation.
		/// </summary>
		/// <param name="shapeViewModel">The shape ViewModel.</param>
		public void UpdateCalculation(IShapeDataViewModel shapeViewModel)
		{
			mModifiedShapeDataViewModel = shapeViewModel;
			// The first pass refreshes references and displayed text; the second re-parses each
			// formula with the current unit system, which also recalculates its values.
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
			{
				UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.FormulaExpression);
			}

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
			{
				string formula = FormatUnitValues(tableItemFormulaViewModel.FormulaExpression, mModifiedShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm);
				bool success = SetFormulaExpressionInternal(tableItemFormulaViewModel, formula);
			}
		}

		#endregion - Implementation of IMeasurementBusiness -

		#region - Methods -

		/// <summary>
		/// Creates a new formula with the given id.
		/// </summary>
		/// <param name="shapeViewModel">The shape which the formula should be added to.</param>
		/// <param name="newFormulaName">Description of the formula.</param>
		/// <param name="id">The id of the formula.</param>
		/// <returns>The new formula.</returns>
		internal ITableItemFormulaViewModel CreateNewFormula(IShapeDataViewModel shapeViewModel, string newFormulaName, Key16 id)
		{
			mModifiedShapeDataViewModel = shapeViewModel;
			ITableItemRefFormula newFormulaData = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.CreateItem();
			newFormulaData.Key = id;
			newFormulaData.Description = newFormulaName;

			ReadOnlyObservableCollection<ITableItemFormulaViewModel> formulas = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items;
			newFormulaData.Index = formulas.Any() ? formulas.Max(item => item.Index) + 1 : 0;

			return mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.AddItem(newFormulaData);
		}

		/// <summary>
		/// Creates a new measurement with the given id.
		/// </summary>
		/// <param name="shapeViewModel">The shape which the measurement should be added to.</param>
		/// <param name="newMeasurementName">Description of the measurement.</param>
		/// <param name="id">The id of the measurement.</param>
		/// <returns>The new measurement.</returns>
		internal ITableItemMeasurementViewModel CreateNewMeasurement(IShapeDataViewModel shapeViewModel, string newMeasurementName, Key16 id)
		{
			ITableItemRefMeasurement newMeasurementData = shapeViewModel.GradingDataViewModel.TableMeasurementViewModel.CreateItem();
			newMeasurementData.Key = id;
			newMeasurementData.IsUserDefinedTag = true;
			newMeasurementData.Description = newMeasurementName;

			if (shapeViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Count == 0)
			{
				newMeasurementData.Index = 0;
			}
			else
			{
				newMeasurementData.Index =
					shapeViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Max(item => item.Index) + 1;
			}

			return shapeViewModel.GradingDataViewModel.TableMeasurementViewModel.AddItem(newMeasurementData);
		}

		/// <summary>
		/// Updates all dependent dimensionings and formulas.
		/// </summary>
		/// <returns>If any updates has been performed.</returns>
		internal bool UpdateMeasurement()
		{
			// Returns whether any single shape was redrawn.
			return UpdateViewModels();
		}

		/// <summary>
		/// Calculates the value of a formula for the given size.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula.</param>
		/// <param name="shapeSizeItemViewModel">The size.</param>
		internal void UpdateFormulaValue(ITableItemFormulaViewModel tableItemFormulaViewModel, IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			mModifiedShapeDataViewModel = tableItemFormulaViewModel.ShapeDataViewModel;
			UpdateViewModel(tableItemFormulaViewModel, shapeSizeItemViewModel);
		}

		/// <summary>
		/// Sets the length of a measurement for the given size.
		/// </summary>
		/// <param name="tableItemMeasurementViewModel">The measurement.</param>
		/// <param name="shapeSizeItemViewModel">The size.</param>
		/// <param name="newValue">The new value (in cm).</param>
		internal void UpdateLengthInCm(ITableItemMeasurementViewModel tableItemMeasurementViewModel, IShapeSizeItemViewModel shapeSizeItemViewModel, double newValue)
		{
			mModifiedShapeDataViewModel = tableItemMeasurementViewModel.ShapeDataViewModel;
			UpdateInternalValue(tableItemMeasurementViewModel, shapeSizeItemViewModel, newValue);
		}

		/// <summary>
		/// Resets the collected change infos.
		/// </summary>
		internal void ResetChangedInfos()
		{
			mTableItemChangedInfos = new List<TableItemChangedInfo>();
		}

		/// <summary>
		/// Updates the formulas.
		/// </summary>
		/// <param name="shapeViewModel">The shape ViewModel for the updated dependent formulas.</param>
		internal void UpdateFormula(IShapeDataViewModel shapeViewModel)
		{
			mModifiedShapeDataViewModel = shapeViewModel;

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in shapeViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
			{
				UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.FormulaExpression);
			}
		}

		/// <summary>
		/// Finds the dependencies.
		/// </summary>
		/// <param name="startGp">The startGP.</param>
		/// <param name="endGp">The endGp.</param>
		/// <param name="dependency">The current dependency.</param>
		/// <param name="dependencies">This list of all dependencies.</param>
		/// <returns>False, if the new dimensioning leads to a cycle.</returns>
		private static bool FindDependencies(ITableItemGradingPointViewModel startGp, ITableItemGradingPointViewModel endGp, KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> dependency, List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> dependencies)
		{
			// A missing point, e.g. one without a mirror, is treated as a cycle.
			if (startGp == null || endGp == null)
			{
				return false;
			}

			// Only dependencies touching the new start matter; the walk begins at its other end
			// and must not reach the new end.
			if (startGp == dependency.Key || startGp == dependency.Value)
			{
				ITableItemGradingPointViewModel newEndGp = startGp == dependency.Key ? dependency.Value : dependency.Key;

				if (!AreGpsFoundAsValidDependenceInList(dependencies, startGp.Key, newEndGp.Key, endGp.Key, null))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Checks if two connections between grading points are the same.
		/// </summary>
		/// <returns>True, if both connections link the same grading points.</returns>
		private static bool AreSameConnection(ushort startKey, ushort endKey, ushort currentStartKey, ushort currentEndKey)
		{
			// True for the same pair in either order, e.g. (3,7) matches (7,3).
			if (startKey != currentStartKey || endKey != currentEndKey)
			{
				if (startKey == currentEndKey)
				{
					return endKey == currentStartKey;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks if a connection between two gradingpoints is the same as the new connection, also considering mirrored reference points.
		/// </summary>
		/// <param name="startGradingPointViewModel">The gp at the start.</param>
		/// <param name="endGradingPointViewModel">The gp at the end.</param>
		/// <param name="currentStartGp">The left gp of the connection.</param>
		/// <param name="currentEndGp">The right gp of the connection.</param>
		/// <returns>Returns True if the connections are crossing, otherwise the method returns False.</returns>
		private bool CheckCrossingConnection(ITableItemGradingPointViewModel startGradingPointViewModel, ITableItemGradingPointViewModel endGradingPointViewModel, ITableItemGradingPointViewModel currentStartGp, ITableItemGradingPointViewModel currentEndGp)
		{
			ushort startKey = startGradingPointViewModel.Key.Key;
			ushort endKey = endGradingPointViewModel.Key.Key;
			ushort currentStartKey = currentStartGp.Key.Key;
			ushort currentEndKey = currentEndGp.Key.Key;

			if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
			{
				return true;
			}

			// A reference end point is also compared through the key of its mirror dependency.
			if (endGradingPointViewModel.HasMirroringDependency)
			{
				IGradingPointDependencyViewModel endMirrorDependency = endGradingPointViewModel.GradingPointDependenciesCollection.FirstOrDefault(x => x.Kind == GradingPointDependendyKind.Mirror);
				if (endMirrorDependency != null && endMirrorDependency.KindMirrorGradingPointMirrored.HasValue)
				{
					endKey = endMirrorDependency.KindMirrorGradingPointMirrored.Value.Key;
				}

				if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
				{
					return true;
				}

				if (startGradingPointViewModel.HasMirroringDependency)
				{
					// The mirror dependency is read from the end point here, not the start point.
					IGradingPointDependencyViewModel startMirrorDependency = endGradingPointViewModel.GradingPointDependenciesCollection.FirstOrDefault(x => x.Kind == GradingPointDependendyKind.Mirror);
					if (startMirrorDependency != null && startMirrorDependency.KindMirrorGradingPointMirrored.HasValue)
					{
						startKey = startMirrorDependency.KindMirrorGradingPointMirrored.Value.Key;
					}

					if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
					{
						return true;
					}

					// The mirrored start is finally paired with the original end key.
					endKey = endGradingPointViewModel.Key.Key;
					if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
					{
						return true;
					}
				}
			}
			else if (startGradingPointViewModel.HasMirroringDependency)
			{
				// Here too the mirror dependency of the end point supplies the start key.
				IGradingPointDependencyViewModel startMirrorDependency = endGradingPointViewModel.GradingPointDependenciesCollection.FirstOrDefault(x => x.Kind == GradingPointDependendyKind.Mirror);
				if (startMirrorDependency != null && startMirrorDependency.KindMirrorGradingPointMirrored.HasValue)
				{
					startKey = startMirrorDependency.KindMirrorGradingPointMirrored.Value.Key;
				}

				if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets all possible dependencys withing a fabric piece -  mathematical and mechanical connections.
		/// </summary>
		/// <param name="fabricPieceViewModel">The fabric piece with all needed informations.</param>
		/// <param name="isHorizontal">Flag indicating whether we need dependencies for a horizontal or vertical dimensioning.</param>
		/// <returns>A mapping from grading points to their followers.</returns>
		private List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> GetAllDirectedDependenciesOfFabricPart(ITableItemFabricPieceViewModel fabricPieceViewModel, bool isHorizontal)
		{
			mModifiedShapeDataViewModel = fabricPieceViewModel.ShapeDataViewModel;

			// Create a list containing all horizontal or all vertical dimensioningViewModels.
			List<ITableItemDimensioningViewModel> dependentDimensioningViewModels = mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items
			.Where(dimensioningViewModel => dimensioningViewModel.FabricPieceViewModel == fabricPieceViewModel && dimensioningViewModel.IsHorizontal == isHorizontal).ToList();

			// Create a list with every dependence of the horizontal or vertical dimensioningViewModels.
			List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> initialDirectedDependencies = dependentDimensioningViewModels.SelectMany(x => x.ConcreteDimensioningCollection, (x, y) => new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(y.StartGradingPointViewModel, y.EndGradingPointViewModel)).ToList();
			// Two copies of the same pairs: the first stays fixed as the source for tapering, the
			// second grows with derived links.
			List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> directedDependenciesOfFabricPart = dependentDimensioningViewModels.SelectMany(x => x.ConcreteDimensioningCollection, (x, y) => new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(y.StartGradingPointViewModel, y.EndGradingPointViewModel)).ToList();

			// Loop through every gradingpoint of our fabricPiece.
			foreach (ITableItemGradingPointViewModel gradingPoint in fabricPieceViewModel.GetGradingPoints())
			{
				// Only linked grading points add implicit dependencies.
				if (gradingPoint.GradingPointDependenciesCollection.Any(x => x.Kind == GradingPointDependendyKind.Axis))
				{
					IEnumerable<IGradingPointDependencyViewModel> existingDependencies = gradingPoint.GradingPointDependenciesCollection.Where(
						gpDependence => gpDependence.Kind == GradingPointDependendyKind.Axis);

					foreach (IGradingPointDependencyViewModel dependency in existingDependencies)
					{
						// A link in both directions without a second point is skipped.
						if (dependency.Orientation == GradingPointDependencyOrientation.OnBothAxis)
						{
							if (!dependency.KindAxisGradingPoint2.HasValue)
							{
								continue;
							}
						}

						ITableItemGradingPointViewModel followerGpViewModel1 = dependency.KindAxisGradingPoint1ViewModel;
						ITableItemGradingPointViewModel followerGpViewModel2 = dependency.KindAxisGradingPoint2ViewModel;

						// The link joins the point, its next and its previous point; a link in the
						// current direction ties all three together.
						if (followerGpViewModel1 != null && followerGpViewModel2 != null)
						{
							// Setup new mirrored dependencies for checking in the Horizontal or Vertical case.
							if (dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis & isHorizontal
									|| dependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis && !isHorizontal)
							{
								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gpDependency1 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(gradingPoint, followerGpViewModel2);
								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> mirroredGpDependency1 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel2, gradingPoint);

								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gpDependency2 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(gradingPoint, followerGpViewModel1);
								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> mirroredGpDependency2 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel1, gradingPoint);

								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gpDependency3 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel2, followerGpViewModel1);
								KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> mirroredGpDependency3 =
									new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel1, followerGpViewModel2);

								// There is a known dependence between gradingPoint and followerGpViewModel2.
								if (directedDependenciesOfFabricPart.Contains(gpDependency1) || directedDependenciesOfFabricPart.Contains(mirroredGpDependency1))
								{
									if (!directedDependenciesOfFabricPart.Contains(gpDependency2) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency2))
									{
										directedDependenciesOfFabricPart.Add(gpDependency2);
									}

									if (!directedDependenciesOfFabricPart.Contains(gpDependency3) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency3))
									{
										directedDependenciesOfFabricPart.Add(gpDependency3);
									}
								}

								// There is a known dependence between gradingPoint and followerGpViewModel1.
								if (directedDependenciesOfFabricPart.Contains(gpDependency2) || directedDependenciesOfFabricPart.Contains(mirroredGpDependency2))
								{
									if (!directedDependenciesOfFabricPart.Contains(gpDependency1) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency1))
									{
										directedDependenciesOfFabricPart.Add(gpDependency1);
									}

									if (!directedDependenciesOfFabricPart.Contains(gpDependency3) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency3))
									{
										directedDependenciesOfFabricPart.Add(gpDependency3);
									}
								}

								// There is a known dependence between followerGpViewModel1 and followerGpViewModel2.
								if (directedDependenciesOfFabricPart.Contains(gpDependency3) || directedDependenciesOfFabricPart.Contains(mirroredGpDependency3))
								{
									if (!directedDependenciesOfFabricPart.Contains(gpDependency1) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency1))
									{
										directedDependenciesOfFabricPart.Add(gpDependency1);
									}

									if (!directedDependenciesOfFabricPart.Contains(gpDependency2) && !directedDependenciesOfFabricPart.Contains(mirroredGpDependency2))
									{
										directedDependenciesOfFabricPart.Add(gpDependency2);
									}
								}
							}
							else
							{
								// A link in the other direction carries each original dimensioning
								// at this point over to the next point; count is fixed before the
								// loop.
								int dependenceCount = initialDirectedDependencies.Count;
								for (int dependenceCounter = 0;
								dependenceCounter < dependenceCount;
								dependenceCounter++)
								{
									KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> dependenceToCheck = initialDirectedDependencies[dependenceCounter];
									if (gradingPoint == dependenceToCheck.Key)
									{
										KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pairToCheck1 = new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(dependenceToCheck.Value, followerGpViewModel1);
										KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pairToCheck1Mirrored = new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel1, dependenceToCheck.Value);

										if (!directedDependenciesOfFabricPart.Contains(pairToCheck1) && !directedDependenciesOfFabricPart.Contains(pairToCheck1Mirrored))
										{
											directedDependenciesOfFabricPart.Add(pairToCheck1);
										}
									}

									if (gradingPoint == dependenceToCheck.Value)
									{
										KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pairToCheck2 = new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(dependenceToCheck.Key, followerGpViewModel1);
										KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pairToCheck2Mirrored = new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(followerGpViewModel1, dependenceToCheck.Key);

										if (!directedDependenciesOfFabricPart.Contains(pairToCheck2) && !directedDependenciesOfFabricPart.Contains(pairToCheck2Mirrored))
										{
											directedDependenciesOfFabricPart.Add(pairToCheck2);
										}
									}
								}
							}
						}
					}
				}
			}

			return directedDependenciesOfFabricPart;
		}

		/// <summary>
		/// Tests the expression for invalid measurements.
		/// </summary>
		/// <param name="preparedUnformattedFormula">The unformatted formula.</param>
		/// <returns>A list of all identified invalid measurements.</returns>
		private IEnumerable<string> CalculateInvalidMeasurementsList(string preparedUnformattedFormula)
		{
			List<string> invalidMeasurements = new List<string>();

			List<string> measurementList =
				GetSetOfReferencedIds(preparedUnformattedFormula, Constants.REFERENCE_START).ToList();

			// Formulas without any reference should not get calculated.
			if (measurementList.Count <= 0)
			{
				return invalidMeasurements;
			}

			foreach (string name in measurementList)
			{
				ITableItemFormulaViewModel tableItemFormulaViewModel =
					mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(item =>
					string.Equals(Constants.FORMULA_ID_PREFIX + item.Key.ToString(), name));

				ITableItemMeasurementViewModel tableItemMeasurementViewModel =
					mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(item =>
					string.Equals(Constants.MEASUREMENT_ID_PREFIX + item.Key.ToString(), name));

				// References are looked up first by id form, then by plain name.
				if (tableItemFormulaViewModel == null)
				{
					tableItemFormulaViewModel = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(
						item => string.Equals(item.DescriptionWithoutTranslation, name));
				}

				if (tableItemMeasurementViewModel == null)
				{
					tableItemMeasurementViewModel = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(
						item => string.Equals(item.DescriptionWithoutTranslation, name));
				}

				// Only a name matching neither a formula nor a measurement is reported.
				if (tableItemFormulaViewModel == null && tableItemMeasurementViewModel == null)
				{
					// No matching measurement or formula found.
					invalidMeasurements.Add(name);
				}
			}

			return invalidMeasurements;
		}

		/// <summary>
		/// Gets the range dimensioning.
		/// </summary>
		/// <param name="gp1">The start gp.</param>
		/// <param name="gp2">The end gp.</param>
		/// <param name="isHorizontal">What kind of dimesioning.</param>
		/// <returns>The dimensioning.</returns>
		[CanBeNull]
		private IConcreteDimensioningViewModel GetRangeDimensioning(
			ITableItemGradingPointViewModel gp1,
			ITableItemGradingPointViewModel gp2,
			bool isHorizontal)
		{
			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				if (dimensioningViewModel.IsHorizontal == isHorizontal)
				{
					foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in dimensioningViewModel.ConcreteDimensioningCollection)
					{
						// Both point orders count as the same range.
						if (concreteDimensioningViewModel.StartGradingPointKey.Key == gp1.Key.Key
							&& concreteDimensioningViewModel.EndGradingPointKey.Key == gp2.Key.Key)
						{
							return concreteDimensioningViewModel;
						}

						if (concreteDimensioningViewModel.StartGradingPointKey.Key == gp2.Key.Key
							&& concreteDimensioningViewModel.EndGradingPointKey.Key == gp1.Key.Key)
						{
							return concreteDimensioningViewModel;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets all referenced measurements or formulas from a formula string.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="unformattedFormula">The unformatted formula.</param>
		/// <param name="isMeasurement">Specifies if measurements or formulas are searched.</param>
		/// <returns>The referenced items.</returns>
		private List<T> GetReferencedItems<T>(string unformattedFormula, bool isMeasurement) where T : ITableItemRefMeasurementOrFormulaBaseViewModel
		{
			List<T> measurementList = new List<T>();

			foreach (string name in GetSetOfReferencedIds(unformattedFormula, Constants.REFERENCE_START).ToList())
			{
				ITableItemRefMeasurementOrFormulaBaseViewModel item;

				if (isMeasurement)
				{
					// The name is tried before the id form.
					item = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(measurement =>
						string.Equals(measurement.DescriptionWithoutTranslation, name));
					if (item == null)
					{
						item = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(measurement =>
							string.Equals(Constants.MEASUREMENT_ID_PREFIX + measurement.Key.ToString(), name));
					}
				}
				else
				{
					item = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(formula =>
						string.Equals(formula.DescriptionWithoutTranslation, name));
					if (item == null)
					{
						item = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(formula =>
							string.Equals(Constants.FORMULA_ID_PREFIX + formula.Key.ToString(), name));
					}
				}

				if (item != null)
				{
					// The cast holds only when T matches the requested kind.
					measurementList.Add((T)item);
				}
			}

			return measurementList;
		}

		/// <summary>
		/// Replaces the descriptions of referenced measurements and formulas by their names.
		/// </summary>
		/// <param name="formula">The formula expression.</param>
		/// <returns>The formula expression with names.</returns>
		private string ReplaceDescriptionsByNames(string formula)
		{
			// Users may type the displayed description; it is turned into the name first so the
			// later name-to-id step finds it.
			IEnumerable<string> descriptions = new Regex(Regex.Escape(Constants.REFERENCE_START) + "(.*?)" + Regex.Escape(Constants.REFERENCE_END))
				.Matches(formula)
				.Cast<Match>()
				.Select(m => m.Groups[1].Value);

			foreach (string description in descriptions)
			{
				// Formulas win over measurements that share a description.
				ITableItemRefMeasurementOrFormulaBaseViewModel item =
					mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(x => string.Equals(x.Description, description));
				if (item == null)
				{
					item = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(x => string.Equals(x.Description, description));
				}

				if (item != null)
				{
					string name = item.DescriptionWithoutTranslation;
					string oldReference = Constants.REFERENCE_START + description + Constants.REFERENCE_END;
					string newReference = Constants.REFERENCE_START + name + Constants.REFERENCE_END;
					formula = formula.Replace(oldReference, newReference);
				}
			}

			return formula;
		}

		/// <summary>
		/// Checks the point if the point is on the stitch on the backside of a stitch.
		/// </summary>
		/// <param name="givenPoint">The given point.</param>
		/// <param name="startGradingPointViewModel">The start grading point.</param>
		/// <param name="endGradingPointViewModel">The end gradingPointViewModel.</param>
		/// <returns>
		/// True if the given point and the start point are not on the same line. Otherwise false.
		/// </returns>
		private bool CheckTaperedStitchesOnLowestLine(ITableItemGradingPointViewModel givenPoint, ref ITableItemGradingPointViewModel startGradingPointViewModel, ref ITableItemGradingPointViewModel endGradingPointViewModel)
		{
			// Only when the two points lie on different lines are mirrored points substituted.
			if (IsLocatedOnLowestLine(givenPoint) == IsLocatedOnLowestLine(startGradingPointViewModel))
			{
				return false;
			}

			if (startGradingPointViewModel.HasMirroringDependency)
			{
				startGradingPointViewModel = mApplicationController.GradingPointBusiness.GetMirroredGradingPoint(startGradingPointViewModel);
			}

			if (endGradingPointViewModel.HasMirroringDependency)
			{
				endGradingPointViewModel = mApplicationController.GradingPointBusiness.GetMirroredGradingPoint(endGradingPointViewModel);
			}

			return true;
		}

		/// <summary>
		/// Checks if a point lies on the lowest line.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>A value indicating whether the given point lies on the lowest line.</returns>
		private bool IsLocatedOnLowestLine(ITableItemGradingPointViewModel point)
		{
			IShapeSizeItemViewModel userSize = mModifiedShapeDataViewModel.GradingDataViewModel.UserSizeViewModel;
			ITableItemRefPositionInfoBaseViewModel positionInfo = mApplicationController.GradingPointBusiness.GetRefPositionInfoBaseVm(point, userSize);

			// A shape mark is on the lowest line when its Y is below 1, a shape line when its line
			// position is 0.
			if (positionInfo.IsShapeMark)
			{
				if (((ITableItemShapeMarkViewModel)positionInfo).AbsolutePositionYInCm < 1)
				{
					return true;
				}
			}
			else if (((ITableItemShapeLineViewModel)positionInfo).SortIndex == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles the parameters of a formula evaluation.
		/// </summary>
		/// <param name="name">The name of the parameter.</param>
		/// <param name="args">The parameter arguments.</param>
		private void OnParameterHandling(string name, NCalc.ParameterArgs args)
		{
			// Parameters are named by one prefix letter and a numeric id; a non-numeric id makes
			// ushort.Parse throw, which the evaluation catch reports.
			char type = name.Substring(0, 1)[0];
			string id = name.Remove(0, 1);
			Key16 key = new Key16(ushort.Parse(id));

			ITableItemRefMeasurementOrFormulaBaseViewModel item = null;
			if (type == scMeasurementPrefix)
			{
				item = mModifiedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(x => x.Key.Equals(key));
			}
			else if (type == scFormulaPrefix)
			{
				item = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(x => x.Key.Equals(key));
			}

			// An unknown parameter leaves Result unset; the value of the size held in
			// mUserSizeViewModel is used.
			if (item != null)
			{
				args.Result = item.SizeSpecificMeasurementOrFormulaCollection.First(x => x.ShapeSizeViewModel == mUserSizeViewModel).LengthInCm;
			}
		}

		/// <summary>
		/// Creates the calculation expression of a formula.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula which should be updated.</param>
		private void UpdateExpessions(ITableItemFormulaViewModel tableItemFormulaViewModel)
		{
			string formula = tableItemFormulaViewModel.FormulaExpression;
			// Stored unit values are reduced to plain numbers so NCalc can parse them.
			List<string> unitValues = GetSetOfReferencedIds(formula, Constants.UNIT_VALUE_START).Distinct().ToList();

			formula = unitValues.Aggregate(
				formula,
				(current, value) => current.Replace(Constants.UNIT_VALUE_START + value + Constants.REFERENCE_END, value));

			// An unparsable formula keeps its previous NCalc expression.
			try
			{
				tableItemFormulaViewModel.CalculationExpression = new NCalc.Expression(formula);
			}
			catch (Exception)
			{
				return;
			}

			foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormula in tableItemFormulaViewModel.UsedMeasurementOrFormula.ToList())
			{
				if (usedMeasurementOrFormula.IsFormula)
				{
					ITableItemFormulaViewModel referencedFormula = mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.First(
						x => x.Key.Equals(usedMeasurementOrFormula.TableItemKey));

					// A referenced formula with a length below 0.1 in any size is recalculated
					// first; the stored minimum is 0.1, so this catches values never computed.
					if (referencedFormula.SizeSpecificMeasurementOrFormulaDataCollection.Any(x => x.LengthInCm < 0.1))
					{
						UpdateViewModel(referencedFormula);
					}
				}

				// A default of 0 is registered; the real value comes from OnParameterHandling.
				tableItemFormulaViewModel.CalculationExpression.Parameters[usedMeasurementOrFormula.TableItemKey.ToString()] = 0;
			}
		}

		/// <summary>
		/// Checks and sets the formula expression.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula view model.</param>
		/// <param name="unformattedFormula">The unformatted formula.</param>
		/// <returns>
		/// Returns True or False.
		/// </returns>
		private bool SetFormulaExpressionInternal(ITableItemFormulaViewModel tableItemFormulaViewModel, string unformattedFormula)
		{
			// Errors are reset first so an earlier failure does not remain.
			tableItemFormulaViewModel.ErrorParameters = new List<string>();
			string preparedUnformattedFormula = ReplaceDescriptionsByNames(unformattedFormula);

			List<ITableItemMeasurementViewModel> measurementClazzes = GetReferencedItems<ITableItemMeasurementViewModel>(preparedUnformattedFormula, true);
			List<ITableItemFormulaViewModel> formulaClazzes = GetReferencedItems<ITableItemFormulaViewModel>(preparedUnformattedFormula, false);
			List<ITableItemRefMeasurementOrFormulaBaseViewModel> allReferences = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
			allReferences.AddRange(measurementClazzes);
			allReferences.AddRange(formulaClazzes);

			// Check for dependent items.
			List<string> invalidMeasurementsFound = CalculateInvalidMeasurementsList(preparedUnformattedFormula).ToList();
			if (invalidMeasurementsFound.Any())
			{
				tableItemFormulaViewModel.FormulaError = FormulaError.NoMeasurementFoundForKey;

				tableItemFormulaViewModel.ErrorParameters = invalidMeasurementsFound;

				return false;
			}

			foreach (ITableItemFormulaViewModel formulaViewModel in formulaClazzes)
			{
				// A formula naming itself is flagged but true is returned, leaving it unchanged.
				if (formulaViewModel == tableItemFormulaViewModel)
				{
					tableItemFormulaViewModel.FormulaError = FormulaError.NoMeasurementFoundForKey;
					return true;
				}
			}

			string calculatingFormula;
			try
			{
				// Unit values are normalized before compiling, so an invalid number throws here
				// and is reported like a parse error.
				preparedUnformattedFormula = NormalizeUnitValues(preparedUnformattedFormula);

				// The calculation will fail if formula naming is invalid.
				NCalc.Domain.LogicalExpression ncalcExpression = NCalc.Expression.Compile(preparedUnformattedFormula, true);
			}
			catch (Exception exception)
			{
				tableItemFormulaViewModel.FormulaError = FormulaError.InvalidMeasurements;

				int index = GetErrorIdFromInvalidIdsExceptionMessage(exception.Message);

				List<string> stringError = new List<string>();

				if (index >= 0)
				{
					// The position from the message is shown one-based.
					index = index + 1;
					stringError.Add(index.ToString(CultureInfo.InvariantCulture));
				}

				stringError.Add(exception.Message);

				tableItemFormulaViewModel.ErrorParameters = stringError;

				return false;
			}

			calculatingFormula = FormatUnitValues(preparedUnformattedFormula, mModifiedShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm);

			// References are rebuilt from scratch so removed ones disappear.
			tableItemFormulaViewModel.UsedMeasurementOrFormula =
				new UsedMeasurementOrFormulaReference[0];

			foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item in allReferences)
			{
				string nameReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.DescriptionWithoutTranslation);
				string descriptionReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.Description);
				string idReference = string.Format(CultureInfo.InvariantCulture, Constants.MEASUREMENT_ID_REFERENCE_FORMAT, item.Key);
				if (item.IsFormula)
				{
					idReference = string.Format(CultureInfo.InvariantCulture, Constants.FORMULA_ID_REFERENCE_FORMAT, item.Key);
				}

				// Replace the name by the id.
				preparedUnformattedFormula = preparedUnformattedFormula.Replace(nameReference, idReference);

				// Replace name and id by the description for viewing.
				calculatingFormula = calculatingFormula.Replace(nameReference, descriptionReference);
				calculatingFormula = calculatingFormula.Replace(idReference, descriptionReference);

				// Look if the same reference is present already.
				if (!tableItemFormulaViewModel.UsedMeasurementOrFormula.Any(x => x.IsFormula == item.IsFormula && x.TableItemKey.Equals(item.Key)))
				{
					List<UsedMeasurementOrFormulaReference> usedReferences =
						tableItemFormulaViewModel.UsedMeasurementOrFormula.ToList();

					// Mark that there is a reference now.
					usedReferences.Add(new UsedMeasurementOrFormulaReference(
						item.IsMeasurement,
						item.Key));

					tableItemFormulaViewModel.UsedMeasurementOrFormula = usedReferences.ToArray();
				}
			}

			tableItemFormulaViewModel.UserFormatFormulaExpression = calculatingFormula;

			tableItemFormulaViewModel.FormulaExpression = preparedUnformattedFormula;

			// Values are computed before the error flag is cleared, so an evaluation error set
			// there is overwritten by NoFormulaError.
			UpdateViewModel(tableItemFormulaViewModel);

			tableItemFormulaViewModel.FormulaError = FormulaError.None;

			tableItemFormulaViewModel.ErrorParameters = new List<string>();

			return true;
		}

		/// <summary>
		/// Updates the references and the displayed expression of a formula.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula.</param>
		/// <param name="unformattedFormula">The unformatted formula.</param>
		private void UpdateFormulaExpression(ITableItemFormulaViewModel tableItemFormulaViewModel, string unformattedFormula)
		{
			unformattedFormula = ReplaceDescriptionsByNames(unformattedFormula);

			List<ITableItemMeasurementViewModel> measurementClazzes = GetReferencedItems<ITableItemMeasurementViewModel>(unformattedFormula, true);
			List<ITableItemFormulaViewModel> formulaClazzes = GetReferencedItems<ITableItemFormulaViewModel>(unformattedFormula, false);
			List<ITableItemRefMeasurementOrFormulaBaseViewModel> allReferences = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
			allReferences.AddRange(measurementClazzes);
			allReferences.AddRange(formulaClazzes);

			string calculatingFormula = FormatUnitValues(unformattedFormula, mModifiedShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm);

			foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item in allReferences)
			{
				string nameReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.DescriptionWithoutTranslation);
				string descriptionReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.Description);
				string idReference = string.Format(CultureInfo.InvariantCulture, Constants.MEASUREMENT_ID_REFERENCE_FORMAT, item.Key);
				if (item.IsFormula)
				{
					idReference = string.Format(CultureInfo.InvariantCulture, Constants.FORMULA_ID_REFERENCE_FORMAT, item.Key);
				}

				// Unlike SetFormulaExpressionInternal, existing references are kept and the stored
				// formula is not replaced.
				unformattedFormula = unformattedFormula.Replace(nameReference, idReference);
				calculatingFormula = calculatingFormula.Replace(nameReference, descriptionReference);
				calculatingFormula = calculatingFormula.Replace(idReference, descriptionReference);

				if (!tableItemFormulaViewModel.UsedMeasurementOrFormula.Any(x => x.IsFormula == item.IsFormula && x.TableItemKey.Equals(item.Key)))
				{
					List<UsedMeasurementOrFormulaReference> usedReferences =
						tableItemFormulaViewModel.UsedMeasurementOrFormula.ToList();

					usedReferences.Add(new UsedMeasurementOrFormulaReference(
						item.IsMeasurement,
						item.Key));

					tableItemFormulaViewModel.UsedMeasurementOrFormula = usedReferences.ToArray();
				}
			}

			tableItemFormulaViewModel.UserFormatFormulaExpression = calculatingFormula;
		}

		/// <summary>
		/// Updates all view models on given state.
		/// </summary>
		/// <returns>If any updates has been performed.</returns>
		private bool UpdateViewModels()
		{
			bool hasFoundRelevantDate = false;

			// With no changes nothing is redrawn, but the list is still cleared.
			if (mTableItemChangedInfos.Any())
			{
				List<ISingleShapeViewModel> singleShapeViewModels = new List<ISingleShapeViewModel>();

				foreach (TableItemChangedInfo changeInfo in mTableItemChangedInfos.Where(x => x.IsDimensioningChanged))
				{
					ITableItemFabricPieceViewModel fabricPieceViewModel = changeInfo.DimensioningViewModel.FabricPieceViewModel;
					foreach (ISingleShapeViewModel singleShapeViewModel in changeInfo.ShapeViewModel.SingleShapeCollection)
					{
						if (singleShapeViewModel.FabricPieceViewModel == fabricPieceViewModel)
						{
							if (!singleShapeViewModels.Contains(singleShapeViewModel))
							{
								singleShapeViewModels.Add(singleShapeViewModel);
							}
						}
					}
				}

				// Mapping is switched off during the recalculation and restored afterwards; an
				// exception would leave it off.
				Ignore ignoreMapping = mApplicationController.IgnoreMode;

				mApplicationController.IgnoreMode = Ignore.None;
				foreach (TableItemChangedInfo changeInfo in mTableItemChangedInfos.Where(x => x.IsMeasurementOrFormulaChanged))
				{
					List<ITableItemKnittingRangeViewModel> relevantData = mModifiedShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items
						.Where(knittingRange => knittingRange.TopTableItemFabricPieceViewModel == changeInfo.GetFabricPieceViewModel()).ToList();
					relevantData.AddRange(mModifiedShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items
						.Where(knittingRange => knittingRange.BottomTableItemFabricPieceViewModel == changeInfo.GetFabricPieceViewModel()));

					foreach (ITableItemKnittingRangeViewModel tableItemKnittingRangeViewModel in relevantData)
					{
						ITableItemKnittingRangeViewModel currentTableItemKnittingRangeViewModel =
							tableItemKnittingRangeViewModel;

						// For mirrored items we always need to work with the mirror part.
						if (tableItemKnittingRangeViewModel.IsMirroring)
						{
							currentTableItemKnittingRangeViewModel = tableItemKnittingRangeViewModel.TableItemMirrorKnittingRangeViewModel;
						}

						foreach (IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel in currentTableItemKnittingRangeViewModel.GetKnittingRangeUsages())
						{
							mApplicationController.KnittingRangeBusiness.RecalculateBodyItem(knittingRangePlacementDataViewModel, true);

							singleShapeViewModels.Add(knittingRangePlacementDataViewModel.TableItemPositionInfoBaseViewModel.SingleShapeViewModel);
						}
					}
				}

				mApplicationController.IgnoreMode = ignoreMapping;

				if (singleShapeViewModels.Any())
				{
					hasFoundRelevantDate = true;
					// Distinct makes each shape redraw once even when found by several changes.
					foreach (ISingleShapeViewModel singleShapeViewModel in singleShapeViewModels.Distinct())
					{
						mApplicationController.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
					}
				}
			}

			// Clearing makes a second call do nothing until new changes are collected.
			mTableItemChangedInfos.Clear();

			return hasFoundRelevantDate;
		}

		/// <summary>
		/// Updates a single ViewModel for all sizes.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The ViewModel.</param>
		private void UpdateViewModel(ITableItemFormulaViewModel tableItemFormulaViewModel)
		{
			UpdateExpessions(tableItemFormulaViewModel);

			foreach (ISizeSpecificMeasurementOrFormulaData pair in tableItemFormulaViewModel.SizeSpecificMeasurementOrFormulaDataCollection)
			{
				// A size without a shape gives null, which UpdateInternalValue would dereference.
				IShapeSizeItemViewModel shapeSizeItemViewModel = mModifiedShapeDataViewModel.Items.FirstOrDefault(x => x.Id == pair.ShapeSizeId);
				UpdateViewModel(tableItemFormulaViewModel, shapeSizeItemViewModel);
			}
		}

		/// <summary>
		/// Updates a single ViewModel.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The ViewModel.</param>
		/// <param name="shapeSizeItemViewModel">The current size.</param>
		private void UpdateViewModel(ITableItemFormulaViewModel tableItemFormulaViewModel, IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			// Get current formula.
			UpdateExpessions(tableItemFormulaViewModel);

			mUserSizeViewModel = shapeSizeItemViewModel;

			// Without a parsed expression nothing can be evaluated.
			if (tableItemFormulaViewModel.CalculationExpression == null)
			{
				return;
			}

			// The handler is attached only for this evaluation and removed afterwards, so it never
			// fires twice.
			tableItemFormulaViewModel.CalculationExpression.EvaluateParameter += this.OnParameterHandling;

			// valid formula expression?
			try
			{
				double newValue = Convert.ToDouble(tableItemFormulaViewModel.CalculationExpression.Evaluate());
				this.UpdateInternalValue(
					tableItemFormulaViewModel,
					shapeSizeItemViewModel,
					newValue);
			}
			catch (Exception exception)
			{
				tableItemFormulaViewModel.FormulaError = FormulaError.BadExpression;

				int index = GetErrorIdFromInvalidIdsExceptionMessage(exception.Message);

				List<string> stringError = new List<string>();
				if (index >= 0)
				{
					stringError.Add(index.ToString(CultureInfo.InvariantCulture));
				}

				stringError.Add(exception.Message);

				tableItemFormulaViewModel.ErrorParameters = stringError;
			}

			// Detaching also after an error keeps handlers from piling up on the shared
			// expression.
			tableItemFormulaViewModel.CalculationExpression.EvaluateParameter -= this.OnParameterHandling;
		}

		/// <summary>
		/// Updates the internal value.
		/// </summary>
		/// <param name="tableItemRefMeasurementOrFormula">The measurement or formula.</param>
		/// <param name="shapeSizeItemViewModel">The shape size.</param>
		/// <param name="newValue">The new value.</param>
		private void UpdateInternalValue(
			ITableItemRefMeasurementOrFormulaBaseViewModel tableItemRefMeasurementOrFormula,
			IShapeSizeItemViewModel shapeSizeItemViewModel,
			double newValue)
		{
			ITableDimensioningViewModel measurementViewModel =
				mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel;
			bool isMeasurement = tableItemRefMeasurementOrFormula.IsMeasurement;

			ISizeSpecificMeasurementOrFormulaData item =
				tableItemRefMeasurementOrFormula.SizeSpecificMeasurementOrFormulaDataCollection.First(
					data => data.ShapeSizeId == shapeSizeItemViewModel.Id);

			// Zero is stored as 0.1, the smallest length a value may have.
			if (newValue.Equals(0.0))
			{
				newValue = 0.1;
			}

			double oldSize = item.LengthInCm;

			// Unchanged values stop the chain, which also ends recursion between formulas.
			if (!oldSize.Equals(newValue))
			{
				item.LengthInCm = newValue;

				mTableItemChangedInfos.Add(new TableItemChangedInfo(tableItemRefMeasurementOrFormula, shapeSizeItemViewModel));

				IEnumerable<ITableItemDimensioningViewModel> allRelatedDimensioningsInThisShapeModel =
					measurementViewModel.Items.Where(
						dimensioningData =>
						dimensioningData.FormulaKey.Equals(tableItemRefMeasurementOrFormula.Key));

				// The formula filter above is replaced for measurements, since each kind keys
				// dimensionings by its own id.
				if (isMeasurement)
				{
					allRelatedDimensioningsInThisShapeModel =
						measurementViewModel.Items.Where(
							dimensioningData =>
							dimensioningData.MeasurementKey.Equals(tableItemRefMeasurementOrFormula.Key));
				}

				foreach (ITableItemDimensioningViewModel dimensioningViewModel in allRelatedDimensioningsInThisShapeModel)
				{
					TableItemChangedInfo changeInfo = new TableItemChangedInfo(dimensioningViewModel, shapeSizeItemViewModel);
					if (!mTableItemChangedInfos.Contains(changeInfo))
					{
						mTableItemChangedInfos.Add(changeInfo);
					}
				}

				// Update the dependent formulas.
				foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
				{
					// Dependent formulas are recalculated, which can recurse through further
					// formulas.
					if (tableItemFormulaViewModel.UsedMeasurementOrFormula.Any(x => x.IsFormula == tableItemRefMeasurementOrFormula.IsFormula && x.TableItemKey.Equals(tableItemRefMeasurementOrFormula.Key)))
					{
						UpdateViewModel(tableItemFormulaViewModel);
					}
				}
			}
		}

		/// <summary>
		/// Removes a single dimensioning.
		/// </summary>
		/// <param name="tableItemDimensioningViewModel">The dimensioning which defines the range.</param>
		/// <param name="startGradingPointViewModel">The start grading point.</param>
		/// <param name="endGradingPointViewModel">The end grading point.</param>
		/// <param name="doRemove">Specifies if an empty dimensioning should be removed.</param>
		private void RemoveDimensioningBetweenGradingPointsInternal(ITableItemDimensioningViewModel tableItemDimensioningViewModel, ITableItemGradingPointViewModel startGradingPointViewModel, ITableItemGradingPointViewModel endGradingPointViewModel, bool doRemove = true)
		{
			IConcreteDimensioningViewModel concreteDimensioningVM = null;
			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in tableItemDimensioningViewModel.ConcreteDimensioningCollection)
			{
				// Only the exact point order matches here, unlike the master lookup.
				if (concreteDimensioningViewModel.StartGradingPointKey.Key == startGradingPointViewModel.Key.Key)
				{
					if (concreteDimensioningViewModel.EndGradingPointKey.Key == endGradingPointViewModel.Key.Key)
					{
						concreteDimensioningVM = concreteDimensioningViewModel;
						break;
					}
				}
			}

			if (concreteDimensioningVM != null)
			{
				bool success = tableItemDimensioningViewModel.RemoveConcreteDimensioningData(concreteDimensioningVM.ConcreteDimensioningData);
			}

			if (doRemove)
			{
				// A dimensioning left without ranges is removed from the table.
				if (!tableItemDimensioningViewModel.ConcreteDimensioningCollection.Any())
				{
					bool success = mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.RemoveItem(tableItemDimensioningViewModel);
				}
			}
		}

		/// <summary>
		/// Checks recursively if the given grading points are connected by the dependencies.
		/// </summary>
		/// <param name="directedDependencies">A mapping from grading points to their followers.</param>
		/// <param name="startGpKey">The key of the start grading point.</param>
		/// <param name="endGpKey">The key of the end grading point.</param>
		/// <param name="originKey">The key of the origin grading point.</param>
		/// <param name="visitedDependencies">The already checked dependencies.</param>
		/// <returns>False, if a cycle has been found.</returns>
		private static bool AreGpsFoundAsValidDependenceInList(List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> directedDependencies, Key16 startGpKey, Key16 endGpKey, Key16 originKey, List<KeyValuePair<Key16, Key16>> visitedDependencies = null)
		{
			if (visitedDependencies == null)
			{
				visitedDependencies = new List<KeyValuePair<Key16, Key16>>();
			}

			KeyValuePair<Key16, Key16> gpAndDependency = new KeyValuePair<Key16, Key16>(startGpKey, endGpKey);

			// A visited pair stops the recursion, so cyclic dependency lists still terminate.
			if (visitedDependencies.Contains(gpAndDependency))
			{
				return true;
			}

			visitedDependencies.Add(gpAndDependency);

			foreach (KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> currentDependency in directedDependencies)
			{
				// Reaching the origin from the current end means the new range would close a
				// cycle.
				if ((endGpKey.Key == currentDependency.Value.Key.Key && originKey.Key == currentDependency.Key.Key.Key)
					|| (endGpKey.Key == currentDependency.Key.Key.Key && originKey.Key == currentDependency.Value.Key.Key))
				{
					return false;
				}

				// The walk follows pairs in both orders but never steps straight back to the point
				// it came from.
				if (endGpKey.Key == currentDependency.Key.Key.Key && startGpKey.Key != currentDependency.Value.Key.Key)
				{
					if (!AreGpsFoundAsValidDependenceInList(
						directedDependencies,
						currentDependency.Key.Key,
						currentDependency.Value.Key,
						originKey,
						visitedDependencies))
					{
						return false;
					}

					continue;
				}

				if (endGpKey.Key == currentDependency.Value.Key.Key && startGpKey.Key != currentDependency.Key.Key.Key)
				{
					if (!AreGpsFoundAsValidDependenceInList(
						directedDependencies,
						currentDependency.Value.Key,
						currentDependency.Key.Key,
						originKey,
						visitedDependencies))
					{
						return false;
					}
				}
			}

			return true;
		}

		#endregion - Methods -
	}
}
