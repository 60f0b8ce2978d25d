namespace Lanvemex.Vision.Business
{
	#region - Using Directives -

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Lanvemex.Components.Business;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Native;
	using Lanvemex.Components.ViewModelFactory;

	#endregion - Using Directives -

	/// <summary>
	/// MeasurementBusiness implementation.
	/// </summary>
	internal sealed partial class MeasurementBusiness
	{
		#region - Methods -

		/// <summary>
		/// Converts the unit values of a formula into their displayed form.
		/// </summary>
		/// <param name="formula">The formula expression.</param>
		/// <param name="isMetric">Specifies if metric units are used.</param>
		/// <returns>The formula with displayed unit values.</returns>
		internal static string FormatUnitValues(string formula, bool isMetric)
		{
			double value = default(double);

			foreach (string unitValue in GetSetOfReferencedIds(formula, Constants.UNIT_VALUE_START).Distinct().ToList())
			{
				if (double.TryParse(unitValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					// Stored values are centimetres; imperial display divides by the cm-per-inch
					// constant.
					value = isMetric ? value : value / Constants.CM_PER_INCH;
					string displayedValue = string.Format(CultureInfo.InvariantCulture, Constants.UNIT_DISPLAY_FORMAT, value, isMetric ? Constants.UNIT_METRIC : Constants.UNIT_IMPERIAL);
					string storedValue = Constants.UNIT_VALUE_START + unitValue + Constants.REFERENCE_END;
					formula = formula.Replace(storedValue, displayedValue);
				}
			}

			return formula;
		}

		/// <summary>
		/// Recalculates the corrections in stitches of all dimensionings.
		/// </summary>
		/// <param name="shapeViewModel">The shape.</param>
		internal void RecalculateCorrectionsInStitches(IShapeDataViewModel shapeViewModel)
		{
			mModifiedShapeDataViewModel = shapeViewModel;

			foreach (ITableItemDimensioningViewModel dimensioningViewModel in mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
			{
				foreach (ISizeSpecificDimensioningViewModel sizeViewModel in dimensioningViewModel.SizeSpecificDimensioningCollection)
				{
					// The factor is the same for all sizes of a dimensioning.
					double densityFactor = GetDensityFactor(dimensioningViewModel.FabricPieceViewModel, dimensioningViewModel.IsHorizontal);

					// Convert cm into stitches, based on density.
					short correctionInStitches = (short)Math.Round(sizeViewModel.CorrectionInCm * densityFactor);
					sizeViewModel.CorrectionInStitches = correctionInStitches;
				}
			}
		}

		/// <summary>
		/// Updates a concrete dimensioning.
		/// </summary>
		/// <param name="concreteDimensioningViewModel">The dimensioning.</param>
		/// <param name="doRemove">If may be removed.</param>
		/// <param name="doSerializeData">If may be serialized.</param>
		internal void UpdateDimensioningHelper(IConcreteDimensioningViewModel concreteDimensioningViewModel, bool doRemove, bool doSerializeData)
		{
			if (concreteDimensioningViewModel != null)
			{
				// Active view.
				mModifiedShapeDataViewModel = concreteDimensioningViewModel.TableItemDimensioningViewModel.ShapeDataViewModel;
				ITableItemDimensioningViewModel dimensioningViewModel = concreteDimensioningViewModel.TableItemDimensioningViewModel;

				// Before removing the master, another range takes the flag so the dimensioning
				// keeps one.
				if (concreteDimensioningViewModel.IsMasterDimension)
				{
					IConcreteDimensioningViewModel concreteDimensioningViewModelFirst = dimensioningViewModel.ConcreteDimensioningCollection.FirstOrDefault(x => x != concreteDimensioningViewModel);

					if (concreteDimensioningViewModelFirst != null)
					{
						concreteDimensioningViewModelFirst.IsMasterDimension = true;
					}
				}

				bool success = dimensioningViewModel.RemoveConcreteDimensioningData(concreteDimensioningViewModel.ConcreteDimensioningData);

				if (doRemove)
				{
					if (!dimensioningViewModel.ConcreteDimensioningCollection.Any())
					{
						success = mModifiedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.RemoveItem(dimensioningViewModel);

						// Serialization runs only when the whole dimensioning was removed.
						if (doSerializeData)
						{
							mApplicationController.SerializeData(mModifiedShapeDataViewModel);
						}
					}
				}

				if (doSerializeData)
				{
					foreach (ISingleShapeViewModel singleShapeViewModel in dimensioningViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
					{
						mApplicationController.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
					}
				}
			}
		}

		/// <summary>
		/// Gets the position of an error from the message of a formula exception.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <returns>The position, or -1 if there is none.</returns>
		private static int GetErrorIdFromInvalidIdsExceptionMessage(string message)
		{
			int errorId = -1;

			if (message.Contains(Constants.ERROR_POSITION_MARKER))
			{
				// The position is the last part after the separator; a non-numeric last part gives
				// -1.
				if (!int.TryParse(message.Split(new[] { Constants.ERROR_POSITION_SEPARATOR }).Last(), out errorId))
				{
					errorId = -1;
				}
			}

			return errorId;
		}

		/// <summary>
		/// Replaces the unit values entered by the user by their stored form.
		/// </summary>
		/// <param name="formula">The formula expression.</param>
		/// <returns>The formula with stored unit values.</returns>
		private static string NormalizeUnitValues(string formula)
		{
			// Metric values are replaced first, then imperial ones.
			return ReplaceUnitValues(ReplaceUnitValues(formula, true), false);
		}

		/// <summary>
		/// Replaces the unit values of one unit by their stored form.
		/// </summary>
		/// <param name="formula">The formula expression.</param>
		/// <param name="isMetric">Specifies if metric values are replaced.</param>
		/// <returns>The formula with stored unit values.</returns>
		private static string ReplaceUnitValues(string formula, bool isMetric)
		{
			string unit = isMetric ? Constants.UNIT_METRIC : Constants.UNIT_IMPERIAL;
			string result = formula;
			double value = default(double);

			int index = result.IndexOf(unit, StringComparison.Ordinal);
			while (index != -1)
			{
				string unitText = result.Substring(index, unit.Length);
				string textBefore = result.Substring(0, index);
				string numberText = string.Empty;

				// Digits, dots and whitespace before the unit are collected backwards as the
				// number.
				for (int position = textBefore.Length - 1; position >= 0; position--)
				{
					if (!IsNumberChar(textBefore[position]))
					{
						break;
					}

					numberText = numberText.Insert(0, textBefore[position].ToString(CultureInfo.InvariantCulture));
				}

				// A unit with no number before it throws.
				if (!double.TryParse(numberText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					throw new MessageException("Invalid number: '" + numberText + "'");
				}

				// Imperial values are stored in centimetres by multiplying with the cm-per-inch
				// constant.
				value = isMetric ? value : value * Constants.CM_PER_INCH;
				string valueWithUnit = numberText + unitText;
				string storedValue = string.Format(CultureInfo.InvariantCulture, Constants.UNIT_VALUE_FORMAT, value);
				// Only this occurrence is replaced, and the loop searches again until no
				// unit text remains.
				int numberStart = index - numberText.Length;
				result = result.Substring(0, numberStart) + storedValue + result.Substring(numberStart + valueWithUnit.Length);

				index = result.IndexOf(unit, StringComparison.Ordinal);
			}

			return result;
		}

		/// <summary>
		/// Checks if a char can be part of a number.
		/// </summary>
		/// <param name="character">The char.</param>
		/// <returns>True, if the char can be part of a number.</returns>
		private static bool IsNumberChar(char character)
		{
			if (!char.IsDigit(character))
			{
				if (!char.IsWhiteSpace(character))
				{
					return character == '.';
				}
			}

			return true;
		}

		/// <summary>
		/// Checks if the new dimensioning between two reference grading points does not connect grading points which are already connected by their mirrored grading points.
		/// </summary>
		/// <param name="directedDependenciesOfFabricPart">A mapping from grading points to their followers.</param>
		/// <param name="currentStartGp">The gp at the start of the new dimensioning.</param>
		/// <param name="currentEndGp">The gp at the end of the new dimensioning.</param>
		/// <returns>True, if the new dimensioning does not lead to a cycle, otherwise False.</returns>
		private bool CheckIfNewDiretionedDependencyDoesNotCreateCycle(List<KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>> directedDependenciesOfFabricPart, ITableItemGradingPointViewModel currentStartGp, ITableItemGradingPointViewModel currentEndGp)
		{
			// Only a range between two reference points can repeat a mirrored connection.
			if (currentStartGp.HasMirroringDependency)
			{
				if (currentEndGp.HasMirroringDependency)
				{
					ITableItemGradingPointViewModel mirroredStartGradingPoint = mApplicationController.GradingPointBusiness.GetMirroredGradingPoint(currentStartGp);
					ITableItemGradingPointViewModel mirroredEndGradingPoint = mApplicationController.GradingPointBusiness.GetMirroredGradingPoint(currentEndGp);

					if (directedDependenciesOfFabricPart.Any(
						pair => (pair.Key == mirroredStartGradingPoint && pair.Value == mirroredEndGradingPoint)
							|| (pair.Value == mirroredStartGradingPoint && pair.Key == mirroredEndGradingPoint)))
					{
						return false;
					}

					// The start combined with the mirrored end is also rejected, and the next
					// check covers the reverse.
					if (directedDependenciesOfFabricPart.Any(
						pair => (pair.Key == currentStartGp && pair.Value == mirroredEndGradingPoint)
							|| (pair.Value == currentStartGp && pair.Key == mirroredEndGradingPoint)))
					{
						return false;
					}

					if (directedDependenciesOfFabricPart.Any(
						pair => (pair.Key == currentEndGp && pair.Value == mirroredStartGradingPoint)
							|| (pair.Value == currentEndGp && pair.Key == mirroredStartGradingPoint)))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Gets the stitch density for a horizontal or vertical dimension.
		/// </summary>
		/// <param name="fabricPieceViewModel">The fabrics piece.</param>
		/// <param name="isHorizontal">A flag indicating whether it is a horizontal or vertical dimensioning.</param>
		/// <returns>
		/// The stitch density for the meausrement.
		/// </returns>
		/// <exception cref="MessageException">Thrown if there is no stitch density present.</exception>
		private double GetDensityFactor(ITableItemFabricPieceViewModel fabricPieceViewModel, bool isHorizontal)
		{
			double knittingRatioInPercent = mModifiedShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;

			ITableItemStitchDensityViewModel tableItemYarnStitchPlanViewModel = fabricPieceViewModel.StitchDensityPatternViewModel;
			if (tableItemYarnStitchPlanViewModel == null)
			{
				throw new MessageException("No stitch info found: " + fabricPieceViewModel.Description);
			}

			if (isHorizontal)
			{
				// Stitches per ten centimetres divided by the ratio; a ratio of 10 gives stitches
				// per cm, e.g. 25 / 10 = 2.5.
				return tableItemYarnStitchPlanViewModel.Needles / knittingRatioInPercent;
			}

			return tableItemYarnStitchPlanViewModel.Rows / knittingRatioInPercent;
		}

		/// <summary>
		/// Gets the texts between the given start marker and the reference end marker.
		/// </summary>
		/// <param name="preparedUnformattedFormula">The formula string.</param>
		/// <param name="startMarker">The start marker to be used.</param>
		/// <returns>The found texts.</returns>
		private static IEnumerable<string> GetSetOfReferencedIds(string preparedUnformattedFormula, string startMarker)
		{
			// The lazy group stops at the first end marker, so adjacent references are returned
			// separately.
			return new Regex(Regex.Escape(startMarker) + "(.*?)" + Regex.Escape(Constants.REFERENCE_END))
				.Matches(preparedUnformattedFormula)
				.Cast<Match>()
				.Select(m => m.Groups[1].Value);
		}

		#endregion - Methods -
	}
}
