using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// The used-flag checker's state and its row checks: the rows of a state are walked by the
	/// row closure (<see cref="ELV"/>), which gathers the table keys each row refers to into
	/// <see cref="avb"/>, then the table closure (<see cref="FLV"/>) writes IsUsed on the rows of
	/// each table from those keys.
	/// </summary>
	internal sealed partial class UsedFlagChecker
	{
		/// <summary>The table kinds whose used flags the checks rebuild.</summary>
		private readonly TableKind[] aut =
		{
			TableKind.StitchLength, TableKind.StitchLengthSecond, TableKind.Ydi, TableKind.Reclaiming, TableKind.ReclaimingRear,
			TableKind.Cycle, TableKind.RowRangeMark, TableKind.RackingCorrection, TableKind.CarriageSpeed, TableKind.TakeDownMain,
			TableKind.TakeDownAuxiliary, TableKind.Yci, TableKind.Ypi, TableKind.RowSintralFunctionCall, TableKind.SintralPrint,
			TableKind.StitchDensity, TableKind.Formula, TableKind.Measurement2, TableKind.KnittingRangeType, TableKind.Color,
			TableKind.YarnToColorAssignment, TableKind.Yarn, TableKind.RefColourPattern
		};

		/// <summary>The control data kinds whose table keys a row contributes.</summary>
		private static readonly ControlDataKind[] rowKinds =
		{
			ControlDataKind.StitchLengthFront, ControlDataKind.Ydi, ControlDataKind.ReclaimingFront, ControlDataKind.Cycles,
			ControlDataKind.RowRangeMarks, ControlDataKind.RackingCorrection, ControlDataKind.CarriageSpeed, ControlDataKind.TakeDownMain,
			ControlDataKind.TakeDownAuxiliary, ControlDataKind.Yci, ControlDataKind.Ypi, ControlDataKind.SintralFunction, ControlDataKind.SintralPrint
		};

		/// <summary>The CA and MA keys of the rows checked.</summary>
		private readonly HashSet<FKey16> auz = new HashSet<FKey16>();

		/// <summary>The pattern element ids that grading shapes place.</summary>
		private readonly HashSet<Key16> ava = new HashSet<Key16>();

		/// <summary>The used keys of each table kind.</summary>
		private readonly Dictionary<TableKind, HashSet<Key16>> avb = new Dictionary<TableKind, HashSet<Key16>>();

		/// <summary>The regions each needle colour is used in.</summary>
		private readonly Dictionary<Key16, HashSet<Guid>> avc = new Dictionary<Key16, HashSet<Guid>>();

		/// <summary>Set when a check may only clear flags, not set them.</summary>
		private bool avd;

		public void CheckState(IPatternData patternData, bool suppressUpdate = false)
		{
			J(patternData.StateData, patternData.Tables, false, 0, int.MaxValue);
			if (!suppressUpdate)
			{
				CheckYcTableOfPattern(patternData);
			}
		}

		public void CheckState(IExpandedStateData expandedState, int fromRowIndex, int toRowIndex)
		{
			J(expandedState, (expandedState.FindKnittingElementsDataPresenter() as ITableDataPresenter)?.Tables, false, fromRowIndex, toRowIndex);
		}

		public void CheckState(IKnittingElementData keData, bool setUnusedOnly, int fromRowIndex, int toRowIndex)
		{
			J(keData.StateData, keData.Tables, setUnusedOnly, fromRowIndex, toRowIndex);
		}

		public void CheckState(IPatternElementData peData, bool setUnusedOnly, int fromRowIndex, int toRowIndex)
		{
			J(peData.StateData, peData.Tables, setUnusedOnly, fromRowIndex, toRowIndex);
		}

		/// <summary>
		/// A shape has no rows: its own view model is checked by <see cref="CheckGradingShapeData"/>.
		/// </summary>
		public void CheckShapeData(IShapeData shapeData)
		{
		}

		public void CheckYcTableOfPattern(IPatternData patternData, bool withTechnicState = true)
		{
			J(patternData.StateData, patternData.Tables);
		}

		public void CheckYcTableOfPattern(IPatternElementData peData, IConfigurationData configuration)
		{
			J(peData.StateData, peData.Tables);
		}

		/// <summary>
		/// A colour is marked for the yarn carrier (FPM) settings when the colour parameter table,
		/// which the yarn carrier dialog keeps in line with the colour table, holds a row of it.
		/// </summary>
		public bool IsColorForFPMFromConfig(IPatternData patternData, Key16 key)
		{
			ITableColorParameter table = patternData.Tables?.TableOf<ITableColorParameter>(TableKind.ColorParameter);
			return table != null && table.ContainsKey(key);
		}

		/// <summary>
		/// A colour is used when a needle of a row of the pattern's state knits it, front or rear.
		/// </summary>
		public bool IsUsed(IPatternData patternData, Key16 colorKey)
		{
			J(patternData.StateData);
			lock (avc)
			{
				return avc.ContainsKey(colorKey);
			}
		}

		/// <summary>
		/// Gathers the table keys the rows from <paramref name="first"/> to <paramref name="last"/>
		/// refer to and writes the used flags of the tables' rows from them.
		/// </summary>
		private void J(IStateDataBase state, ITableData tables, bool setUnusedOnly, int first, int last)
		{
			if (state == null || tables == null)
			{
				return;
			}
			avd = setUnusedOnly;
			foreach (TableKind kind in aut)
			{
				avb[kind] = new HashSet<Key16>();
			}
			lock (auz)
			{
				auz.Clear();
			}
			ELV rowClosure = new ELV { ffa = this, kinds = rowKinds, markRowRanges = new[] { first, last } };
			foreach (IRowData row in state.Rows)
			{
				rowClosure.addb(row);
			}
			FLV tableClosure = new FLV { ffb = this, tableData = tables };
			foreach (TableKind kind in aut)
			{
				tableClosure.J(kind);
			}
		}

		/// <summary>
		/// Gathers the regions each needle colour of the state's rows is used in.
		/// </summary>
		private void J(IStateDataBase state)
		{
			lock (avc)
			{
				avc.Clear();
			}
			if (state == null)
			{
				return;
			}
			foreach (IRegionDataBase region in state.Regions)
			{
				SLV regionClosure = new SLV { ffc = this, regionId = region.Id };
				foreach (IRowData row in state.GetRowsOfRegion(region))
				{
					regionClosure.J(row);
				}
			}
		}

		/// <summary>
		/// Writes the used flags of the yarn carrier table: a carrier row is used when its colour
		/// is knitted in the state.
		/// </summary>
		private void J(IStateDataBase state, ITableData tables)
		{
			J(state);
			avb[TableKind.Yc] = new HashSet<Key16>(avc.Keys);
			if (tables != null)
			{
				J(tables, avb[TableKind.Yc]);
			}
		}

		/// <summary>
		/// Tells whether a row lies in the row index range [first, last] of the check.
		/// </summary>
		private static bool J(IRowData row, int[] range)
		{
			if (range == null)
			{
				return true;
			}
			int index = row.State != null ? row.State.FindIndexOfRow(row) : 0;
			return index >= range[0] && index <= range[1];
		}

		/// <summary>
		/// Writes IsUsed on every row of a table of table item references from the used keys; a
		/// check that may only clear flags sets none.
		/// </summary>
		private void J<T>(ITableRefBase<T> table, HashSet<Key16> usedKeys) where T : ITableItemRefBase
		{
			if (table == null)
			{
				return;
			}
			foreach (T item in table.ToList())
			{
				bool used = usedKeys.Contains(item.Key);
				if (item.IsUsed != used && (used ? !avd : true))
				{
					item.IsUsed = used;
				}
			}
		}

		/// <summary>
		/// Writes IsUsed on every row of a table from the used keys, through a writable copy set
		/// back into the table.
		/// </summary>
		private void J<TRead, TWrite>(ITable<TRead, TWrite> table, HashSet<Key16> usedKeys) where TRead : ITableItemBase where TWrite : ITableItemBaseRw
		{
			if (table == null)
			{
				return;
			}
			foreach (TRead item in table.ToList())
			{
				bool used = usedKeys.Contains(item.Key);
				if (item.IsUsed != used && (used ? !avd : true))
				{
					TWrite copy = table.GetCopy(item.Key);
					copy.IsUsed = used;
					table.Set(copy);
				}
			}
		}

		/// <summary>The yarn carrier table's pass: its rows are used when their colour is.</summary>
		private void J(ITableData tableData, HashSet<Key16> usedColors)
		{
			J(tableData.TableOf<ITableYc>(TableKind.Yc), usedColors);
		}

		/// <summary>The Ypi table's pass, with the Ydi keys its rows go with.</summary>
		private void J(ITableData tableData, HashSet<Key16> usedYpi, HashSet<Key16> usedYdi)
		{
			J(tableData.TableOfRef<ITableRefYpi>(TableKind.Ypi), usedYpi);
			J(tableData.TableOf<ITableYdi>(TableKind.Ydi), usedYdi);
		}

		private sealed partial class ELV
		{
			public UsedFlagChecker ffa;

			public IEnumerable<ControlDataKind> kinds;

			/// <summary>The first and last row index checked.</summary>
			public int[] markRowRanges;
		}

		/// <summary>
		/// The compiler's cache of the checker's lambdas.
		/// </summary>
		private sealed class cc
		{
			public static readonly cc fdr = new cc();

			/// <summary>A needle colour index of zero is an empty needle.</summary>
			internal bool YH(Key16 key)
			{
				return key.Key != 0;
			}
		}
	}
}
