/*
 * Copies the selected part of a state's rows into a new pattern element that carries its own
 * needle data, control data and tables. CopySelection first scans the given rows and the selected
 * columns to find a bounding block of rows and needle indexes. It then creates a fragment of that
 * size and fills it row by row. Pattern element rows are copied at full width, while other rows
 * are cut to the needle range through GetSelectedValues, and their unselected needles are made
 * transparent. Table entries and knitting elements that the copied keys point to are added to the
 * fragment, and a knitting element key that cannot be resolved ends the copy with null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using VisionApp.UserLibraries;

namespace A {
	internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient {
		#region IDataContract

		/// <summary>
		/// Returns the filled fragment, or null when the state has no rows or columns or when a
		/// referenced knitting element cannot be found. A position in affectedRows becomes a
		/// fragment row index once the first included row is subtracted. cdInclude lists the
		/// control data kinds that may be copied for pattern element rows and for rows whose
		/// control data kinds are selected.
		/// </summary>
		public IDataContract CopySelection(IRowData[] affectedRows, ControlDataKind[] cdInclude) {
			if (rows.Count == 0 || columns.Count == 0) {
				return null;
			}

			// The bounds start empty. _cdMin is int.MaxValue and _cdMax is -1, so the first
			// Math.Min or Math.Max takes any real index. A row bound of -1 marks that no row has
			// been included yet.
			int
				_cdMin = int.MaxValue, _cdMax = -1,
				sn_min = -1, sn_max = -1;
			bool blnAuxiliaryNeeded = false;

			//get update range from input
			for (int sn = 0; sn < affectedRows.Length; sn++) {
				IRowData affectedStitch = affectedRows[sn];
				// A pattern element row is taken across every needle, so the needle range becomes
				// 0..NrOfNeedles-1. Later steps only widen the range through Math.Min and
				// Math.Max, so nothing can narrow it again.
				if (affectedStitch is IPatternElementRow) {
					if (sn_min == -1) {
						sn_min = sn;
					}
					sn_max = sn;
					_cdMin = 0;
					_cdMax = NrOfNeedles - 1;
				} else if (affectedStitch.UsedNeedleData.Contains(NeedleDataKind.Selection)) {
					INeedleDataSelection selectionRange = affectedStitch.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
					if (selectionRange.Any(s => s != SelectionKind.None)) {
						if (sn_min == -1) {
							sn_min = sn;
						}
						sn_max = sn;
						// The needle range widens to the first and last non-None entry of the
						// selection. Example: a selection of None, Selection, Selection, None
						// yields indexes 1 and 2, so a range that was 3..5 becomes 1..5.
						_cdMin = Math.Min(_cdMin, selectionRange.IndexOf(selectionRange.FirstOrDefault(s => s != SelectionKind.None)));
						_cdMax = Math.Max(_cdMax, selectionRange.LastIndexOf(selectionRange.LastOrDefault(s => s != SelectionKind.None)));
					}
				} else if (affectedStitch.GetSelectedControlData(SelectionKind.Selection).Any()) {
					// A row whose only selection is in its control data joins the row range but
					// adds no needles.
					if (sn_min == -1) {
						sn_min = sn;
					}
					sn_max = sn;
				}
			}

			//calculated update range
			#region Get "real" update range by adding selected control rows
			for (int cdn = 0; cdn < columns.Count; cdn++) {
				// A selected column pulls every row of affectedRows into the range and adds its
				// own index to the needle range. It also sets blnAuxiliaryNeeded, which later
				// sends every row that is not a pattern element row through the selection branch.
				if (columns[cdn].IsSelected) {
					sn_min = 0;
					sn_max = affectedRows.Length - 1;
					_cdMin = Math.Min(_cdMin, cdn);
					_cdMax = Math.Max(_cdMax, cdn);
					blnAuxiliaryNeeded = true;
				}
			}
			#endregion

			var sNewDataFragments = new Lanvemex.Vision.Data.PatternData.PatternElement();
			// Width is the needle span and height is the row span, both inclusive. Example:
			// needles 10..19 and rows 2..4 give a fragment 10 wide and 3 high.
			sNewDataFragments.CreatePatternElement(_cdMax - _cdMin + 1, sn_max - sn_min + 1);

			/////add data
			((global::LanvemexVisions.PatternData.State.DefaultNeedleData)sNewDataFragments.StateData.DefaultNeedleData).InitFrom(defaultNeedleData, false);
			// The metadata records PatternElementSource.Internal together with the StateKind of
			// the state that produced the fragment.
			sNewDataFragments.MetaData.Source = PatternElementSource.Internal;
			sNewDataFragments.MetaData.SourceStateKind = StateKind;

			// The presenter resolves knitting element keys found in KeKeys, CA and MA data. When
			// it is null, KeKeys are copied without registering any referenced state keys. For
			// PatternElement states it is taken from the pattern element's Presenter instead of
			// from UP directly.
			IKnittingElementsDataPresenter knittingElementsDataPresenter = UP as IKnittingElementsDataPresenter;
			//special handling for first course of course parts
			if (StateKind == StateKind.PatternElement) {
				knittingElementsDataPresenter = (UP as IPatternElementData)?.Presenter as IKnittingElementsDataPresenter;
			}

			// Only rows inside the computed range are visited. sn - sn_min maps each source row to
			// its fragment row: source row 5 with sn_min 3 fills fragment row 2.
			for (int sn = sn_min; sn <= sn_max; sn++) {
				IRowData affectedStitch = affectedRows[sn];
				IRowData newDataFragment = sNewDataFragments.StateData.GetRowByIndex(sn - sn_min);

				// If no fragment row exists at that index, the source row is skipped entirely,
				// control data included.
				if (newDataFragment != null) {
					// Each used needle data kind of a pattern element row is copied whole, without
					// trimming to _cdMin.._cdMax.
					if (affectedStitch is IPatternElementRow) {
						NeedleDataKind[] affectedNeedleDataKinds = affectedStitch.UsedNeedleData.ToArray();
						foreach (NeedleDataKind needleDataKind in affectedNeedleDataKinds) {

							#region State key changes mapping

							// Each nonzero key among the KeKeys occurrences must resolve to a
							// knitting element, which is then registered with the fragment. A key
							// with no element stops the whole copy with null, and keys of 0 are
							// ignored.
							if (needleDataKind == NeedleDataKind.KeKeys) {
								if (knittingElementsDataPresenter != null) {					//import, converter
									INeedleDataKeKey keInternal = affectedStitch.GetOrDefault<INeedleDataKeKey>(needleDataKind);
									foreach (FKey16 kpredecessorExternal in keInternal.Occurrences) {
										if (kpredecessorExternal.Key != 0) {
											IKnittingElementData kpredecessor = knittingElementsDataPresenter.GetKnittingElementHost(kpredecessorExternal).KnittingElement;
											if (kpredecessor != null) {
												sNewDataFragments.AddOrUpdateReferencedStateKey(kpredecessor);
											} else {
												System.Diagnostics.Trace.TraceError("Target StateKey not found");
												return null;
											}
										}
									}
								}
							} else if (needleDataKind == NeedleDataKind.Selection || needleDataKind == NeedleDataKind.SelectionKe) {
								// Selection data is not carried into the fragment for pattern
								// element rows.
								continue;
							}
							#endregion

							//copy data
							INeedleDataBaseRw newCoursePartDataNeedle = affectedStitch.GetOrDefault(needleDataKind).GetWriteable();
							newDataFragment.Set(needleDataKind, newCoursePartDataNeedle);
						}
					} else if (affectedStitch.UsedNeedleData.Contains(NeedleDataKind.Selection) | blnAuxiliaryNeeded) {
						INeedleDataSelection selection;
						// With selected columns, a writable selection is built from the row's own
						// selection. A Selection flag is then added at each column index whose
						// AccessPlatesControlActiveVisual number is nonzero, and |= keeps any
						// flags already set there.
						if (blnAuxiliaryNeeded) {
							//mark needles of selected control rows as selected
							INeedleDataSelectionRw neSelectionKe = affectedStitch.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
							for (int cdn = 0; cdn < columns.Count; cdn++) {
								if (columns[cdn].Get<IControlDataRowNumber>(ControlDataKind.AccessPlatesControlActiveVisual).Number != 0) {
									neSelectionKe[cdn] |= SelectionKind.Selection;         //set primary selection
								}
							}
							selection = (INeedleDataSelection)neSelectionKe;
						} else {
							// Without selected columns, the row's stored selection is used
							// unchanged.
							selection = affectedStitch.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
						}

						NeedleDataKind[] affectedNeedleDataKinds = affectedStitch.UsedNeedleData.ToArray();
						foreach (NeedleDataKind needleDataKind in affectedNeedleDataKinds) {
							// Each needle data kind goes through GetSelectedValues with the
							// selection and the inclusive needle bounds. It is then rebuilt with
							// NeedleData.Create, using this state's default for that kind. A kind
							// without a case throws NotSupportedException, so any new
							// NeedleDataKind that appears in rows needs a case here.
							switch (needleDataKind) {
								// All selection kinds are left out of the fragment.
								case NeedleDataKind.Selection:
								case NeedleDataKind.SelectionKe:
								case NeedleDataKind.SelectionStitchLengthSecondFront:
								case NeedleDataKind.SelectionStitchLengthSecondRear:
								case NeedleDataKind.SelectionTransfer:
								case NeedleDataKind.SelectionColor:
									break;

								case NeedleDataKind.Flags:
								case NeedleDataKind.FlagsFront:
								case NeedleDataKind.FlagsRear:
								case NeedleDataKind.Change:
									byte[] byteValues = GetSelectedValues<byte>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<byte>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<byte>.Create(needleDataKind, byteValues, (byte)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.ShapeFront:
								case NeedleDataKind.ShapeRear:
									ShapeFlags[] shapeValues = GetSelectedValues<ShapeFlags>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<ShapeFlags>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<ShapeFlags>.Create(needleDataKind, shapeValues, (ShapeFlags)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.StitchLengthSecondFront:
								case NeedleDataKind.StitchLengthSecondRear:
									StitchLengthSecondKind[] stitchLengthSecondValues = GetSelectedValues<StitchLengthSecondKind>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<StitchLengthSecondKind>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<StitchLengthSecondKind>.Create(needleDataKind, stitchLengthSecondValues, (StitchLengthSecondKind)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.Transparency:
									NeedleTransparency[] transparencyValues = GetSelectedValues<NeedleTransparency>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<NeedleTransparency>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<NeedleTransparency>.Create(needleDataKind, transparencyValues, (NeedleTransparency)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.NeedleAllocationsFront:
								case NeedleDataKind.NeedleAllocationsRear:
								case NeedleDataKind.NeedleAllocationsAuxFront:
								case NeedleDataKind.NeedleAllocationsAuxRear:
									NeedleAllocationId[] allocationValues = GetSelectedValues<NeedleAllocationId>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<NeedleAllocationId>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<NeedleAllocationId>.Create(needleDataKind, allocationValues, (NeedleAllocationId)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								#region State key changes mapping
								case NeedleDataKind.KeKeys:
									// KeKeys is cast to NeedleData<FKey16> through NeedleDataBase.
									// If no presenter is available, the keys are stored without
									// any lookup.
									FKey16[] stateKeys = GetSelectedValues<FKey16>(selection, (NeedleData<FKey16>)(affectedStitch.GetOrDefault(needleDataKind) as NeedleDataBase), _cdMin, _cdMax);
									if (knittingElementsDataPresenter != null) {					//import, converter
										// The HashSet removes duplicate keys, so each distinct key
										// is looked up once. A key of 0 is skipped.
										foreach (FKey16 kpredecessorExternal in new HashSet<FKey16>(stateKeys)) {
											if (kpredecessorExternal.Key != 0) {
												IKnittingElementHost kpredecessorHost = knittingElementsDataPresenter.GetKnittingElementHost(kpredecessorExternal);
												// A found element is registered and the loop moves
												// to the next key. A null host, or a host without a
												// knitting element, ends the copy with null.
												if (kpredecessorHost != null && kpredecessorHost.KnittingElement != null) {
													sNewDataFragments.AddOrUpdateReferencedStateKey(kpredecessorHost.KnittingElement);
													continue;
												}
												System.Diagnostics.Trace.TraceError("Target StateKey not found");
												return null;
											}
										}
									}
									newDataFragment.Set(needleDataKind, NeedleData<FKey16>.Create(needleDataKind, stateKeys, (FKey16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;
								#endregion

								case NeedleDataKind.YarnFront:
								case NeedleDataKind.YarnRear:
								case NeedleDataKind.Yarn:
									Key16[] yarnKeys = GetSelectedValues<Key16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<Key16>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<Key16>.Create(needleDataKind, yarnKeys, (Key16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									// Copied yarn keys bring their entries from the yarn table
									// into the fragment's tables.
									CopyTableEntries(TableKind.Yarn, yarnKeys, sNewDataFragments);
									break;

								case NeedleDataKind.JacquardKey:
									FKey16[] jacquardKeys = GetSelectedValues<FKey16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<FKey16>, _cdMin, _cdMax);
									// Jacquard keys are stored in needle data as FKey16, but the
									// jacquard table is keyed by Key16. The keys are therefore
									// converted before their table entries are copied.
									Key16[] jacquardTableKeys = jacquardKeys.Select(k => k.ConvertToKey16()).ToArray();
									newDataFragment.Set(needleDataKind, NeedleData<FKey16>.Create(needleDataKind, jacquardKeys, (FKey16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									CopyTableEntries(TableKind.Jacquard, jacquardTableKeys, sNewDataFragments);
									// After copying, every nonzero entry now in the fragment's
									// jacquard table has IsUsed set to false through GetCopy, then
									// the change, then Set. This covers every entry in that table,
									// not only the ones copied for this row.
									ITableJacquard tableJacquard = sNewDataFragments.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
									Key16[] tableJacquardKeys = tableJacquard.Keys;
									foreach (Key16 jacquardKey in tableJacquardKeys) {
										if (jacquardKey.Key != 0) {
											ITableItemJacquardRw jacquardItem = tableJacquard.GetCopy(jacquardKey);
											jacquardItem.IsUsed = false;
											tableJacquard.Set(jacquardItem);
										}
									}
									break;

								case NeedleDataKind.StructureFront:
								case NeedleDataKind.StructureRear:
									Key16[] structureKeys = GetSelectedValues<Key16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<Key16>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<Key16>.Create(needleDataKind, structureKeys, (Key16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									// Structure keys use CopyTableRefEntries, while yarn and
									// carrier keys use CopyTableEntries.
									CopyTableRefEntries(TableKind.Structure, structureKeys, sNewDataFragments);
									break;

								case NeedleDataKind.CarrierFront:
								case NeedleDataKind.CarrierRear:
								case NeedleDataKind.Carrier:
								case NeedleDataKind.CarrierAux:
									Key16[] carrierKeys = GetSelectedValues<Key16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<Key16>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<Key16>.Create(needleDataKind, carrierKeys, (Key16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									// Carrier keys bring their entries from the YarnCarrier table.
									CopyTableEntries(TableKind.YarnCarrier, carrierKeys, sNewDataFragments);
									break;

								case NeedleDataKind.ElementFront:
								case NeedleDataKind.ElementRear:
									FKey16[] elementKeys = GetSelectedValues<FKey16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<FKey16>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<FKey16>.Create(needleDataKind, elementKeys, (FKey16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.DepthFront:
								case NeedleDataKind.DepthRear:
								case NeedleDataKind.Depth:
								case NeedleDataKind.Counter:
									ushort[] ushortValues = GetSelectedValues<ushort>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<ushort>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<ushort>.Create(needleDataKind, ushortValues, (ushort)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.Module:
									Key32[] moduleKeys = GetSelectedValues<Key32>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<Key32>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<Key32>.Create(needleDataKind, moduleKeys, (Key32)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.NeedleRangeMarks:
									NeedleRangeMark[] rangeMarks = GetSelectedValues<NeedleRangeMark>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<NeedleRangeMark>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<NeedleRangeMark>.Create(needleDataKind, rangeMarks, (NeedleRangeMark)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.Sequence:
									Key16[] sequenceKeys = GetSelectedValues<Key16>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<Key16>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<Key16>.Create(needleDataKind, sequenceKeys, (Key16)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.NeedleActionsFront:
								case NeedleDataKind.NeedleActionsRear:
									NeedleActionId[] actionValues = GetSelectedValues<NeedleActionId>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<NeedleActionId>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<NeedleActionId>.Create(needleDataKind, actionValues, (NeedleActionId)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								case NeedleDataKind.SymbolId:
									SymbolId[] symbolValues = GetSelectedValues<SymbolId>(selection, affectedStitch.GetOrDefault(needleDataKind) as NeedleData<SymbolId>, _cdMin, _cdMax);
									newDataFragment.Set(needleDataKind, NeedleData<SymbolId>.Create(needleDataKind, symbolValues, (SymbolId)defaultNeedleData.GetDefaultValue(needleDataKind)));
									break;

								default:
									throw new NotSupportedException();
							}
						}

						// This pass runs after the switch, so it overrides any copied
						// Transparency. Each needle in _cdMin.._cdMax whose selection is None
						// becomes Transparent at its fragment position. Example: with _cdMin 10,
						// an unselected needle 12 sets fragment index 2.
						INeedleDataTransparencyRw neTransparency = newDataFragment.GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency).GetWriteable();
						for (int i = _cdMin; i <= _cdMax; i++) {
							if (selection.GetAt(i) == SelectionKind.None) {   //if needle is not selected, hide it
								neTransparency[i - _cdMin] = NeedleTransparency.Transparent;
							}
						}
						newDataFragment.Set(NeedleDataKind.Transparency, neTransparency);
					} else {        //source has no selected data
									//handle transparencies; by default set "no view" for missing rows
						INeedleDataTransparencyRw neTransparency = newDataFragment.GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency).GetWriteable();
						// A row with no selected data is made transparent across the whole
						// fragment width.
						for (int i = 0; i < neTransparency.Length; i++) {
							neTransparency[i] = NeedleTransparency.Transparent;
						}
						newDataFragment.Set(NeedleDataKind.Transparency, neTransparency);
					}

					#region Get ControlDataKind support of auxiliary designer
					if (affectedStitch is IPatternElementRow) {
						// A pattern element row writes its RowNumberVisual into the fragment's
						// RowNumberVisual control data. The copy loop below leaves that kind out,
						// so this value stays.
						IControlDataRowNumberVisualRw controlDataRowNumberVisual = newDataFragment.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
						controlDataRowNumberVisual.Number = ((IPatternElementRow)affectedStitch).RowNumberVisual;
						newDataFragment.Set(ControlDataKind.RowNumberVisual, controlDataRowNumberVisual);
					}

					// sels starts as the row's selected control data kinds, and cdcopy starts as a
					// list copy of the caller's cdInclude.
					HashSet<ControlDataKind> sels = affectedStitch.GetSelectedControlData(SelectionKind.Selection);
					List<ControlDataKind> cdcopy = cdInclude.ToList();
					// A HoldOff anywhere in the front or rear second stitch length needle data
					// adds the matching ControlDataKind to both cdcopy and sels. Its control data
					// is then copied even when it was neither requested nor selected.
					if (affectedStitch.GetOrDefault<INeedleDataStitchLengthSecondFront>(NeedleDataKind.StitchLengthSecondFront).Contains(StitchLengthSecondKind.HoldOff)) {
						cdcopy.Add(ControlDataKind.StitchLengthSecondFront);
						sels.Add(ControlDataKind.StitchLengthSecondFront);
					}
					if (affectedStitch.GetOrDefault<INeedleDataStitchLengthSecondRear>(NeedleDataKind.StitchLengthSecondRear).Contains(StitchLengthSecondKind.HoldOff)) {
						cdcopy.Add(ControlDataKind.StitchLengthSecondRear);
						sels.Add(ControlDataKind.StitchLengthSecondRear);
					}
					//only operate with control data kinds contained in needle selection
					if ((affectedStitch is IPatternElementRow) == false && sels.Any() == false) {
						continue;
					}

					foreach (ControlDataKind sourceCdk in affectedStitch.UsedControlData) {
						// For a pattern element row, the kind only has to be in cdcopy. For any
						// other row, it must be in both cdcopy and sels.
						if ((cdcopy.Contains(sourceCdk) && affectedStitch is IPatternElementRow) ||           //if source is a course, copy control data only if: CdCopy (from KE) contains source Cdk
							(cdcopy.Contains(sourceCdk) && sels.Contains(sourceCdk))) {  //copy state control assignments only if source has selection for respective ControlDataKinds
							// The switch only brings the referenced table entries or knitting
							// elements into the fragment, and the control data value itself is set
							// after it. Kinds without a case skip the table step and are still
							// copied.
							switch (sourceCdk) {

								#region Control data copy assignment
								case ControlDataKind.CarriageSpeed:
									CopyTableRefEntry(TableKind.CarriageSpeed, ((IControlDataCarriageSpeed)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.Cycles:
									CopyTableRefEntries(TableKind.Cycle, ((IControlDataCycles)affectedStitch.GetOrDefault(sourceCdk)).Keys, sNewDataFragments);
									break;

								case ControlDataKind.NeedleSystem:
									// NeedleSystem control data is read through
									// IControlDataRackingCorrection to get its key.
									CopyTableRefEntry(TableKind.NeedleSystem, ((IControlDataRackingCorrection)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.ReclaimingFront:
									CopyTableRefEntry(TableKind.ReclaimingFront, ((IControlDataReclaimingFront)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.ReclaimingRear:
									CopyTableRefEntry(TableKind.ReclaimingRear, ((IControlDataReclaimingRear)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.RowRangeMarks:
									CopyTableRefEntries(TableKind.RowRangeMark, ((IControlDataRowRangeMarks)affectedStitch.GetOrDefault(sourceCdk)).Keys, sNewDataFragments);
									break;

								case ControlDataKind.SintralFunction:
									CopyTableRefEntry(TableKind.SintralFunction, ((IControlDataSintralFunction)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.SintralPrint:
									CopyTableRefEntries(TableKind.SintralPrint, ((IControlDataSintralPrint)affectedStitch.GetOrDefault(sourceCdk)).Keys, sNewDataFragments);
									break;

								case ControlDataKind.StitchLengthFront:
									CopyTableRefEntry(TableKind.StitchLengthFront, ((IControlDataStitchLengthFront)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.StitchLengthRear:
									CopyTableRefEntry(TableKind.StitchLengthRear, ((IControlDataStitchLengthRear)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.StitchLengthSecondFront:
									// Second stitch length keys refer to the same
									// StitchLengthFront and StitchLengthRear tables as the first
									// stitch length.
									CopyTableRefEntry(TableKind.StitchLengthFront, ((IControlDataStitchLengthSecondFront)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.StitchLengthSecondRear:
									CopyTableRefEntry(TableKind.StitchLengthRear, ((IControlDataStitchLengthSecondRear)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.TakeDownAuxiliary:
									CopyTableRefEntry(TableKind.TakeDownAuxiliary, ((IControlDataTakeDownAuxiliary)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.TakeDownMain:
									CopyTableRefEntry(TableKind.TakeDownMain, ((IControlDataTakeDownMain)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.Ydi:
									// Ydi and Yci go through CopyTableEntries with a one-element
									// key array rather than through CopyTableRefEntry.
									CopyTableEntries(TableKind.Ydi, new[] { ((IControlDataYdi)affectedStitch.GetOrDefault(sourceCdk)).Key }, sNewDataFragments);
									break;

								case ControlDataKind.Yci:
									CopyTableEntries(TableKind.Yci, new[] { ((IControlDataYci)affectedStitch.GetOrDefault(sourceCdk)).Key }, sNewDataFragments);
									break;

								case ControlDataKind.Ypi:
									CopyTableRefEntry(TableKind.Ypi, ((IControlDataYpi)affectedStitch.GetOrDefault(sourceCdk)).Key, sNewDataFragments);
									break;

								case ControlDataKind.CA:
								case ControlDataKind.MA:
									IControlDataBase cdbOld = affectedStitch.GetOrDefault(sourceCdk);
									// An Ma key is used only with the plain MA instruction (0). Otherwise
									// FKey16.Empty is chosen and nothing is registered.
									FKey16 kImport = sourceCdk == ControlDataKind.CA ? ((IControlDataCA)cdbOld).Key : ((IControlDataMa)cdbOld).MaInstruction == IControlDataEnums.MA.MA ? ((IControlDataMa)cdbOld).Key : FKey16.Empty;
									if (kImport.Key != 0) {
										//we have a knitting element
										IKnittingElementData p_ne = knittingElementsDataPresenter.GetKnittingElementHost(kImport).KnittingElement;
										if (p_ne != null) {
											sNewDataFragments.AddOrUpdateReferencedStateKey(p_ne);
										} else {     //no knitting element found -> do not handle such a change, exit
											System.Diagnostics.Trace.TraceError("Target StateKey not found");
											return null;
										}
									}
									break;
								#endregion
							}

							// RowNumberVisual is left out so that the value set from the pattern
							// element row above is not replaced.
							if (sourceCdk != ControlDataKind.RowNumberVisual) {
								newDataFragment.Set(sourceCdk, affectedStitch.GetOrDefault(sourceCdk).GetWriteable());
							}
						}
					}
					#endregion
				}
			}
			// The fragment is marked unchanged only on success. Every early return leaves the fragment unfinished
			// and returns null instead.
			sNewDataFragments.ResetModify();
			return sNewDataFragments;
		}


		#endregion
	}
}
