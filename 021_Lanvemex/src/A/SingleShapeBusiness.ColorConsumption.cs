/*
 * Totals yarn consumption per yarn from a dictionary of amounts keyed by colour.
 * CalculateColorConsumption first replaces each entry whose key value is 252 with entries for the
 * colours listed in the plating-colour table. It then spreads each remaining amount over the yarns
 * that the yarn-to-colour assignment table gives for that key, writing the results into the shared
 * ats field. Finally it scales each yarn total by GetYarnWeightFactor. GetColorsByJacquardKey
 * separately scans pattern rows to group front colour indices by jacquard key.
 */
using A;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
	internal sealed partial class SingleShapeBusiness
	{
		/// <summary>
		/// The yarn consumption that CalculateColorConsumption gathers from the colours, by yarn key.
		/// </summary>
		private readonly Dictionary<Key16, double> ats = new Dictionary<Key16, double>();

		/// <summary>
		/// Adds the amount to the key's entry, which starts at the amount where the key has none.
		/// </summary>
		private void AddAmount(Dictionary<Key16, double> amounts, Key16 key, double amount)
		{
			// TryGetValue leaves current at 0 for a missing key, so 2.5 plus 1 gives 3.5, and a
			// new key simply gets 1.
			amounts.TryGetValue(key, out double current);
			amounts[key] = current + amount;
		}

		private void CalculateColorConsumption(ISingleShapeViewModel viewModel, Dictionary<Key16, double> yarnConsumption)
		{
			ITablePlatingColor tablePlatingColor = viewModel.ShapeDataViewModel.ShapeData.Tables.TableOf<ITablePlatingColor>(TableKind.PlatingColor);
			// The keys are copied first because the loop adds and removes entries in
			// yarnConsumption, and enumerating the live key collection while changing it throws.
			// Colour keys added during this pass are not revisited.
			foreach (Key16 key in yarnConsumption.Keys.ToList())
			{
				if (key.Key == 252)
				{
					foreach (Key16 colorKey in tablePlatingColor[key].GetYcColors)
					{
						if (colorKey.Key != Key16.Empty.Key)
						{
							// Each non-empty colour gets the full amount, not a share of it: 10
							// with colours A and B adds 10 to both.
							this.AddAmount(yarnConsumption, colorKey, yarnConsumption[key]);
						}
					}
					// Removing the key keeps its amount out of the yarn distribution below, since
					// that amount now sits on the colour keys.
					yarnConsumption.Remove(key);
				}
			}
			ITableYarnToColorAssignment tableYarnToColorAssignment = viewModel.ShapeDataViewModel.ShapeData.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment);
			// Clearing first means ats holds only this call's results.
			ats.Clear();
			foreach (Key16 key2 in yarnConsumption.Keys)
			{
				// This filters the whole assignment table again for every key.
				IEnumerable<ITableItemYarnToColorAssignment> enumerable = 
				    from ia in tableYarnToColorAssignment
				    where ia.Key.Key == key2.Key
				    select ia;
				foreach (ITableItemYarnToColorAssignment tableItemYarnToColorAssignment in enumerable)
				{
					if (tableItemYarnToColorAssignment.YarnKey.Key != Key16.Empty.Key)
					{
						// A relative consumption of zero or less counts the full amount. Otherwise
						// the amount is multiplied, so 10 with 0.3 adds 3.
						if (tableItemYarnToColorAssignment.RelativeConsumption <= 0.0)
						{
							this.AddAmount(ats, tableItemYarnToColorAssignment.YarnKey, yarnConsumption[key2]);
						}
						else
						{
							this.AddAmount(ats, tableItemYarnToColorAssignment.YarnKey, yarnConsumption[key2] * tableItemYarnToColorAssignment.RelativeConsumption);
						}
					}
				}
			}
			// Each yarn total is scaled by that yarn's weight factor.
			foreach (Key16 key3 in ats.Keys.ToList())
			{
				// A factor of 0, for a yarn whose label is NaN or whose weight is 0, zeroes that
				// yarn's total.
				ats[key3] = ats[key3] * this.GetYarnWeightFactor(viewModel, key3);
			}
		}

		/// <summary>
		/// Yields stitches per unit area: the needles per reference length times the rows per
		/// reference length. With 10 needles, 20 rows and a reference of 5, that is 2 * 4 = 8.
		/// </summary>
		private double GetStitchesPerArea(ITableItemStitchDensityViewModel stitchDensity)
		{
			double start = stitchDensity.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;
			double num = stitchDensity.Needles / start;
			double num2 = stitchDensity.Rows / start;
			return num * num2;
		}

		private double GetYarnWeightFactor(ISingleShapeViewModel viewModel, Key16 yarnKey)
		{
			// Returns 0 early when the label is NaN or the weight is 0, which also keeps the
			// divisions below from dividing by zero.
			ITableRefYarn tableRefYarn = viewModel.ShapeDataViewModel.ShapeData.Tables.TableOfRef<ITableRefYarn>(TableKind.Yarn);
			double num = tableRefYarn[yarnKey].YarnLabel;
			if (double.IsNaN(num) || tableRefYarn[yarnKey].Weight == 0)
			{
				return 0.0;
			}
			double num2;
			// The first switch combines label and weight, and the second converts that per unit.
			// For TexG with label 20 and weight 2, num2 is 10 and the result is 1000 / 10 = 100.
			// For MG with label 50 and weight 4, it is 200 / 1000 = 0.2. Any other unit throws
			// InvalidOperationException.
			switch (tableRefYarn[yarnKey].WeightUnit)
			{
			case YarnQualityUnit.DpG:
			case YarnQualityUnit.MG:
				num2 = tableRefYarn[yarnKey].YarnLabel * tableRefYarn[yarnKey].Weight;
				break;
			case YarnQualityUnit.TexG:
			case YarnQualityUnit.YdG:
			case YarnQualityUnit.NeG:
			case YarnQualityUnit.NmG:
				num2 = tableRefYarn[yarnKey].YarnLabel / tableRefYarn[yarnKey].Weight;
				break;
			default:
				throw new InvalidOperationException();
			}
			double result;
			switch (tableRefYarn[yarnKey].WeightUnit)
			{
			case YarnQualityUnit.YdG:
				result = num2 / 1.0936132983377078;
				break;
			case YarnQualityUnit.MG:
				result = num2 / 1000.0;
				break;
			case YarnQualityUnit.DpG:
				result = num2 / 90.0;
				break;
			case YarnQualityUnit.TexG:
				result = 1000.0 / num2;
				break;
			case YarnQualityUnit.NeG:
				result = 0.5905375214219784 / num2 * 1000.0;
				break;
			case YarnQualityUnit.NmG:
				result = 0.59154452383692036 / num2 * 1000.0;
				break;
			default:
				throw new InvalidOperationException();
			}
			return result;
		}

		/// <summary>
		/// Each jacquard key maps to its colour indices in the order they are first met, with no
		/// duplicates. Needles with an empty jacquard key are ignored.
		/// </summary>
		private Dictionary<Key16, IList<Key16>> GetColorsByJacquardKey(IPatternElementData patternElementData)
		{
			Dictionary<Key16, IList<Key16>> dictionary = new Dictionary<Key16, IList<Key16>>();
			foreach (IRowData rowData in (patternElementData.StateData).Rows)
			{
				ISimpleRowData simpleRowData = rowData;
				INeedleDataJacquardKey jacquardKeys = simpleRowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
				INeedleDataColorIndexFront colorIndices = simpleRowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				// The colour array's length bounds the loop, so the jacquard key array must have
				// at least as many entries per row.
				int itemCount = colorIndices.Length;
				for (int i = 0; i < itemCount; i++)
				{
					if (jacquardKeys.GetAtIndex(i).Key != Key16.Empty.Key)
					{
						Key16 key = new Key16(jacquardKeys.GetAtIndex(i).Key);
						if (!dictionary.ContainsKey(key))
						{
							dictionary.Add(key, new List<Key16>());
						}
						if (!dictionary[key].Contains(colorIndices.GetAtIndex(i)))
						{
							dictionary[key].Add(colorIndices.GetAtIndex(i));
						}
					}
				}
			}
			return dictionary;
		}
	}
}
