/*
 * Records which table entries the rows of a pattern refer to, then brings the used flags on those
 * tables into line with that record. Each nested class does one step. ELV walks a row and adds its
 * nonzero keys to the per-table sets in avb and its CA/MA keys to auz. FLV compares one table
 * against the matching sets in avb, partly through UsedFlagChecker.J overloads. SLV maps each
 * filtered colour key found in a row to the set of region ids that use it, in avc. All of these
 * sets are shared and filled under locks, so rows can be handled in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	internal sealed partial class UsedFlagChecker : IUsedFlagChecker
	{
		private sealed partial class ELV
		{
			/// <summary>
			/// Handles one row. Each control data kind listed in kinds sends its key or keys to the
			/// used set of the table it refers to.
			/// </summary>
			internal void addb(IRowData row)
			{
				// A row that fails this check adds nothing, not even its CA or MA keys.
				if (!UsedFlagChecker.J(row, markRowRanges))
				{
					return;
				}
				ISimpleRowData rowData = row;
				foreach (ControlDataKind kind in kinds)
				{
					switch (kind)
					{
					// Both stitch length kinds share one branch that records both the front and
					// the rear key. A row listing both kinds adds them twice, which the sets
					// ignore.
					case ControlDataKind.StitchLengthFront:
					case ControlDataKind.StitchLengthRear:
						AddUsedKey(TableKind.StitchLength, rowData.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).Key);
						AddUsedKey(TableKind.StitchLengthSecond, rowData.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).Key);
						break;
					case ControlDataKind.Ydi:
					{
						IControlDataYdi controlDataYdi = rowData.GetOrDefault<IControlDataYdi>(kind);
						// Unlike AddUsedKey, a zero key is skipped only if the entry is also
						// empty. A zero key that carries data is still recorded.
						if (controlDataYdi.Key.Key == 0 && controlDataYdi.IsEmpty)
						{
							break;
						}
						HashSet<Key16> ydiKeys = ffa.avb[TableKind.Ydi];
						lock (ydiKeys)
						{
							ydiKeys.Add(controlDataYdi.Key);
						}
						break;
					}
					// The rear reclaiming key is recorded here along with the front one.
					case ControlDataKind.ReclaimingFront:
						AddUsedKey(TableKind.Reclaiming, rowData.GetOrDefault<IControlDataReclaimingFront>(kind).Key);
						AddUsedKey(TableKind.ReclaimingRear, rowData.GetOrDefault<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear).Key);
						break;
					case ControlDataKind.Cycles:
						AddUsedKeys(TableKind.Cycle, rowData.GetOrDefault<IControlDataCycles>(kind).Keys);
						break;
					case ControlDataKind.RowRangeMarks:
						AddUsedKeys(TableKind.RowRangeMark, rowData.GetOrDefault<IControlDataRowRangeMarks>(kind).Keys);
						break;
					case ControlDataKind.RackingCorrection:
						AddUsedKey(TableKind.RackingCorrection, rowData.GetOrDefault<IControlDataRackingCorrection>(kind).Key);
						break;
					case ControlDataKind.CarriageSpeed:
						AddUsedKey(TableKind.CarriageSpeed, rowData.GetOrDefault<IControlDataCarriageSpeed>(kind).Key);
						break;
					case ControlDataKind.TakeDownMain:
						AddUsedKey(TableKind.TakeDownMain, rowData.GetOrDefault<IControlDataTakeDownMain>(kind).Key);
						break;
					case ControlDataKind.TakeDownAuxiliary:
						AddUsedKey(TableKind.TakeDownAuxiliary, rowData.GetOrDefault<IControlDataTakeDownAuxiliary>(kind).Key);
						break;
					case ControlDataKind.Yci:
						AddUsedKey(TableKind.Yci, rowData.GetOrDefault<IControlDataYci>(kind).Key);
						break;
					case ControlDataKind.Ypi:
						AddUsedKey(TableKind.Ypi, rowData.GetOrDefault<IControlDataYpi>(kind).Key);
						break;
					case ControlDataKind.SintralFunction:
						AddUsedKey(TableKind.RowSintralFunctionCall, rowData.GetOrDefault<IControlDataSintralFunction>(kind).Key);
						break;
					case ControlDataKind.SintralPrint:
						AddUsedKeys(TableKind.SintralPrint, rowData.GetOrDefault<IControlDataSintralPrint>(kind).Keys);
						break;
					}
				}
				// CA and MA keys are checked after the loop for every row that passes, whatever
				// kinds holds. Both go into the single set auz.
				FKey16 fKey = rowData.GetOrDefault<IControlDataCA>(ControlDataKind.CA).Key;
				if (fKey.Key != 0)
				{
					lock (ffa.auz)
					{
						ffa.auz.Add(fKey);
					}
				}
				fKey = rowData.GetOrDefault<IControlDataMa>(ControlDataKind.MA).Key;
				if (fKey.Key != 0)
				{
					lock (ffa.auz)
					{
						ffa.auz.Add(fKey);
					}
				}
			}

			/// <summary>
			/// Key 0 is treated as no reference and is never added.
			/// </summary>
			private void AddUsedKey(TableKind tableKind, Key16 key)
			{
				if (key.Key == 0)
				{
					return;
				}
				HashSet<Key16> usedKeys = ffa.avb[tableKind];
				lock (usedKeys)
				{
					usedKeys.Add(key);
				}
			}

			/// <summary>
			/// Zero keys are skipped one by one. The lock is taken for each key, not once for the
			/// whole array.
			/// </summary>
			private void AddUsedKeys(TableKind tableKind, Key16[] keys)
			{
				HashSet<Key16> usedKeys = ffa.avb[tableKind];
				foreach (Key16 key in keys)
				{
					if (key.Key == 0)
					{
						continue;
					}
					lock (usedKeys)
					{
						usedKeys.Add(key);
					}
				}
			}
		}

		/// <summary>
		/// Reconciles the used flags of one table of tableData with the sets that ffb collected
		/// from the rows.
		/// </summary>
		private sealed class FLV
		{
			public ITableData tableData;

			public UsedFlagChecker ffb;

			/// <summary>
			/// Most kinds hand the table and its used set to an ffb.J overload. A missing table
			/// leaves the switch through break, so the method ends with nothing done.
			/// </summary>
			internal void J(TableKind a)
			{
				switch (a)
				{
				// Kinds with no case here are left untouched.
				default:
					return;
				case TableKind.CarriageSpeed:
				{
					if (!(tableData.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed) is ITableRefCarriageSpeed ra))
					{
						break;
					}
					ffb.J(ra, ffb.avb[TableKind.CarriageSpeed]);
					return;
				}
				case TableKind.Cycle:
				{
					if (!(tableData.TableOfRef<ITableRefCycle>(TableKind.Cycle) is ITableRefCycle ra2))
					{
						break;
					}
					ffb.J(ra2, ffb.avb[TableKind.Cycle]);
					return;
				}
				case TableKind.Reclaiming:
				{
					if (!(tableData.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming) is ITableRefReclaiming ra3))
					{
						break;
					}
					ffb.J(ra3, ffb.avb[TableKind.Reclaiming]);
					return;
				}
				case TableKind.RowSintralFunctionCall:
				{
					// This kind has no null check, so the table is passed to ffb.J even when it is
					// missing.
					ITableRefRowSintralFunctionCall a4 = tableData.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall);
					ffb.J(a4, ffb.avb[TableKind.RowSintralFunctionCall]);
					return;
				}
				case TableKind.SintralPrint:
				{
					if (!(tableData.TableOfRef<ITableRefSintralPrint>(TableKind.SintralPrint) is ITableRefSintralPrint ra4))
					{
						break;
					}
					ffb.J(ra4, ffb.avb[TableKind.SintralPrint]);
					return;
				}
				case TableKind.StitchLength:
				{
					if (!(tableData.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength) is ITableRefStitchLength ra5))
					{
						break;
					}
					ffb.J(ra5, ffb.avb[TableKind.StitchLength]);
					return;
				}
				case TableKind.StitchLengthSecond:
				{
					if (!(tableData.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond) is ITableRefStitchLengthSecond ra6))
					{
						break;
					}
					ffb.J(ra6, ffb.avb[TableKind.StitchLengthSecond]);
					return;
				}
				case TableKind.TakeDownAuxiliary:
				{
					if (!(tableData.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary) is ITableRefTakeDownAuxiliary ra7))
					{
						break;
					}
					ffb.J(ra7, ffb.avb[TableKind.TakeDownAuxiliary]);
					return;
				}
				case TableKind.TakeDownMain:
				{
					if (!(tableData.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain) is ITableRefTakeDownMain ra8))
					{
						break;
					}
					ffb.J(ra8, ffb.avb[TableKind.TakeDownMain]);
					return;
				}
				case TableKind.RackingCorrection:
				{
					if (!(tableData.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection) is ITableRefRackingCorrection ra9))
					{
						break;
					}
					ffb.J(ra9, ffb.avb[TableKind.RackingCorrection]);
					return;
				}
				case TableKind.Yci:
				{
					if (!(tableData.TableOf<ITableYci>(TableKind.Yci) is ITableYci ra10))
					{
						break;
					}
					ffb.J(ra10, ffb.avb[TableKind.Yci]);
					return;
				}
				case TableKind.Ydi:
				{
					if (!(tableData.TableOf<ITableYdi>(TableKind.Ydi) is ITableYdi ra11))
					{
						break;
					}
					ffb.J(ra11, ffb.avb[TableKind.Ydi]);
					return;
				}
				case TableKind.Yc:
				{
					// The Yc pass always runs. The second pass, which takes both the Ypi and Ydi
					// sets, runs only if a Ypi table exists.
					ffb.J(tableData, ffb.avb[TableKind.Yc]);
					if (tableData.TableOfRef<ITableRefYpi>(TableKind.Ypi) == null)
					{
						break;
					}
					ffb.J(tableData, ffb.avb[TableKind.Ypi], ffb.avb[TableKind.Ydi]);
					return;
				}
				case TableKind.RowRangeMark:
				{
					if (!(tableData.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark) is ITableRefRowRangeMark rowRangeMarks))
					{
						break;
					}
					HashSet<Key16> usedMarks = ffb.avb[TableKind.RowRangeMark];
					foreach (ITableItemRefRowRangeMark current in rowRangeMarks)
					{
						// Marks with sub-number 0 or 1 are skipped. GroupKey builds sub-number 0,
						// so group headers are never handled here directly.
						current.Key.GetRowRangeMarkMainAndSubNumber(out ushort group, out ushort index);
						if (index <= 1)
						{
							continue;
						}
						if (current.IsUsed)
						{
							// A mark flagged used that no row references is cleared. The group
							// header is then cleared too if no other mark of that group is still
							// used. Example: group 3 has marks 2 and 4 flagged used and only 4
							// referenced; mark 2 is cleared and the header stays set because of 4.
							if (!usedMarks.Contains(current.Key))
							{
								lock (rowRangeMarks)
								{
									rowRangeMarks[current.Key].IsUsed = false;
									Key16 groupKey = GroupKey(group);
									bool flag = true;
									// The group header itself is still set at this point, so the
									// scan skips it and looks only at the other marks of the group.
									foreach (Key16 k in rowRangeMarks.Keys)
									{
										k.GetRowRangeMarkMainAndSubNumber(out ushort otherGroup, out _);
										if (group != otherGroup || k == groupKey)
										{
											continue;
										}
										if (rowRangeMarks[k].IsUsed)
										{
											flag = false;
											break;
										}
									}
									if (flag)
									{
										rowRangeMarks[groupKey].IsUsed = false;
									}
								}
								continue;
							}
							// A mark that is flagged used and also referenced keeps its group
							// header set.
							rowRangeMarks[GroupKey(group)].IsUsed = true;
						}
						else
						{
							// While avd is true, marks that are not flagged used stay unused even
							// if rows reference them. Otherwise a referenced mark and its header
							// are both set.
							if (ffb.avd || !usedMarks.Contains(current.Key))
							{
								continue;
							}
							lock (rowRangeMarks)
							{
								rowRangeMarks[current.Key].IsUsed = true;
								rowRangeMarks[GroupKey(group)].IsUsed = true;
							}
						}
					}
					break;
				}
				}
			}

			/// <summary>
			/// Builds the header key of a group, which is that group with sub-number 0.
			/// </summary>
			private static Key16 GroupKey(ushort group)
			{
				return new Key16(0).CreateRowRangeMarkKey(group, 0);
			}
		}

		/// <summary>
		/// For each region, records which colour keys its rows use, in ffc.avc keyed by colour.
		/// </summary>
		private sealed class SLV
		{
			public UsedFlagChecker ffc;

			public Guid regionId;

			internal void J(IRowData row)
			{
				ISimpleRowData rowData = row;
				// The front and rear occurrences are merged with Union, so a key used on both beds
				// is handled once per row.
				IEnumerable<Key16> source = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).Occurrences.Union(rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).Occurrences);
				foreach (Key16 current in source.Where(cc.fdr.YH))
				{
					// The dictionary lock is taken before the set lock, so the check for an
					// existing entry and the insert of a new set happen as one step.
					lock (ffc.avc)
					{
						if (ffc.avc.ContainsKey(current))
						{
							HashSet<Guid> hashSet = ffc.avc[current];
							lock (hashSet)
							{
								hashSet.Add(regionId);
							}
						}
						else
						{
							HashSet<Guid> hashSet3 = new HashSet<Guid>();
							lock (hashSet3)
							{
								hashSet3.Add(regionId);
								ffc.avc.Add(current, hashSet3);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Holds a key for a predicate that matches Yc items whose Key.Key equals it.
		/// </summary>
		private sealed class LLV
		{
			public Key16 key;

			internal bool J(ITableItemYc a)
			{
				return a.Key.Key == key.Key;
			}
		}

		private sealed partial class ILV
		{
			/// <summary>
			/// Holds a sequence of keys and a predicate over Yc items. Both are filled and read
			/// outside what is shown here.
			/// </summary>
			public IEnumerable<Key16> usedTechnicColors;

			public Func<ITableItemYc, bool> ffd;
		}
	}
}
