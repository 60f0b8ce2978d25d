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
		private readonly ApplicationController mApplicationController;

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
		public MeasurementBusiness(ApplicationController mApplicationController)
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
			ITableItemRefPositionInfoBaseViewModel startGpPosition = startGp.GetPositionInfo(shapeDataVM.FabricDescriptionViewModel.UserSizeViewModel);
			ITableItemRefPositionInfoBaseViewModel endGpPosition = endGp.GetPositionInfo(shapeDataVM.FabricDescriptionViewModel.UserSizeViewModel);

			// True when the start lies left of, or above, the end in the user size; equal
			// coordinates count as not valid.
			bool isValid = false;

			if (isHorizontal)
			{
				if (startGpPosition.GetFirstPoint().X < endGpPosition.GetFirstPoint().X)
				{
					isValid = true;
				}
			}
			else if (startGpPosition.GetFirstPoint().Y < endGpPosition.GetFirstPoint().Y)
			{
				isValid = true;
			}

			foreach (IShapeSizeItemViewModel shape in shapeDataVM.GetAllShapeViewModels())
			{
				// The user size defines the expected order and is never corrected itself.
				if (shape == shapeDataVM.FabricDescriptionViewModel.UserSizeViewModel)
				{
					continue;
				}

				startGpPosition = startGp.GetPositionInfo(shape);
				endGpPosition = endGp.GetPositionInfo(shape);

				if (isHorizontal)
				{
					// Skips sizes whose order already agrees with the user size, for example
					// start.X = 2 and end.X = 5 while the user size also has start left of end; a
					// tie never triggers a correction.
					if (!((startGpPosition.GetFirstPoint().X > endGpPosition.GetFirstPoint().X) && isValid)
						&& !((startGpPosition.GetFirstPoint().X < endGpPosition.GetFirstPoint().X) && !isValid))
					{
						continue;
					}

					// When one point sits on the right border, the other one is taken as the point
					// that moved, so that point is fixed in order relative to the border point.
					if (startGpPosition.IsRightmostPoint())
					{
						mApplicationController.TableItemGradingPointViewModelMirrored.FixVerticalGradingPointOrderOfShapeDataSets(endGp, startGp, isHorizontal, shape);
					}
					else if (endGpPosition.IsRightmostPoint())
					{
						mApplicationController.TableItemGradingPointViewModelMirrored.FixVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
					else
					{
						// In this case it is not possible to recognize automatically which gp has been moved.
						mApplicationController.TableItemGradingPointViewModelMirrored.SwitchVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
				}
				else
				{
					// Same agreement test as the horizontal case, on the Y coordinate.
					if (!((startGpPosition.GetFirstPoint().Y > endGpPosition.GetFirstPoint().Y) && isValid)
						&& !((startGpPosition.GetFirstPoint().Y < endGpPosition.GetFirstPoint().Y) && !isValid))
					{
						continue;
					}

					// For vertical ranges the lowest point plays the role the rightmost point
					// plays horizontally.
					if (startGpPosition.IsLowestPoint())
					{
						mApplicationController.TableItemGradingPointViewModelMirrored.FixVerticalGradingPointOrderOfShapeDataSets(endGp, startGp, isHorizontal, shape);
					}
					else if (endGpPosition.IsLowestPoint())
					{
						mApplicationController.TableItemGradingPointViewModelMirrored.FixVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
					}
					else
					{
						// In this case it is not possible to recognize automatically which gp has been moved.
						mApplicationController.TableItemGradingPointViewModelMirrored.SwitchVerticalGradingPointOrderOfShapeDataSets(startGp, endGp, isHorizontal, shape);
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
				tableItemDimensioningViewModel.SizeSpecificDimensioningViewModels.FirstOrDefault(data => data.ShapeSizeItemViewModel == shapeSizeItemViewModel);

			// Every dimensioning is expected to carry one size-specific entry per size; a missing
			// one is reported instead of being silently ignored.
			if (sizeSpecificDimensioning == null)
			{
				throw new MessageException(string.Format(
					"Dimensioning with concrete size could not be found: '{0}','{1}'",
					shapeSizeItemViewModel.Name,
					tableItemDimensioningViewModel.Id));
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
				double densityFactor = GetDensityFactor(tableItemDimensioningViewModel.TableItemFabricPieceViewModel, tableItemDimensioningViewModel.IsHorizontalDimensioning);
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
				tableItemDimensioningViewModel.SizeSpecificDimensioningViewModels.FirstOrDefault(data => data.ShapeSizeItemViewModel == shapeSizeItemViewModel);

			if (sizeSpecificDimensioning == null)
			{
				throw new MessageException(string.Format(
					"Dimensioning with concrete size could not be found: '{0}','{1}'",
					shapeSizeItemViewModel.Name,
					tableItemDimensioningViewModel.Id));
			}

			// Stitches are the entered value here and centimetres are derived from them, the
			// reverse of SetCorrectionInCm.
			short oldCorrectionInStitches = sizeSpecificDimensioning.CorrectionInStitches;

			if (!oldCorrectionInStitches.Equals(newValue))
			{
				// Set the correction.
				sizeSpecificDimensioning.CorrectionInStitches = newValue;

				double densityFactor = GetDensityFactor(tableItemDimensioningViewModel.TableItemFabricPieceViewModel, tableItemDimensioningViewModel.IsHorizontalDimensioning);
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
			mModifiedShapeDataViewModel = newDimensioningParameter.ReferenceItem.ShapeDataViewModel;
			mTableItemChangedInfos = new List<TableItemChangedInfo>();

			bool isMeasurementRef = newDimensioningParameter.ReferenceItem.IsMeasurement;

			// The range dimensioning already placed between the same two points in the same
			// direction is removed first, so a range is never dimensioned twice.
			if (newDimensioningParameter.ReplaceRangeDimensioning)
			{
				IConcreteDimensioningViewModel concreteDimensioningViewModel =
					GetRangeDimensioning(
						newDimensioningParameter.NewStartGps,
						newDimensioningParameter.NewEndGps,
						newDimensioningParameter.IsHorizontal);

				if (concreteDimensioningViewModel != null)
				{
					UpdateDimensioningHelper(concreteDimensioningViewModel, true, true);
				}
			}

			ITableItemFabricPieceViewModel fabricPieceViewModel = newDimensioningParameter.NewStartGps.TableItemFabricPieceViewModel;

			// Look for an existing dimensioning.
			ITableItemDimensioningViewModel dimensioningViewModelFound = null;
			// One dimensioning exists per fabric piece and reference item; a new range is added to
			// it as a further concrete dimensioning.
			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				if (dimensioningViewModel.TableItemFabricPieceViewModel == fabricPieceViewModel)
				{
					if (isMeasurementRef)
					{
						if (dimensioningViewModel.ReferenceMeasurementViewModelId.Equals(newDimensioningParameter.ReferenceItem.Id))
						{
							// A reference item may be used only in one direction per fabric piece;
							// a conflicting direction is rejected.
							if (dimensioningViewModel.IsHorizontalDimensioning != newDimensioningParameter.IsHorizontal)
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
							dimensioningViewModel.ReferenceFormulaViewModelId.Equals(newDimensioningParameter.ReferenceItem.Id))
						{
							if (dimensioningViewModel.IsHorizontalDimensioning != newDimensioningParameter.IsHorizontal)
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
			ITableDimensioningViewModel tableDimensioningViewModel = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel;
			if (dimensioningViewModelFound == null)
			{
				// The table hands out the invalid key when no more dimensionings may be created.
				ITableItemRefDimensioning newDimensioningData = tableDimensioningViewModel.CreateNewDimensioning();

				// Restrict number of dimensionings.
				if (newDimensioningData.Id.Key == Key16.CINVALID.Key)
				{
					// No error message needed, because this is not an error.
					return null;
				}

				// The new dimensioning is bound to the piece of the start grading point.
				newDimensioningData.TablePieceKey = fabricPieceViewModel.Id;
				newDimensioningData.IsHorizontal = newDimensioningParameter.IsHorizontal;
				if (isMeasurementRef)
				{
					newDimensioningData.ReferenceMeasurementKey = newDimensioningParameter.ReferenceItem.Id;
				}
				else
				{
					newDimensioningData.ReferenceFormulaKey = newDimensioningParameter.ReferenceItem.Id;
				}

				// Initialize the correction.
				foreach (IShapeSizeItemViewModel shapeViewModel in mModifiedShapeDataViewModel.GetAllShapeViewModels())
				{
					// First throws if a size has no entry, which means the table created one entry
					// per size.
					ISizeSpecificDimensioningData sizeSpecificDimensioning =
						newDimensioningData.SizeSpecificDimensioningData.First(
							data => data.ShapeKey == shapeViewModel.Id);

					// Without a given correction the entries keep the values the table created
					// them with.
					if (newDimensioningParameter.CorrectionInStitches.HasValue)
					{
						double densityFactor = GetDensityFactor(fabricPieceViewModel, newDimensioningParameter.IsHorizontal);
						sizeSpecificDimensioning.CorrectionInStitches = newDimensioningParameter.CorrectionInStitches.Value;

						// Centimetres are derived from the stored stitches with the same factor
						// used elsewhere, e.g. 4 stitches at 2 per cm give 2 cm.
						double correctionInCm = sizeSpecificDimensioning.CorrectionInStitches / densityFactor;
						sizeSpecificDimensioning.CorrectionInCm = correctionInCm;
					}
				}

				dimensioningViewModelFound = tableDimensioningViewModel.AddDimensioning(newDimensioningData);
			}

			IConcreteDimensioningData concreteDimensioningData = dimensioningViewModelFound.AddConcreteDimensioningData();

			// Copy based data.
			concreteDimensioningData.TableStartGpKey = newDimensioningParameter.NewStartGps.Id;
			concreteDimensioningData.TableEndGpKey = newDimensioningParameter.NewEndGps.Id;

			concreteDimensioningData.UpdateRange = newDimensioningParameter.UpdateRange;

			// A given distance wins; otherwise it is measured between the points in the user size.
			if (newDimensioningParameter.Distance.HasValue)
			{
				concreteDimensioningData.Distance = newDimensioningParameter.Distance.Value;
			}
			else
			{
				ISingleShapeViewModel singleShapeViewModel = newDimensioningParameter.NewStartGps
					.GetPositionInfo(mModifiedShapeDataViewModel.FabricDescriptionViewModel.UserSizeViewModel)
					.SingleShapeViewModel;

				double distance = mApplicationController.ShapeBusiness.DistanceBetweenGradingPoints(
					singleShapeViewModel,
					newDimensioningParameter.NewStartGps,
					newDimensioningParameter.NewEndGps,
					newDimensioningParameter.IsHorizontal,
					false);
				concreteDimensioningData.Distance = distance;
			}

			dimensioningViewModelFound.AddConcreteDimensioning(concreteDimensioningData);

			// The first concrete dimensioning is the master.
			if (dimensioningViewModelFound.ConcreteDimensioningViewModels.Count == 1)
			{
				concreteDimensioningData.IsMasterDimensioning = true;
			}

			// Every size gets a change entry because the new range affects the piece in all sizes.
			foreach (IShapeSizeItemViewModel shapeViewModel in mModifiedShapeDataViewModel.GetAllShapeViewModels())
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
			foreach (ISingleShapeViewModel singleShapeViewModel in itemsToRemoveList.SelectMany(x => x.TableItemDimensioningViewModel.TableItemFabricPieceViewModel.SingleShapeViewModels).Distinct())
			{
				mApplicationController.ShapeBusiness.UpdateAllShapesInAllWindows(singleShapeViewModel, true, true, true, null);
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

			list.AddRange(mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				if (!dimensioningViewModel.IsReferenceMeasurement)
				{
					continue;
				}

				// Only a reference used in the other direction on this piece is excluded; use in
				// the same direction stays selectable to add more ranges.
				if (dimensioningViewModel.TableItemFabricPieceViewModel == tableItemFabricPieceViewModel)
				{
					if (dimensioningViewModel.IsHorizontalDimensioning != isHorizontal)
					{
						list.Remove(dimensioningViewModel.ReferenceMeasurementViewModel);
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

			list.AddRange(mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				if (!dimensioningViewModel.IsReferenceFormula)
				{
					continue;
				}

				if (dimensioningViewModel.TableItemFabricPieceViewModel == tableItemFabricPieceViewModel)
				{
					// Same rule as for measurements: a formula already used in the other direction
					// on this piece is removed from the choice.
					if (dimensioningViewModel.IsHorizontalDimensioning != isHorizontal)
					{
						list.Remove(dimensioningViewModel.ReferenceFormulaViewModel);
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
			ITableItemRefMeasurement newMeasurementData = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.CreateNewMeasurement();

			return CreateNewMeasurement(shapeViewModel, newMeasurementName, newMeasurementData.Id);
		}

		/// <summary>
		/// Removes a formula.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula.</param>
		public void RemoveFormula(ITableItemFormulaViewModel tableItemFormulaViewModel)
		{
			mModifiedShapeDataViewModel = tableItemFormulaViewModel.ShapeDataViewModel;

			bool success =
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.RemoveFormula(tableItemFormulaViewModel);

			ReadOnlyObservableCollection<ITableItemFormulaViewModel> formulaList = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas;

			// Positions are renumbered from 0 in their current order so they stay gapless after
			// the removal; e.g. 0,1,3 become 0,1,2.
			List<ITableItemFormulaViewModel> modifiedFormulaList = formulaList.OrderBy(item => item.Position).ToList();
			success = modifiedFormulaList.Remove(tableItemFormulaViewModel);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedFormulaList.Count;
				offset++)
			{
				modifiedFormulaList[offset].Position = offset;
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
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.RemoveMeasurement(tableItemMeasurementViewModel);

			ReadOnlyObservableCollection<ITableItemMeasurementViewModel> measurementList =
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements;

			List<ITableItemMeasurementViewModel> modifiedMeasurementList =
				measurementList.OrderBy(item => item.Position).ToList();
			// Renumbering mirrors RemoveFormula; unlike it, this method does not serialize.
			success = modifiedMeasurementList.Remove(tableItemMeasurementViewModel);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedMeasurementList.Count;
				offset++)
			{
				modifiedMeasurementList[offset].Position = offset;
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
			IConcreteDimensioningViewModel dimensioningViewModelFound = tableItemDimensioningViewModel.ConcreteDimensioningViewModels.FirstOrDefault(
				concreteDimensioningViewModel =>
					(concreteDimensioningViewModel.TableStartGpKey.Key == startGradingPointViewModel.Id.Key
						&& concreteDimensioningViewModel.TableEndGpKey.Key == endGradingPointViewModel.Id.Key)
					|| (concreteDimensioningViewModel.TableStartGpKey.Key == endGradingPointViewModel.Id.Key
						&& concreteDimensioningViewModel.TableEndGpKey.Key == startGradingPointViewModel.Id.Key));

			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in tableItemDimensioningViewModel.ConcreteDimensioningViewModels)
			{
				// Exactly one concrete dimensioning becomes master; if no range matches, all lose
				// the flag.
				concreteDimensioningViewModel.IsMasterDimensioning = dimensioningViewModelFound == concreteDimensioningViewModel;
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
			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel1 in concreteDimensioningViewModel.TableItemDimensioningViewModel.ConcreteDimensioningViewModels)
			{
				if (selectedConcreteDimensioningViewModel == concreteDimensioningViewModel1)
				{
					concreteDimensioningViewModel1.IsMasterDimensioning = true;
				}
				else
				{
					concreteDimensioningViewModel1.IsMasterDimensioning = false;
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
			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in tableItem.ShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.ToList())
			{
				// Go through the list of references, and search for the updated item.
				foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReference in tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.ToList())
				{
					Key16 key = usedMeasurementOrFormulaReference.Key;
					if (key.Equals(tableItem.Id))
					{
						// The formula is rebuilt once per matching reference, so a formula naming
						// the item twice is rebuilt twice.
						UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.Formula);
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
			source.ShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas;

			List<ITableItemFormulaViewModel> modifiedFormulaList =
				formulaList.OrderBy(item => item.Position).ToList();

			// Removed before inserting so the target index refers to the list without the source;
			// a target position past the end throws.
			modifiedFormulaList.Remove(source);

			// The target keeps its old position index, which may be off by one when the source
			// stood before it.
			modifiedFormulaList.Insert(target.Position, source);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedFormulaList.Count;
				offset++)
			{
				modifiedFormulaList[offset].Position = offset;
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
			source.ShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements;

			List<ITableItemMeasurementViewModel> modifiedMeasurementList =
				measurementList.OrderBy(item => item.Position).ToList();

			modifiedMeasurementList.Remove(source);

			modifiedMeasurementList.Insert(target.Position, source);

			// Update reference numbers.
			for (ushort offset = 0;
				offset < modifiedMeasurementList.Count;
				offset++)
			{
				modifiedMeasurementList[offset].Position = offset;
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
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.CreateNewFormula();
			newFormulaData.Name = newFormulaName;
			// A new formula goes to the end: one past the highest position, or 0 for an empty
			// table.
			if (mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.Any())
			{
				newFormulaData.Position =
					mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.Max(item => item.Position) + 1;
			}
			else
			{
				newFormulaData.Position = 0;
			}

			ITableItemFormulaViewModel newTableItemFormulaViewModel =
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.AddFormula(newFormulaData);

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

			foreach (ITableItemDimensioningViewModel tableItemDimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				// Only references of the same kind are compared, so a formula never matches a
				// measurement id.
				if (tableItemDimensioningViewModel.IsReferenceMeasurement == tableItemRefMeasurementOrFormulaBaseViewModel.IsMeasurement)
				{
					if (tableItemDimensioningViewModel.ReferenceMeasurementViewModel == tableItemRefMeasurementOrFormulaBaseViewModel)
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
			fabricPieceViewModels.AddRange(mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableItemRefShapeBodyViewModel.FabricPieceViewModel);

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				if (tableItemDimensioningViewModel.ReferenceMeasurementViewModel != null
					&& tableItemDimensioningViewModel.ReferenceMeasurementViewModel == dimensioningViewModel.ReferenceMeasurementViewModel
					|| tableItemDimensioningViewModel.ReferenceFormulaViewModel != null
					&& tableItemDimensioningViewModel.ReferenceFormulaViewModel == dimensioningViewModel.ReferenceFormulaViewModel)
				{
					// A piece is offered for the copy unless the same reference is already used
					// there in the other direction.
					if (tableItemDimensioningViewModel.TableItemFabricPieceViewModel != dimensioningViewModel.TableItemFabricPieceViewModel)
					{
						if (tableItemDimensioningViewModel.IsHorizontalDimensioning != dimensioningViewModel.IsHorizontalDimensioning)
						{
							fabricPieceViewModels.Remove(dimensioningViewModel.TableItemFabricPieceViewModel);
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
			if (!isHorizontal && startGradingPointViewModel.IsReferenceGpAfterPatternPart && mirroredStartGradingPoint == endGradingPointViewModel)
			{
				return true;
			}

			ITableItemFabricPieceViewModel theFabricPiece = startGradingPointViewModel.TableItemFabricPieceViewModel;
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

				IShapeSizeItemViewModel basicShape = mModifiedShapeDataViewModel.FabricDescriptionViewModel.UserSizeViewModel;
				ITableItemRefPositionInfoBaseViewModel startGpInBasicDimensioning = mApplicationController.GradingPointBusiness.GetPositionInfo(startGradingPointViewModel, basicShape);
				ITableItemRefPositionInfoBaseViewModel endGpInBasicDimensioning = mApplicationController.GradingPointBusiness.GetPositionInfo(endGradingPointViewModel, basicShape);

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

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas)
			{
				UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.Formula);
			}

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas)
			{
				string formula = FormatUnitValues(tableItemFormulaViewModel.Formula, mModifiedShapeDataViewModel.FabricDescriptionViewModel.XmlGlobalDataViewModel.IsMetric);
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
			ITableItemRefFormula newFormulaData = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.CreateNewFormula();
			newFormulaData.Id = id;
			newFormulaData.Name = newFormulaName;

			ReadOnlyObservableCollection<ITableItemFormulaViewModel> formulas = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas;
			newFormulaData.Position = formulas.Any() ? formulas.Max(item => item.Position) + 1 : 0;

			return mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.AddFormula(newFormulaData);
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
			ITableItemRefMeasurement newMeasurementData = shapeViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.CreateNewMeasurement();
			newMeasurementData.Id = id;
			newMeasurementData.IsUserDefined = true;
			newMeasurementData.Name = newMeasurementName;

			if (shapeViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.Count == 0)
			{
				newMeasurementData.Position = 0;
			}
			else
			{
				newMeasurementData.Position =
					shapeViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.Max(item => item.Position) + 1;
			}

			return shapeViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.AddMeasurement(newMeasurementData);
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

			foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in shapeViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas)
			{
				UpdateFormulaExpression(tableItemFormulaViewModel, tableItemFormulaViewModel.Formula);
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

				if (!AreGpsFoundAsValidDependenceInList(dependencies, startGp.Id, newEndGp.Id, endGp.Id, null))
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
			ushort startKey = startGradingPointViewModel.Id.Key;
			ushort endKey = endGradingPointViewModel.Id.Key;
			ushort currentStartKey = currentStartGp.Id.Key;
			ushort currentEndKey = currentEndGp.Id.Key;

			if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
			{
				return true;
			}

			// A reference end point is also compared through the key of its mirror dependency.
			if (endGradingPointViewModel.IsReferenceGpAfterPatternPart)
			{
				IGradingPointDependencyViewModel endMirrorDependency = endGradingPointViewModel.GradingPointDependencies.FirstOrDefault(x => x.IsMirrorDependency);
				if (endMirrorDependency != null && endMirrorDependency.TableItemGradingPointKey2.HasValue)
				{
					endKey = endMirrorDependency.TableItemGradingPointKey2.Value.Key;
				}

				if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
				{
					return true;
				}

				if (startGradingPointViewModel.IsReferenceGpAfterPatternPart)
				{
					// The mirror dependency is read from the end point here, not the start point.
					IGradingPointDependencyViewModel startMirrorDependency = endGradingPointViewModel.GradingPointDependencies.FirstOrDefault(x => x.IsMirrorDependency);
					if (startMirrorDependency != null && startMirrorDependency.TableItemGradingPointKey2.HasValue)
					{
						startKey = startMirrorDependency.TableItemGradingPointKey2.Value.Key;
					}

					if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
					{
						return true;
					}

					// The mirrored start is finally paired with the original end key.
					endKey = endGradingPointViewModel.Id.Key;
					if (AreSameConnection(startKey, endKey, currentStartKey, currentEndKey))
					{
						return true;
					}
				}
			}
			else if (startGradingPointViewModel.IsReferenceGpAfterPatternPart)
			{
				// Here too the mirror dependency of the end point supplies the start key.
				IGradingPointDependencyViewModel startMirrorDependency = endGradingPointViewModel.GradingPointDependencies.FirstOrDefault(x => x.IsMirrorDependency);
				if (startMirrorDependency != null && startMirrorDependency.TableItemGradingPointKey2.HasValue)
				{
					startKey = startMirrorDependency.TableItemGradingPointKey2.Value.Key;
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
			List<ITableItemDimensioningViewModel> dependentDimensioningViewModels = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings
			.Where(dimensioningViewModel => dimensioningViewModel.TableItemFabricPieceViewModel == fabricPieceViewModel && dimensioningViewModel.IsHorizontalDimensioning == isHorizontal).ToList();

			// Create a list with every dependence of the horizontal or vertical dimensioningViewModels.
			List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> initialDirectedDependencies = dependentDimensioningViewModels.SelectMany(x => x.ConcreteDimensioningViewModels, (x, y) => new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(y.TableStartGpViewModel, y.TableEndGpViewModel)).ToList();
			// Two copies of the same pairs: the first stays fixed as the source for tapering, the
			// second grows with derived links.
			List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> directedDependenciesOfFabricPart = dependentDimensioningViewModels.SelectMany(x => x.ConcreteDimensioningViewModels, (x, y) => new KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>(y.TableStartGpViewModel, y.TableEndGpViewModel)).ToList();

			// Loop through every gradingpoint of our fabricPiece.
			foreach (ITableItemGradingPointViewModel gradingPoint in fabricPieceViewModel.TableItemGradingPointViewModels)
			{
				// Only linked grading points add implicit dependencies.
				if (gradingPoint.GradingPointDependencies.Any(x => x.DependencyType == GradingPointDependencyType.Linked))
				{
					IEnumerable<IGradingPointDependencyViewModel> existingDependencies = gradingPoint.GradingPointDependencies.Where(
						gpDependence => gpDependence.DependencyType == GradingPointDependencyType.Linked);

					foreach (IGradingPointDependencyViewModel dependency in existingDependencies)
					{
						// A link in both directions without a second point is skipped.
						if (dependency.StitchDirection == StitchDirection.Both)
						{
							if (!dependency.TableItemGradingPointKey2.HasValue)
							{
								continue;
							}
						}

						ITableItemGradingPointViewModel followerGpViewModel1 = dependency.NextGradingPoint;
						ITableItemGradingPointViewModel followerGpViewModel2 = dependency.PreviousGradingPoint;

						// The link joins the point, its next and its previous point; a link in the
						// current direction ties all three together.
						if (followerGpViewModel1 != null && followerGpViewModel2 != null)
						{
							// Setup new mirrored dependencies for checking in the Horizontal or Vertical case.
							if (dependency.StitchDirection == StitchDirection.Horizontal & isHorizontal
									|| dependency.StitchDirection == StitchDirection.Vertical && !isHorizontal)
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
					mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(item =>
					string.Equals(Constants.FORMULA_ID_PREFIX + item.Id.ToString(), name));

				ITableItemMeasurementViewModel tableItemMeasurementViewModel =
					mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(item =>
					string.Equals(Constants.MEASUREMENT_ID_PREFIX + item.Id.ToString(), name));

				// References are looked up first by id form, then by plain name.
				if (tableItemFormulaViewModel == null)
				{
					tableItemFormulaViewModel = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(
						item => string.Equals(item.Name, name));
				}

				if (tableItemMeasurementViewModel == null)
				{
					tableItemMeasurementViewModel = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(
						item => string.Equals(item.Name, name));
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
			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.Dimensionings)
			{
				if (dimensioningViewModel.IsHorizontalDimensioning == isHorizontal)
				{
					foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in dimensioningViewModel.ConcreteDimensioningViewModels)
					{
						// Both point orders count as the same range.
						if (concreteDimensioningViewModel.TableStartGpKey.Key == gp1.Id.Key
							&& concreteDimensioningViewModel.TableEndGpKey.Key == gp2.Id.Key)
						{
							return concreteDimensioningViewModel;
						}

						if (concreteDimensioningViewModel.TableStartGpKey.Key == gp2.Id.Key
							&& concreteDimensioningViewModel.TableEndGpKey.Key == gp1.Id.Key)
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
					item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(measurement =>
						string.Equals(measurement.Name, name));
					if (item == null)
					{
						item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(measurement =>
							string.Equals(Constants.MEASUREMENT_ID_PREFIX + measurement.Id.ToString(), name));
					}
				}
				else
				{
					item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(formula =>
						string.Equals(formula.Name, name));
					if (item == null)
					{
						item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(formula =>
							string.Equals(Constants.FORMULA_ID_PREFIX + formula.Id.ToString(), name));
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
					mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(x => string.Equals(x.NameOrDescription, description));
				if (item == null)
				{
					item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(x => string.Equals(x.NameOrDescription, description));
				}

				if (item != null)
				{
					string name = item.Name;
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

			if (startGradingPointViewModel.IsReferenceGpAfterPatternPart)
			{
				startGradingPointViewModel = mApplicationController.TableItemGradingPointViewModelMirrored.GetGradingPointByName(startGradingPointViewModel);
			}

			if (endGradingPointViewModel.IsReferenceGpAfterPatternPart)
			{
				endGradingPointViewModel = mApplicationController.TableItemGradingPointViewModelMirrored.GetGradingPointByName(endGradingPointViewModel);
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
			IShapeSizeItemViewModel userSize = mModifiedShapeDataViewModel.FabricDescriptionViewModel.UserSizeViewModel;
			ITableItemRefPositionInfoBaseViewModel positionInfo = mApplicationController.GradingPointBusiness.GetPositionInfo(point, userSize);

			// A shape mark is on the lowest line when its Y is below 1, a shape line when its line
			// position is 0.
			if (positionInfo.IsShapeMark)
			{
				if (((ITableItemShapeMarkViewModel)positionInfo).PositionY < 1)
				{
					return true;
				}
			}
			else if (((ITableItemShapeLineViewModel)positionInfo).LinePosition == 0)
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
				item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableMeasurementViewModel.Measurements.FirstOrDefault(x => x.Id.Equals(key));
			}
			else if (type == scFormulaPrefix)
			{
				item = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.FirstOrDefault(x => x.Id.Equals(key));
			}

			// An unknown parameter leaves Result unset; the value of the size held in
			// mUserSizeViewModel is used.
			if (item != null)
			{
				args.Result = item.SizeSpecificMeasurementOrFormulas.First(x => x.ShapeSizeItemViewModel == mUserSizeViewModel).LengthInCm;
			}
		}

		/// <summary>
		/// Creates the calculation expression of a formula.
		/// </summary>
		/// <param name="tableItemFormulaViewModel">The formula which should be updated.</param>
		private void UpdateExpessions(ITableItemFormulaViewModel tableItemFormulaViewModel)
		{
			string formula = tableItemFormulaViewModel.Formula;
			// Stored unit values are reduced to plain numbers so NCalc can parse them.
			List<string> unitValues = GetSetOfReferencedIds(formula, Constants.UNIT_VALUE_START).Distinct().ToList();

			formula = unitValues.Aggregate(
				formula,
				(current, value) => current.Replace(Constants.UNIT_VALUE_START + value + Constants.REFERENCE_END, value));

			// An unparsable formula keeps its previous NCalc expression.
			try
			{
				tableItemFormulaViewModel.NCalFormula = new NCalc.Expression(formula);
			}
			catch (Exception)
			{
				return;
			}

			foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormula in tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.ToList())
			{
				if (usedMeasurementOrFormula.IsFormulaReference)
				{
					ITableItemFormulaViewModel referencedFormula = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas.First(
						x => x.Id.Equals(usedMeasurementOrFormula.Key));

					// A referenced formula with a length below 0.1 in any size is recalculated
					// first; the stored minimum is 0.1, so this catches values never computed.
					if (referencedFormula.SizeSpecificMeasurementOrFormulaData.Any(x => x.LengthInCm < 0.1))
					{
						UpdateViewModel(referencedFormula);
					}
				}

				// A default of 0 is registered; the real value comes from OnParameterHandling.
				tableItemFormulaViewModel.NCalFormula.Parameters[usedMeasurementOrFormula.Key.ToString()] = 0;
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
			tableItemFormulaViewModel.FormulaStringError = new List<string>();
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
				tableItemFormulaViewModel.FormulaError = FormulaError.NoReferencedMeasurementFormulaFound;

				tableItemFormulaViewModel.FormulaStringError = invalidMeasurementsFound;

				return false;
			}

			foreach (ITableItemFormulaViewModel formulaViewModel in formulaClazzes)
			{
				// A formula naming itself is flagged but true is returned, leaving it unchanged.
				if (formulaViewModel == tableItemFormulaViewModel)
				{
					tableItemFormulaViewModel.FormulaError = FormulaError.NoReferencedMeasurementFormulaFound;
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
				tableItemFormulaViewModel.FormulaError = FormulaError.InvalidIdsFound;

				int index = GetErrorIdFromInvalidIdsExceptionMessage(exception.Message);

				List<string> stringError = new List<string>();

				if (index >= 0)
				{
					// The position from the message is shown one-based.
					index = index + 1;
					stringError.Add(index.ToString(CultureInfo.InvariantCulture));
				}

				stringError.Add(exception.Message);

				tableItemFormulaViewModel.FormulaStringError = stringError;

				return false;
			}

			calculatingFormula = FormatUnitValues(preparedUnformattedFormula, mModifiedShapeDataViewModel.FabricDescriptionViewModel.XmlGlobalDataViewModel.IsMetric);

			// References are rebuilt from scratch so removed ones disappear.
			tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences =
				new UsedMeasurementOrFormulaReference[0];

			foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item in allReferences)
			{
				string nameReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.Name);
				string descriptionReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.NameOrDescription);
				string idReference = string.Format(CultureInfo.InvariantCulture, Constants.MEASUREMENT_ID_REFERENCE_FORMAT, item.Id);
				if (item.IsFormula)
				{
					idReference = string.Format(CultureInfo.InvariantCulture, Constants.FORMULA_ID_REFERENCE_FORMAT, item.Id);
				}

				// Replace the name by the id.
				preparedUnformattedFormula = preparedUnformattedFormula.Replace(nameReference, idReference);

				// Replace name and id by the description for viewing.
				calculatingFormula = calculatingFormula.Replace(nameReference, descriptionReference);
				calculatingFormula = calculatingFormula.Replace(idReference, descriptionReference);

				// Look if the same reference is present already.
				if (!tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.Any(x => x.IsFormulaReference == item.IsFormula && x.Key.Equals(item.Id)))
				{
					List<UsedMeasurementOrFormulaReference> usedReferences =
						tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.ToList();

					// Mark that there is a reference now.
					usedReferences.Add(new UsedMeasurementOrFormulaReference(
						item.IsMeasurement,
						item.Id));

					tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences = usedReferences.ToArray();
				}
			}

			tableItemFormulaViewModel.CalculatingFormula = calculatingFormula;

			tableItemFormulaViewModel.Formula = preparedUnformattedFormula;

			// Values are computed before the error flag is cleared, so an evaluation error set
			// there is overwritten by NoFormulaError.
			UpdateViewModel(tableItemFormulaViewModel);

			tableItemFormulaViewModel.FormulaError = FormulaError.NoFormulaError;

			tableItemFormulaViewModel.FormulaStringError = new List<string>();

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

			string calculatingFormula = FormatUnitValues(unformattedFormula, mModifiedShapeDataViewModel.FabricDescriptionViewModel.XmlGlobalDataViewModel.IsMetric);

			foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item in allReferences)
			{
				string nameReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.Name);
				string descriptionReference = string.Format(CultureInfo.InvariantCulture, Constants.NAME_REFERENCE_FORMAT, item.NameOrDescription);
				string idReference = string.Format(CultureInfo.InvariantCulture, Constants.MEASUREMENT_ID_REFERENCE_FORMAT, item.Id);
				if (item.IsFormula)
				{
					idReference = string.Format(CultureInfo.InvariantCulture, Constants.FORMULA_ID_REFERENCE_FORMAT, item.Id);
				}

				// Unlike SetFormulaExpressionInternal, existing references are kept and the stored
				// formula is not replaced.
				unformattedFormula = unformattedFormula.Replace(nameReference, idReference);
				calculatingFormula = calculatingFormula.Replace(nameReference, descriptionReference);
				calculatingFormula = calculatingFormula.Replace(idReference, descriptionReference);

				if (!tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.Any(x => x.IsFormulaReference == item.IsFormula && x.Key.Equals(item.Id)))
				{
					List<UsedMeasurementOrFormulaReference> usedReferences =
						tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.ToList();

					usedReferences.Add(new UsedMeasurementOrFormulaReference(
						item.IsMeasurement,
						item.Id));

					tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences = usedReferences.ToArray();
				}
			}

			tableItemFormulaViewModel.CalculatingFormula = calculatingFormula;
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
					ITableItemFabricPieceViewModel fabricPieceViewModel = changeInfo.DimensioningViewModel.TableItemFabricPieceViewModel;
					foreach (ISingleShapeViewModel singleShapeViewModel in changeInfo.ShapeViewModel.GetAllSingleShapeViewModels())
					{
						if (singleShapeViewModel.TableItemFabricPieceViewModel == fabricPieceViewModel)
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
				Ignore ignoreMapping = mApplicationController.IgnoreMapping;

				mApplicationController.IgnoreMapping = Ignore.NONE;
				foreach (TableItemChangedInfo changeInfo in mTableItemChangedInfos.Where(x => x.IsMeasurementOrFormulaChanged))
				{
					List<ITableItemKnittingRangeViewModel> relevantData = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableKnittingRangeViewModel.TableItemKnittingRangeViewModels
						.Where(knittingRange => knittingRange.TopTableItemFabricPieceViewModel == changeInfo.GetFabricPieceViewModel()).ToList();
					relevantData.AddRange(mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableKnittingRangeViewModel.TableItemKnittingRangeViewModels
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

						foreach (IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel in currentTableItemKnittingRangeViewModel.TableItemKnittingRangePlacementViewModels)
						{
							mApplicationController.KnittingRangeBusiness.RecalculateBodyItem(knittingRangePlacementDataViewModel, true);

							singleShapeViewModels.Add(knittingRangePlacementDataViewModel.TableItemKnittingRangeViewModel.SingleShapeViewModel);
						}
					}
				}

				mApplicationController.IgnoreMapping = ignoreMapping;

				if (singleShapeViewModels.Any())
				{
					hasFoundRelevantDate = true;
					// Distinct makes each shape redraw once even when found by several changes.
					foreach (ISingleShapeViewModel singleShapeViewModel in singleShapeViewModels.Distinct())
					{
						mApplicationController.ShapeBusiness.UpdateAllShapesInAllWindows(singleShapeViewModel, true, true, true, null);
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

			foreach (ISizeSpecificMeasurementOrFormulaData pair in tableItemFormulaViewModel.SizeSpecificMeasurementOrFormulaData)
			{
				// A size without a shape gives null, which UpdateInternalValue would dereference.
				IShapeSizeItemViewModel shapeSizeItemViewModel = mModifiedShapeDataViewModel.GetAllShapeViewModels().FirstOrDefault(x => x.Id == pair.ShapeKey);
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
			if (tableItemFormulaViewModel.NCalFormula == null)
			{
				return;
			}

			// The handler is attached only for this evaluation and removed afterwards, so it never
			// fires twice.
			tableItemFormulaViewModel.NCalFormula.EvaluateParameter += this.OnParameterHandling;

			// valid formula expression?
			try
			{
				double newValue = Convert.ToDouble(tableItemFormulaViewModel.NCalFormula.Evaluate());
				this.UpdateInternalValue(
					tableItemFormulaViewModel,
					shapeSizeItemViewModel,
					newValue);
			}
			catch (Exception exception)
			{
				tableItemFormulaViewModel.FormulaError = FormulaError.InvalidFormulaExpressionDetected;

				int index = GetErrorIdFromInvalidIdsExceptionMessage(exception.Message);

				List<string> stringError = new List<string>();
				if (index >= 0)
				{
					stringError.Add(index.ToString(CultureInfo.InvariantCulture));
				}

				stringError.Add(exception.Message);

				tableItemFormulaViewModel.FormulaStringError = stringError;
			}

			// Detaching also after an error keeps handlers from piling up on the shared
			// expression.
			tableItemFormulaViewModel.NCalFormula.EvaluateParameter -= this.OnParameterHandling;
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
				mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel;
			bool isMeasurement = tableItemRefMeasurementOrFormula.IsMeasurement;

			ISizeSpecificMeasurementOrFormulaData item =
				tableItemRefMeasurementOrFormula.SizeSpecificMeasurementOrFormulaData.First(
					data => data.ShapeKey == shapeSizeItemViewModel.Id);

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
					measurementViewModel.Dimensionings.Where(
						dimensioningData =>
						dimensioningData.ReferenceFormulaViewModelId.Equals(tableItemRefMeasurementOrFormula.Id));

				// The formula filter above is replaced for measurements, since each kind keys
				// dimensionings by its own id.
				if (isMeasurement)
				{
					allRelatedDimensioningsInThisShapeModel =
						measurementViewModel.Dimensionings.Where(
							dimensioningData =>
							dimensioningData.ReferenceMeasurementViewModelId.Equals(tableItemRefMeasurementOrFormula.Id));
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
				foreach (ITableItemFormulaViewModel tableItemFormulaViewModel in mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableFormulaViewModel.Formulas)
				{
					// Dependent formulas are recalculated, which can recurse through further
					// formulas.
					if (tableItemFormulaViewModel.UsedMeasurementOrFormulaReferences.Any(x => x.IsFormulaReference == tableItemRefMeasurementOrFormula.IsFormula && x.Key.Equals(tableItemRefMeasurementOrFormula.Id)))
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
			foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in tableItemDimensioningViewModel.ConcreteDimensioningViewModels)
			{
				// Only the exact point order matches here, unlike the master lookup.
				if (concreteDimensioningViewModel.TableStartGpKey.Key == startGradingPointViewModel.Id.Key)
				{
					if (concreteDimensioningViewModel.TableEndGpKey.Key == endGradingPointViewModel.Id.Key)
					{
						concreteDimensioningVM = concreteDimensioningViewModel;
						break;
					}
				}
			}

			if (concreteDimensioningVM != null)
			{
				bool success = tableItemDimensioningViewModel.RemoveConcreteDimensionData(concreteDimensioningVM.ConcreteDimensioningData);
			}

			if (doRemove)
			{
				// A dimensioning left without ranges is removed from the table.
				if (!tableItemDimensioningViewModel.ConcreteDimensioningViewModels.Any())
				{
					bool success = mModifiedShapeDataViewModel.FabricDescriptionViewModel.TableDimensioningViewModel.RemoveDimensioning(tableItemDimensioningViewModel);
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
				if ((endGpKey.Key == currentDependency.Value.Id.Key && originKey.Key == currentDependency.Key.Id.Key)
					|| (endGpKey.Key == currentDependency.Key.Id.Key && originKey.Key == currentDependency.Value.Id.Key))
				{
					return false;
				}

				// The walk follows pairs in both orders but never steps straight back to the point
				// it came from.
				if (endGpKey.Key == currentDependency.Key.Id.Key && startGpKey.Key != currentDependency.Value.Id.Key)
				{
					if (!AreGpsFoundAsValidDependenceInList(
						directedDependencies,
						currentDependency.Key.Id,
						currentDependency.Value.Id,
						originKey,
						visitedDependencies))
					{
						return false;
					}

					continue;
				}

				if (endGpKey.Key == currentDependency.Value.Id.Key && startGpKey.Key != currentDependency.Key.Id.Key)
				{
					if (!AreGpsFoundAsValidDependenceInList(
						directedDependencies,
						currentDependency.Value.Id,
						currentDependency.Key.Id,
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
