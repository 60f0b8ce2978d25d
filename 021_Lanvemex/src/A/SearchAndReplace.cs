/*
 * Finds the needles and rows of the data from JEN.WH(this) that meet a set of search constraints,
 * and writes a replacement pattern element over them. Needle search constraints (DCV), control
 * search constraints (VCV) and the pattern-element constraint (YCV) each keep their own results.
 * GetNeedleHitMatrix combines the needle hits, and GetSelectionMatrix merges them with the rows
 * matched by control data into one matrix that has one extra bit per row; both are cached through
 * WLN.J until an evaluation clears that cache. RefreshSelection writes the merged matrix into each
 * row's Selection needle data. Replace constraints (ACV for needles, PCV for control data) only
 * shape the element built by CreateReplacePatternElement, which ReplaceOnce and ReplaceAll hand,
 * together with a mask, to the handler from TSN.J.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace A
{
	internal sealed partial class SearchAndReplace : ISearchAndReplace
	{
		private readonly ISearchQueryParser searchQueryParser = DependencyInjectionFactory.GetInstance<ISearchQueryParser>();

		private bool doAddSelectionRange;

		private EdgingType edgingType;

		private SearchDirection searchDirection;

		private IStateDataBase stateData;

		private WorkingArea workingArea;

		private WorkingMode workingMode;

		private readonly PPV currentStatus;

		private readonly RCV replaceNeedleDataHandler;

		private readonly JPV selectionHandler;

		/// <summary>
		/// The three helpers receive this instance and are created before any other method can run;
		/// the fields are readonly, so each helper lives as long as this object.
		/// </summary>
		public SearchAndReplace()
		{
			replaceNeedleDataHandler = new RCV(this);
			selectionHandler = new JPV(this);
			currentStatus = new PPV(this);
		}

		/// <summary>
		/// Nothing happens unless QFN.J(this) yields WorkingMode.Replace, so a call in any other
		/// working mode does nothing and raises no error.
		/// </summary>
		public void ReplaceAll()
		{
			if (QFN.J(this) == WorkingMode.Replace)
			{
				ReplaceAllHits();
			}
		}

		/// <summary>
		/// Builds the element that a replace writes. In pattern-element mode the element held
		/// through JSN.J is returned as it is. Otherwise a new element is sized from a
		/// knitting-element replace constraint, or set to 4x1, and every control and needle replace
		/// constraint is written into each of its rows.
		/// </summary>
		private IPatternElementData CreateReplacePatternElement()
		{
			// This early return skips the transaction below, so in pattern-element mode no
			// transaction is opened or closed.
			if (IEN.J(LEN.WH(this)))
			{
				return DSN.J(JSN.J(LEN.WH(this)));
			}
			// Building the replacement runs inside a transaction that is closed at the end; an
			// exception in between leaves it open.
			ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
			VSN.J(transactionManager);
			IPatternElementData patternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
			// A knitting-element replace constraint sets the element size; without one a 4x1
			// element with a front stitch is built as the base.
			ACV knittingElementConstraint = SEN.J(LEN.WH(this)).FirstOrDefault(constraint => DFN.J(constraint) == NeedleDataKind.KeKeys);
			// Only the first KeKeys replace constraint is used, and its size comes from
			// GetElementSize(true), which looks it up in the same replace list.
			if (knittingElementConstraint != null)
			{
				IRegionizedKnittingElementData knittingElement = HFN.J(knittingElementConstraint);
				System.Windows.Size size = GetElementSize(true);
				// Width and Height are doubles, and the casts truncate them, which leaves
				// whole-number sizes unchanged.
				NYX.J(patternElement, (int)size.Width, (int)size.Height);
				InsertKnittingElement(knittingElement, patternElement);
			}
			else
			{
				// Only needle 0 of row 0 is set, to FrontStitch at the front and Not at the rear;
				// the other three needles keep what the row's GetOrDefault data held.
				NYX.J(patternElement, 4, 1);
				IRowData firstRow = ICT.J(LHT.J(patternElement), 0);
				INeedleDataNeedleActionFrontRw actionsFront = LET.J(firstRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront));
				INeedleDataNeedleActionRearRw actionsRear = SET.J(firstRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear));
				RET.J(actionsFront, 0, NeedleActionId.FrontStitch);
				RET.J(actionsRear, 0, NeedleActionId.Not);
				// Each edited array is written back with YET.J after its edit, the same get, edit
				// and write-back order this class uses for every row change.
				YET.J(firstRow, NeedleDataKind.NeedleActionsFront, actionsFront);
				YET.J(firstRow, NeedleDataKind.NeedleActionsRear, actionsRear);
			}
			for (int rowIndex = 0; rowIndex < QZT.J(LHT.J(patternElement)); rowIndex++)
			{
				IRowData row = ICT.J(LHT.J(patternElement), rowIndex);
				// Every control replace constraint is applied to every element row in list order,
				// so a later constraint of a kind is written after an earlier one of the same
				// kind.
				foreach (PCV controlConstraint in CSN.J(LEN.WH(this)))
				{
					IControlDataBase controlData = BFN.J(controlConstraint);
					ControlDataKind controlDataKind = OFN.J(controlConstraint);
					// A row-UID control constraint is handled on its own, and the loop goes on
					// with the control constraints listed after it.
					if (controlData is IControlDataRowUidRw)
					{
						// UFN.J receives only the row and the kind, not the constraint's control
						// data.
						UFN.J(row, controlDataKind);
						continue;
					}
					// The control data is cast to IControlDataBaseRw, and data that does not
					// implement that interface makes the cast throw InvalidCastException.
					MMT.J(row, controlDataKind, (IControlDataBaseRw)controlData);
				}
				// With no needle constraints only control data is replaced, so the needle is made
				// transparent to leave the pattern's needles unchanged.
				if (!SEN.J(LEN.WH(this)).Any())
				{
					IRowData firstRow = ICT.J(LHT.J(patternElement), 0);
					INeedleDataTransparencyRw transparency = ZYN.J(firstRow.GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency));
					XYN.J(transparency, 0, NeedleTransparency.Off);
					YET.J(firstRow, NeedleDataKind.Transparency, transparency);
				}
				// Needle constraints run after the control constraints, one needle data kind at a
				// time. Each kind is fetched from the element row, changed column by column and
				// written back at the end of its pass.
				foreach (ACV needleConstraint in SEN.J(LEN.WH(this)))
				{
					INeedleDataBaseRw needleData = YYN.J(SUX.J(row, DFN.J(needleConstraint)));
					for (int column = 0; column < UET.J(LHT.J(patternElement)); column++)
					{
						// The same constraint value goes to every column, so a 4x1 element with a
						// ColorIndex constraint of 3 ends with Key16(3) on all four needles, front
						// and rear. Kinds with no case here, such as KeKeys, are fetched and
						// written back without change.
						switch (DFN.J(needleConstraint))
						{
						case NeedleDataKind.SymbolId:
						{
							INeedleDataSymbolIdRw symbols = needleData as INeedleDataSymbolIdRw;
							if (symbols != null)
							{
								NET.J(symbols, column, (SymbolId)PFN.J(needleConstraint));
							}
							break;
						}
						// ColorIndex takes the same path as ColorIndexesFront, just as
						// SearchNeedleData searches ColorIndex in the front data.
						case NeedleDataKind.ColorIndex:
						case NeedleDataKind.ColorIndexesFront:
						{
							INeedleDataColorIndexFrontRw colorsFront = needleData as INeedleDataColorIndexFrontRw;
							// Colour replacement writes the same value to front and rear so both
							// beds stay consistent.
							INeedleDataColorIndexRearRw colorsRear = NUT.J(row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear));
							if (colorsFront != null)
							{
								RMT.J(colorsFront, column, new Key16((ushort)PFN.J(needleConstraint)));
								RMT.J(colorsRear, column, new Key16((ushort)PFN.J(needleConstraint)));
							}
							// The rear colours are written back even when the front data was not
							// of the expected type, in which case they go back as they were
							// fetched.
							YET.J(row, NeedleDataKind.ColorIndexesRear, colorsRear);
							break;
						}
						case NeedleDataKind.NeedleActionsFront:
						{
							INeedleDataNeedleActionFrontRw actionsFront = needleData as INeedleDataNeedleActionFrontRw;
							// The rear actions are fetched again for each column and written back
							// after it, so each column starts from the rear data the previous
							// column stored.
							INeedleDataNeedleActionRearRw actionsRear = SET.J(row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear));
							if (actionsFront != null)
							{
								RET.J(actionsFront, column, (NeedleActionId)PFN.J(needleConstraint));
								// The rear action comes from the constraint's second value.
								RET.J(actionsRear, column, (NeedleActionId)VFN.J(needleConstraint));
							}
							YET.J(row, NeedleDataKind.NeedleActionsRear, actionsRear);
							break;
						}
						case NeedleDataKind.StitchLengthIndexesFront:
						{
							INeedleDataStitchLengthIndexFrontRw stitchLengthsFront = needleData as INeedleDataStitchLengthIndexFrontRw;
							if (stitchLengthsFront != null)
							{
								RMT.J(stitchLengthsFront, column, new Key16((ushort)PFN.J(needleConstraint)));
							}
							break;
						}
						case NeedleDataKind.StitchLengthIndexesRear:
						{
							INeedleDataStitchLengthIndexRearRw stitchLengthsRear = needleData as INeedleDataStitchLengthIndexRearRw;
							if (stitchLengthsRear != null)
							{
								RMT.J(stitchLengthsRear, column, new Key16((ushort)PFN.J(needleConstraint)));
							}
							break;
						}
						case NeedleDataKind.ShapeFlags:
						{
							INeedleDataShapeFlagsRw shapeFlags = needleData as INeedleDataShapeFlagsRw;
							if (shapeFlags != null)
							{
								// The flags are cast from the constraint's int value, so a value
								// built from several ShapeFlags members keeps all of them.
								KFN.J(shapeFlags, column, (ShapeFlags)PFN.J(needleConstraint));
								if (HFN.J(needleConstraint) != null)
								{
									// The knitting element is inserted once for every column of
									// every row that reaches this case, each time through
									// InsertKnittingElement with its edging switch.
									InsertKnittingElement(HFN.J(needleConstraint), patternElement);
									INeedleDataFormModuleKeyRw formModuleKeys = OGX.J(row.GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey));
									// The form module key is QMT.J(EFT.J(...)) of the element, the
									// same expression SearchNeedleData uses as the search value of
									// a KeKeys constraint.
									XET.J(formModuleKeys, column, QMT.J(EFT.J(HFN.J(needleConstraint))));
									YET.J(row, NeedleDataKind.FormModuleKey, formModuleKeys);
								}
							}
							break;
						}
						}
					}
					// Every needle kind is written back here, including the ones the switch left
					// untouched.
					YET.J(row, DFN.J(needleConstraint), needleData);
				}
			}
			MFN.J(transactionManager);
			return patternElement;
		}

		/// <summary>
		/// Replaces the current hit only. A mask of pattern width gets the hit's bits copied from
		/// the selection matrix, widened to the element size for multi-row replacements. The mask
		/// and the hit position go to the handler from TSN.J, and the searches are then run again.
		/// </summary>
		public void ReplaceOnce()
		{
			// The mask has the pattern width, one bit narrower than a selection-matrix row, so
			// only needle columns can ever be set in it.
			BitArray[] replaceMatrix = CreateEmptyMatrix();
			BitArray[] selectionMatrix = GetSelectionMatrix();
			Position<int> position = ESN.J(LEN.WH(this));
			bool hasKnittingElement = SEN.J(LEN.WH(this)).Any(constraint => DFN.J(constraint) == NeedleDataKind.KeKeys);
			// Without any needle replace constraint the mask stays all false, and only the element
			// and the position reach the handler.
			if (SEN.J(LEN.WH(this)).Any())
			{
				// A hit column equal to the pattern width is the row flag bit, meaning the whole
				// row is the current hit; every needle set in that row is copied.
				if (position.X == UET.J(JEN.WH(this)))
				{
					// For a pattern 20 needles wide, a hit at X = 20 is the row bit; if row Y has
					// any set bit, columns 0 to 19 are copied from the selection row into the
					// mask.
					if (selectionMatrix[position.Y].Cast<bool>().Count(hit => hit) > 0)
					{
						for (int column = 0; column < UET.J(JEN.WH(this)); column++)
						{
							DSX.J(replaceMatrix[position.Y], column, VEN.J(selectionMatrix[position.Y], column));
						}
					}
					else
					{
						// The mask comes from CreateEmptyMatrix with false in every bit, so this
						// loop writes the value the row already holds.
						for (int column = 0; column < UET.J(JEN.WH(this)); column++)
						{
							DSX.J(replaceMatrix[position.Y], column, false);
						}
					}
				}
				else
				{
					// A needle hit, with X below the width, copies only that one bit from the
					// selection row.
					DSX.J(replaceMatrix[position.Y], position.X, VEN.J(selectionMatrix[position.Y], position.X));
				}
				// Multi-row replacements (a knitting element, or a selection taller than one row)
				// must cover every row of the element, not just the hit row.
				if (hasKnittingElement || ZSN.J(LEN.WH(this)).Height > 1.0)
				{
					System.Windows.Size elementSize = GetElementSize(true);
					// When IsReplaceElementEnabled is set and the selection is taller than one
					// row, the selection's size replaces the element size, so a 3-row selection
					// stretches the replacement to 3 rows even with a 1-row knitting element.
					if (LEN.WH(this).IsReplaceElementEnabled)
					{
						System.Windows.Size selectionSize = ZSN.J(LEN.WH(this));
						if (selectionSize.Height > 1.0)
						{
							elementSize = ZSN.J(LEN.WH(this));
						}
					}
					if (NSN.J(this) == SearchDirection.Down)
					{
						// Searching backward, the hit lies at the element's bottom row, so the
						// start moves up by height - 1; with height 3 and hit row 10 the rows are
						// 8..10.
						position = new Position<int>(position.X, position.Y - (int)elementSize.Height + 1);
					}
					for (int rowOffset = 0; rowOffset < elementSize.Height; rowOffset++)
					{
						int rowIndex = position.Y + rowOffset;
						// rowIndex is passed by ref, so DPV.J may change it before it is used as
						// an index into both matrices.
						DPV.J(selectionMatrix, ref rowIndex);
						if (position.X == UET.J(JEN.WH(this)))
						{
							// For a row-level hit the row bit is checked first, and rows of the
							// element whose own row bit is clear are left out of the mask.
							if (VEN.J(selectionMatrix[rowIndex], position.X))
							{
								if (selectionMatrix[rowIndex].Cast<bool>().Count(hit => hit) > 0)
								{
									for (int column = 0; column < UET.J(JEN.WH(this)); column++)
									{
										DSX.J(replaceMatrix[rowIndex], column, VEN.J(selectionMatrix[rowIndex], column));
									}
								}
								else
								{
									for (int column = 0; column < UET.J(JEN.WH(this)); column++)
									{
										DSX.J(replaceMatrix[rowIndex], column, false);
									}
								}
							}
							// Row-level hits copy whole rows, so the per-column loop below is
							// skipped.
							continue;
						}
						// For needle hits each covered column is taken from the selection row, so
						// a 4-wide element at X = 6 copies columns 6 to 9, as DPV.J adjusts them.
						for (int columnOffset = 0; columnOffset < elementSize.Width; columnOffset++)
						{
							int columnIndex = position.X + columnOffset;
							// columnIndex is passed by ref together with the row, so DPV.J may
							// change it before it is used.
							DPV.J(selectionMatrix, rowIndex, ref columnIndex);
							DSX.J(replaceMatrix[rowIndex], columnIndex, VEN.J(selectionMatrix[rowIndex], columnIndex));
						}
					}
				}
			}
			// The element is built only after the mask, and CreateReplacePatternElement reads the
			// replace constraints, not the mask.
			IPatternElementData replacePatternElement = CreateReplacePatternElement();
			int hitCount = 0;
			// The pattern-element hit count is saved before the replace and lowered by one
			// afterwards, since the re-search may not yet reflect the consumed hit.
			if (IEN.J(LEN.WH(this)))
			{
				// XSN.J reads the pattern-element count before the replace; a count of 5 is stored
				// back as 4 once the searches have run again.
				hitCount = XSN.J(RSN.J(LEN.WH(this)));
			}
			// Replacement element, then the mask and position, then the apply call; the handler
			// needs the element and mask set before it runs.
			TSN.J(this).J(replacePatternElement);
			TSN.J(this).J(replaceMatrix, position);
			TSN.J(this).J();
			// UpdateNeedleDataSearch evaluates with isUpdate true, which clears the hit caches
			// without refreshing the selection; UpdateControlDataSearch only recomputes each
			// control constraint's rows.
			UpdateNeedleDataSearch();
			UpdateControlDataSearch();
			if (IEN.J(LEN.WH(this)))
			{
				hitCount -= 1;
				YSN.J(RSN.J(LEN.WH(this)), hitCount);
			}
		}

		/// <summary>
		/// The move happens only when HasAnySearchHit is set, but the result comes from
		/// FSN.J(SSN.J(this)) either way.
		/// </summary>
		public bool MoveToFirstHit()
		{
			if (LEN.WH(this).HasAnySearchHit)
			{
				SSN.J(this).acsx();
			}
			return FSN.J(SSN.J(this));
		}

		/// <summary>
		/// Passing withUpdate false skips UNN.J on JEN.WH(this) after the move; the move itself
		/// still happens.
		/// </summary>
		public bool MoveToNextHit(bool withUpdate = true)
		{
			if (LEN.WH(this).HasAnySearchHit)
			{
				SSN.J(this).HH();
				if (withUpdate)
				{
					UNN.J(JEN.WH(this));
				}
			}
			return FSN.J(SSN.J(this));
		}

		/// <summary>
		/// Applies the replacement to every hit at once. The selection matrix is taken, rows that
		/// hold only the row bit are cleared, the replace range is applied if one is set, and the
		/// whole matrix goes to the handler with no position.
		/// </summary>
		private void ReplaceAllHits()
		{
			BitArray[] selectionMatrix = GetSelectionMatrix();
			for (int rowIndex = 0; rowIndex < selectionMatrix.Length; rowIndex++)
			{
				// A row whose only set bit is the trailing control-row flag is cleared, so
				// replace-all does not treat a bare row mark as a needle hit.
				if (selectionMatrix[rowIndex].Cast<bool>().Any(hit => hit) && VEN.J(selectionMatrix[rowIndex], AEN.J(selectionMatrix[rowIndex]) - 1) && selectionMatrix[rowIndex].Cast<bool>().Count(hit => hit) == 1)
				{
					// With a width of 20, a row whose only set bit is bit 20 is cleared, while a
					// row with bits 3 and 20 set has two set bits and is kept.
					for (int column = 0; column < AEN.J(selectionMatrix[rowIndex]); column++)
					{
						DSX.J(selectionMatrix[rowIndex], column, false);
					}
				}
			}
			if (LEN.WH(this).HasReplaceRange)
			{
				selectionMatrix = DPV.WH(selectionMatrix, LEN.WH(this).ReplaceRangeStart, LEN.WH(this).ReplaceRangeLength);
			}
			IPatternElementData replacePatternElement = CreateReplacePatternElement();
			TSN.J(this).J(replacePatternElement);
			// Unlike ReplaceOnce, the mask here is the full selection matrix, one bit wider than
			// the pattern, and the position is null.
			TSN.J(this).J(selectionMatrix, null);
			TSN.J(this).J();
		}

		public bool DoAddSelectionRange
		{
			get { return doAddSelectionRange; }
			set { doAddSelectionRange = value; }
		}

		public EdgingType EdgingType
		{
			get { return edgingType; }
			// The setter is internal, so code outside the assembly can only read EdgingType.
			internal set { edgingType = value; }
		}

		public SearchDirection SearchDirection
		{
			get { return searchDirection; }
			set { searchDirection = value; }
		}

		public IStateDataBase StateData
		{
			get { return stateData; }
			set { stateData = value; }
		}

		public WorkingArea WorkingArea
		{
			get { return workingArea; }
			set { workingArea = value; }
		}

		public WorkingMode WorkingMode
		{
			get { return workingMode; }
			set { workingMode = value; }
		}

		internal PPV CurrentStatus
		{
			get { return currentStatus; }
		}

		internal RCV ReplaceNeedleDataHandler
		{
			get { return replaceNeedleDataHandler; }
		}

		internal JPV SelectionHandler
		{
			get { return selectionHandler; }
		}

		/// <summary>
		/// Returns null when FSN.J reports no current hit. A row-level hit, whose X equals the
		/// pattern width, comes back as column 1 of its row: with width 20, (20, 7) becomes (1, 7).
		/// A needle hit is returned as it is.
		/// </summary>
		public Position<int>? GetCurrentSearchHit()
		{
			if (FSN.J(SSN.J(this)))
			{
				Position<int> currentHit = ESN.J(LEN.WH(this));
				if (currentHit.X == UET.J(JEN.WH(this)))
				{
					Position<int> rowHit = ESN.J(LEN.WH(this));
					return new Position<int>(1, rowHit.Y);
				}
				return ESN.J(LEN.WH(this));
			}
			return null;
		}

		/// <summary>
		/// Messages about other data are ignored: the working range is recomputed and the search
		/// run again only when KSN.J(message) equals JEN.WH(this).
		/// </summary>
		public void UpdateStateData(StateDataChangedMessage message)
		{
			if (JEN.WH(this) == KSN.J(message))
			{
				UpdateWorkingRange();
				// The working range is updated for every matching message, but the search runs
				// again only when a control or needle search constraint exists or pattern-element
				// mode is on.
				if (MSN.J(LEN.WH(this)).Any() || QSN.J(LEN.WH(this)).Any() || IEN.J(LEN.WH(this)))
				{
					// Changes that only touch the selection are ignored, because this class writes
					// the selection itself and would otherwise react to its own updates.
					if (message.ChangedNeedleData.Any(kind => kind != NeedleDataKind.Selection) || message.ChangedControlData.Any() || ISN.J(message) == StateDataChangedMessage.ChangeKind.ControlDataChanged)
					{
						HandleStateDataChanged(message);
					}
				}
			}
		}

		/// <summary>
		/// The order matters: the area and region are stored before the range is computed, both
		/// searches use the new range, and the selection is refreshed once at the end.
		/// </summary>
		public void UpdateWorkingArea(WorkingArea workingArea, IRegionDataBase region = null)
		{
			USN.J(this, workingArea);
			GSN.J(LEN.WH(this), region);
			UpdateWorkingRange();
			UpdateNeedleDataSearch();
			UpdateControlDataSearch();
			RefreshSelection();
		}

		public void UpdateWorkingMode(WorkingMode workingMode)
		{
			// Only the mode is stored; no search and no refresh runs.
			OSN.J(this, workingMode);
		}

		/// <summary>
		/// The search does not run again here and the cache is not cleared, so RefreshSelection
		/// shows whatever GetSelectionMatrix has cached.
		/// </summary>
		public void UpdatePatternElementMode(bool isPatternElementMode)
		{
			BSN.J(LEN.WH(this), isPatternElementMode);
			RefreshSelection();
		}

		public string GetDebugStatus()
		{
			return string.Empty;
		}

		/// <summary>
		/// Clears the search marks from every needle of every row, whether the row lies inside the
		/// working range or not, without running a search.
		/// </summary>
		public void Interrupt()
		{
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				INeedleDataSelectionRw selection = NST.J(row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection));
				for (int column = 0; column < UET.J(JEN.WH(this)); column++)
				{
					// Only SearchResult and SearchHit are removed, with & ~, so other
					// SelectionKind bits on the needle, such as Selection, stay.
					DST.J(selection, column, JST.J(selection, column) & ~SelectionKind.SearchResult);
					DST.J(selection, column, JST.J(selection, column) & ~SelectionKind.SearchHit);
				}
				HLN.J(row, SelectionKind.None);
				HLN.J(row, SelectionKind.None);
				YET.J(row, NeedleDataKind.Selection, selection);
			}
			// Hit bits are cleared from every row before the cache is reset, so resuming starts
			// from an empty display.
			WLN.J(LEN.WH(this)).Clear();
		}

		/// <summary>
		/// Recomputes the range and both searches after Interrupt; SSN.J(this).WH() runs after the
		/// searches and before the selection is written again.
		/// </summary>
		public void Proceed()
		{
			UpdateWorkingRange();
			UpdateNeedleDataSearch();
			UpdateControlDataSearch();
			SSN.J(this).WH();
			RefreshSelection();
		}

		public void UpdateSearchDirection(SearchDirection searchDirection)
		{
			// Only the direction is stored and HH is called on SSN.J(this); no hit matrix is
			// recomputed.
			CLN.J(this, searchDirection);
			SSN.J(this).HH();
		}

		/// <summary>
		/// Each mode counts differently: needles from the cached or newly combined needle hit
		/// matrix, knitting elements by full coverage, control rows by the rows every control
		/// constraint matched, and replacements by GetReplaceResultCount. An unknown mode gives 0.
		/// </summary>
		public int GetSearchResultCount(SearchResultMode searchResultMode)
		{
			switch (searchResultMode)
			{
			case SearchResultMode.NeedleResult:
			{
				int? cachedCount = ALN.J(WLN.J(LEN.WH(this)));
				if (cachedCount.HasValue)
				{
					return cachedCount.Value;
				}
				// The needle count is cached after its first computation and stays valid until the
				// cache is cleared.
				int count = GetNeedleHitMatrix().Sum(new Func<BitArray, int>(DPV.J));
				// Each row's count comes from DPV.J used as a Func<BitArray, int>, and the sum
				// over all rows is the value PLN.J stores.
				PLN.J(WLN.J(LEN.WH(this)), count);
				return count;
			}
			// This count is not cached and is recomputed on every call.
			case SearchResultMode.KnittingElementResult:
				return CountKnittingElementHits();
			case SearchResultMode.ControlResult:
				return IMT.J(GetRowsMatchingControlData());
			case SearchResultMode.ReplaceResult:
				return GetReplaceResultCount();
			default:
				return 0;
			}
		}

		/// <summary>
		/// The first value passed to XLN.J is always a row count and the second a needle count.
		/// </summary>
		public Tuple<int, int> GetCombineSearchResultCounts()
		{
			return GetCombinedCounts();
		}

		public void UpdateEdgingType(EdgingType currentEdgingType)
		{
			VLN.J(this, currentEdgingType);
			SSN.J(this).CH();
		}

		/// <summary>
		/// All five settings are stored before UpdateWorkingRange runs, because that method
		/// switches on ZIN.J(this) and reads the row count.
		/// </summary>
		public void Init(IStateDataBase stateData, WorkingArea workingArea, WorkingMode workingMode, SearchDirection searchDirection, EdgingType currentEdgingType)
		{
			TLN.J(this, stateData);
			USN.J(this, workingArea);
			OSN.J(this, workingMode);
			CLN.J(this, searchDirection);
			VLN.J(this, currentEdgingType);
			UpdateWorkingRange();
			// Each of the four constraint lists goes to its own call, in this order: needle
			// search, control search, control replace, needle replace.
			RLN.J(QSN.J(LEN.WH(this)));
			YLN.J(MSN.J(LEN.WH(this)));
			JLN.J(CSN.J(LEN.WH(this)));
			DLN.J(SEN.J(LEN.WH(this)));
		}

		/// <summary>
		/// Chooses the count by which search constraints exist. Pattern-element mode gives (0,
		/// element hits), control constraints alone give (matching rows, 0), needle constraints
		/// alone give (0, needle hits), both give GetCombinedRowAndNeedleCounts, and none gives (0,
		/// 0).
		/// </summary>
		private Tuple<int, int> GetCombinedCounts()
		{
			if (IEN.J(LEN.WH(this)))
			{
				return XLN.J(0, GetPatternElementHitCount());
			}
			bool hasControlConstraints = MSN.J(LEN.WH(this)).Any();
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			if (hasControlConstraints || hasNeedleConstraints)
			{
				if (hasControlConstraints && !hasNeedleConstraints)
				{
					return XLN.J(CountControlDataRows(), 0);
				}
				if (!hasControlConstraints)
				{
					return XLN.J(0, GetNeedleHitCount());
				}
				if (hasControlConstraints && hasNeedleConstraints)
				{
					return GetCombinedRowAndNeedleCounts();
				}
			}
			return XLN.J(0, 0);
		}

		/// <summary>
		/// Counts the positions of the first KeKeys search constraint whose whole element area is a
		/// needle hit. Because the needle hit matrix combines all needle constraints, any other
		/// needle constraint can lower this count.
		/// </summary>
		private int CountKnittingElementHits()
		{
			int count = 0;
			DCV knittingElementConstraint = QSN.J(LEN.WH(this)).FirstOrDefault(constraint => JKN.J(constraint) == NeedleDataKind.KeKeys);
			if (knittingElementConstraint != null)
			{
				System.Windows.Size size = GetElementSize(false);
				BitArray[] hits = GetNeedleHitMatrix();
				foreach (Position<int> position in FLN.J(knittingElementConstraint))
				{
					bool isComplete = true;
					// An element counts only if every cell it covers is a needle hit; a position
					// running past the last row or column is incomplete.
					for (int rowIndex = position.Y; rowIndex < position.Y + size.Height; rowIndex++)
					{
						// A 4x2 element at (3, 5) checks rows 5 and 6, columns 3 to 6, and any
						// miss ends the scan of that position.
						for (int column = position.X; column < position.X + size.Width; column++)
						{
							if (hits.Length <= rowIndex)
							{
								isComplete = false;
								break;
							}
							if (AEN.J(hits[rowIndex]) <= column)
							{
								isComplete = false;
								break;
							}
							if (!VEN.J(hits[rowIndex], column))
							{
								isComplete = false;
							}
							if (!isComplete)
							{
								break;
							}
						}
						if (!isComplete)
						{
							break;
						}
					}
					if (isComplete)
					{
						count++;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// The pattern-element hit count comes from SLN.J on the pattern-element constraint and is
		/// not cached here.
		/// </summary>
		private int GetPatternElementHitCount()
		{
			return SLN.J(RSN.J(LEN.WH(this)));
		}

		/// <summary>
		/// Sums the needle hits of all rows and caches the total; with no needle search constraint
		/// it returns 0 and caches nothing.
		/// </summary>
		private int GetNeedleHitCount()
		{
			int? cachedCount = ILN.J(WLN.J(LEN.WH(this)));
			if (cachedCount.HasValue)
			{
				return cachedCount.Value;
			}
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			// The hit matrix is built before the constraint check, so a call with no constraints
			// still goes through GetNeedleHitMatrix, which returns an empty matrix in that case.
			BitArray[] hits = GetNeedleHitMatrix();
			int count = 0;
			if (!hasNeedleConstraints)
			{
				return 0;
			}
			// Every row of the data is summed, not only the rows in the working range.
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				// Rows are indexed by the row's own index, so it has to fall inside the hit
				// matrix.
				count += hits[YHT.J(row)].Cast<bool>().Count(hit => hit);
			}
			LLN.J(WLN.J(LEN.WH(this)), count);
			return count;
		}

		/// <summary>
		/// Runs again only the searches a change can affect, then refreshes the selection once.
		/// Refresh reruns both searches, NeedleDataChanged reruns the changed kinds (all of them in
		/// pattern-element mode), ControlDataChanged and RowControlData rerun the changed control
		/// kinds, and SizeChanged reruns the needle search only.
		/// </summary>
		private void HandleStateDataChanged(StateDataChangedMessage message)
		{
			StateDataChangedMessage.ChangeKind changeKind = ISN.J(message);
			if (changeKind == StateDataChangedMessage.ChangeKind.Refresh)
			{
				UpdateNeedleDataSearch();
				UpdateControlDataSearch();
			}
			else
			{
				if (changeKind == StateDataChangedMessage.ChangeKind.NeedleDataChanged)
				{
					if (IEN.J(LEN.WH(this)))
					{
						UpdateNeedleDataSearch();
					}
					else
					{
						foreach (NeedleDataKind needleDataKind in message.ChangedNeedleData)
						{
							UpdateNeedleDataSearch(needleDataKind);
						}
					}
				}
				if (changeKind == StateDataChangedMessage.ChangeKind.ControlDataChanged)
				{
					// An empty ChangedControlData list reruns nothing, though the selection is
					// still refreshed at the end.
					foreach (ControlDataKind controlDataKind in message.ChangedControlData)
					{
						UpdateControlDataSearch(controlDataKind);
					}
				}
				if (changeKind == StateDataChangedMessage.ChangeKind.RowControlData)
				{
					foreach (ControlDataKind controlDataKind in message.ChangedControlData)
					{
						UpdateControlDataSearch(controlDataKind);
					}
				}
				if (changeKind == StateDataChangedMessage.ChangeKind.SizeChanged)
				{
					// A size change reruns only the needle search, so the control constraints keep
					// the rows they found before.
					UpdateNeedleDataSearch();
				}
			}
			RefreshSelection();
		}

		/// <summary>
		/// With a kind, only control constraints of that kind are searched again; without one, all
		/// of them are. Each gets its matching rows and its working-area flag again. Nothing runs
		/// in pattern-element mode.
		/// </summary>
		private void UpdateControlDataSearch(ControlDataKind? kind = null)
		{
			if (IEN.J(LEN.WH(this)))
			{
				return;
			}
			if (MSN.J(LEN.WH(this)).Any())
			{
				List<VCV> constraints = MSN.J(LEN.WH(this));
				if (kind.HasValue)
				{
					constraints = MSN.J(LEN.WH(this)).Where(constraint => HIN.J(constraint) == kind).ToList();
				}
				foreach (VCV constraint in constraints)
				{
					List<IRowData> rows = FindRowsWithControlData(HIN.J(constraint), WIN.J(constraint), BLN.J(constraint));
					OLN.J(constraint, IsControlDataMatchInWorkingArea(HIN.J(constraint), WIN.J(constraint), BLN.J(constraint)));
					ULN.J(constraint, rows);
				}
			}
		}

		/// <summary>
		/// Each constraint is evaluated with isUpdate true, so this method clears the hit caches
		/// but leaves the selection refresh to its caller.
		/// </summary>
		private void UpdateNeedleDataSearch(NeedleDataKind? changedNeedleData = null)
		{
			if (IEN.J(LEN.WH(this)))
			{
				// In pattern-element mode only the pattern-element constraint is evaluated again;
				// needle constraints are ignored.
				EvaluateSearchConstraint(RSN.J(LEN.WH(this)), true);
				return;
			}
			List<DCV> constraints = QSN.J(LEN.WH(this));
			if (changedNeedleData.HasValue)
			{
				// Only constraints on the changed needle data kind are evaluated again, to avoid a
				// full rescan.
				constraints = QSN.J(LEN.WH(this)).Where(constraint => JKN.J(constraint) == changedNeedleData.Value).ToList();
			}
			foreach (DCV constraint in constraints)
			{
				EvaluateSearchConstraint(constraint, true);
			}
		}

		/// <summary>
		/// Sets the first and last row of the working range, both inclusive. Complete and Selection
		/// cover every row, so 120 rows give 0 to 119. Any WorkingArea value without a case leaves
		/// both ends at 0, which is row 0 alone.
		/// </summary>
		private void UpdateWorkingRange()
		{
			int firstRow = 0;
			int lastRow = 0;
			switch (ZIN.J(this))
			{
			case WorkingArea.Complete:
				firstRow = 0;
				// The last row is cut to 16 bits, so a pattern with no rows gives 65535 instead of
				// -1.
				lastRow = (ushort)(QZT.J(JEN.WH(this)) - 1);
				// XIN.J gets false only for the complete area; Region and Selection both pass
				// true.
				XIN.J(LEN.WH(this), false);
				break;
			case WorkingArea.Region:
				// In region mode the range runs between the rows holding the region's first and
				// last entries.
				firstRow = YHT.J(RHT.J(JEN.WH(this), THT.J(NIN.J(LEN.WH(this)))));
				lastRow = YHT.J(RHT.J(JEN.WH(this), QCT.J(NIN.J(LEN.WH(this)))));
				XIN.J(LEN.WH(this), true);
				break;
			case WorkingArea.Selection:
				firstRow = 0;
				lastRow = (ushort)(QZT.J(JEN.WH(this)) - 1);
				XIN.J(LEN.WH(this), true);
				break;
			}
			TIN.J(LEN.WH(this), firstRow);
			RIN.J(LEN.WH(this), lastRow);
		}

		/// <summary>
		/// Adds a needle replace constraint; an attribute that DPV.J maps to no NeedleDataKind is
		/// ignored. Unlike adding a search constraint, nothing is searched here, and only
		/// SSN.J(this).CH() is called.
		/// </summary>
		public void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValue)
		{
			NeedleDataKind? needleDataKind = DPV.J(drawingAttribute);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			ACV constraint = new ACV();
			SIN.J(constraint, needleDataKind.Value);
			FIN.J(constraint, needleDataValue);
			EIN.J(SEN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// The front value is set with FIN.J and the rear value with IIN.J on the same constraint;
		/// otherwise this works like the one-value form.
		/// </summary>
		public void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValueFront, int needleDataValueRear)
		{
			NeedleDataKind? needleDataKind = DPV.J(drawingAttribute);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			ACV constraint = new ACV();
			SIN.J(constraint, needleDataKind.Value);
			FIN.J(constraint, needleDataValueFront);
			IIN.J(constraint, needleDataValueRear);
			EIN.J(SEN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// Adds a needle search constraint whose value is the ShapeFlags b cast to ushort and whose
		/// inverse flag is d, then evaluates it at once, which refreshes the selection.
		/// </summary>
		public void J(DrawingAttributeKind a, ShapeFlags b, UnionKeyOrId c, bool d)
		{
			NeedleDataKind? needleDataKind = DPV.J(a);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			DCV constraint = new DCV();
			GIN.J(constraint, needleDataKind.Value);
			KIN.J(constraint, d);
			MIN.J(constraint, (ushort)b);
			QIN.J(QSN.J(LEN.WH(this)), constraint);
			EvaluateSearchConstraint(constraint, false);
		}

		/// <summary>
		/// The shape flags become the front value, and the knitting element goes to UIN.J, the same
		/// call AddReplaceConstraintKnittingElementItem uses for its element.
		/// </summary>
		public void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, ShapeFlags needleDataValueFront, IRegionizedKnittingElementData needleDataValueRear)
		{
			NeedleDataKind? needleDataKind = DPV.J(drawingAttribute);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			ACV constraint = new ACV();
			SIN.J(constraint, needleDataKind.Value);
			FIN.J(constraint, (ushort)needleDataValueFront);
			UIN.J(constraint, needleDataValueRear);
			EIN.J(SEN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// The constraint has the kind KeKeys, which is how GetElementSize(true) and
		/// CreateReplacePatternElement find it; only the first KeKeys replace constraint is ever
		/// read there.
		/// </summary>
		public void AddReplaceConstraintKnittingElementItem(IRegionizedKnittingElementData regionizedKnittingElement, bool replaceMultiple, int offsetY, int offsetX)
		{
			ACV constraint = new ACV();
			SIN.J(constraint, NeedleDataKind.KeKeys);
			UIN.J(constraint, regionizedKnittingElement);
			WQN.J(constraint, replaceMultiple);
			BIN.J(constraint, offsetY);
			OIN.J(constraint, offsetX);
			EIN.J(SEN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// Stores the element and its options through JSN.J, which CreateReplacePatternElement
		/// reads in pattern-element mode.
		/// </summary>
		public void UpdateReplacePatternElement(IPatternElementData patternElement, PatternElementOptions options)
		{
			CQN.J(JSN.J(LEN.WH(this)), patternElement);
			HQN.J(JSN.J(LEN.WH(this)), options);
			SSN.J(this).CH();
		}

		public void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, int cdValue)
		{
			// DPV.J builds the control data from the kind and the single value, and the constraint
			// is added whatever DPV.J returns.
			IControlDataBase controlData = DPV.J(controlDataKind, cdValue);
			PCV constraint = new PCV();
			VQN.J(constraint, controlDataKind);
			AQN.J(constraint, controlData);
			PQN.J(CSN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// Cycles and the three row-range kinds keep one replace constraint each; every other kind
		/// skips the removal.
		/// </summary>
		public void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, IControlDataBase controlData)
		{
			PCV constraint = new PCV();
			VQN.J(constraint, controlDataKind);
			switch (controlDataKind)
			{
			case ControlDataKind.Cycles:
			case ControlDataKind.RowRangeMarks:
			case ControlDataKind.RowRangeBegin:
			case ControlDataKind.RowRangeEnd:
			{
				// These kinds hold a single constraint each, so an existing one is removed before
				// the new one is added.
				PCV existing = CSN.J(LEN.WH(this)).FirstOrDefault(item => OFN.J(item) == controlDataKind);
				if (existing != null)
				{
					DQN.J(CSN.J(LEN.WH(this)), existing);
				}
				break;
			}
			}
			AQN.J(constraint, controlData);
			PQN.J(CSN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// For kinds CreateControlData does not handle, the constraint carries null control data,
		/// which CreateReplacePatternElement later casts and hands to MMT.J.
		/// </summary>
		public void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, IList<int> controlDataValues)
		{
			IControlDataBase controlData = CreateControlData(controlDataKind, controlDataValues);
			PCV constraint = new PCV();
			VQN.J(constraint, controlDataKind);
			AQN.J(constraint, controlData);
			PQN.J(CSN.J(LEN.WH(this)), constraint);
			SSN.J(this).CH();
		}

		/// <summary>
		/// Only when a matching constraint is found is it removed and CH called; a kind with no
		/// constraint changes nothing.
		/// </summary>
		public void RemoveReplaceConstraintNeedleDataItem(NeedleDataKind needleDataKind)
		{
			ACV constraint = YQN.J(SEN.J(LEN.WH(this)), new Predicate<ACV>(item => DFN.J(item) == needleDataKind));
			if (constraint != null)
			{
				JQN.J(SEN.J(LEN.WH(this)), constraint);
				SSN.J(this).CH();
			}
		}

		public void RemoveReplaceConstraintKnittingElementItem()
		{
			ACV constraint = YQN.J(SEN.J(LEN.WH(this)), new Predicate<ACV>(item => DFN.J(item) == NeedleDataKind.KeKeys));
			if (constraint != null)
			{
				JQN.J(SEN.J(LEN.WH(this)), constraint);
				SSN.J(this).CH();
			}
		}

		public void RemoveReplaceConstraintControlDataItem(ControlDataKind controlDataKind)
		{
			PCV constraint = RQN.J(CSN.J(LEN.WH(this)), new Predicate<PCV>(item => OFN.J(item) == controlDataKind));
			if (constraint != null)
			{
				DQN.J(CSN.J(LEN.WH(this)), constraint);
				SSN.J(this).CH();
			}
		}

		/// <summary>
		/// DPV.J builds the constraint with a rear value of 0, and it is evaluated at once with
		/// isUpdate false, which clears the caches and refreshes the selection.
		/// </summary>
		public void AddSearchConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValue, bool inverse)
		{
			NeedleDataKind? needleDataKind = DPV.J(drawingAttribute);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			DCV constraint = DPV.J(needleDataKind.Value, inverse, needleDataValue, 0);
			QIN.J(QSN.J(LEN.WH(this)), constraint);
			EvaluateSearchConstraint(constraint, false);
		}

		/// <summary>
		/// Same as the one-value form, but passes the rear value to DPV.J in place of 0.
		/// </summary>
		public void AddSearchConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValueFront, int needleDataValueRear, bool inverse)
		{
			NeedleDataKind? needleDataKind = DPV.J(drawingAttribute);
			if (!needleDataKind.HasValue)
			{
				return;
			}
			DCV constraint = DPV.J(needleDataKind.Value, inverse, needleDataValueFront, needleDataValueRear);
			QIN.J(QSN.J(LEN.WH(this)), constraint);
			EvaluateSearchConstraint(constraint, false);
		}

		/// <summary>
		/// A null element is ignored, with no error and no refresh.
		/// </summary>
		public void AddSearchConstraintKnittingElementItem(IRegionizedKnittingElementData regionizedKnittingElement, bool inverse)
		{
			if (regionizedKnittingElement != null)
			{
				DCV constraint = new DCV();
				GIN.J(constraint, NeedleDataKind.KeKeys);
				TQN.J(constraint, regionizedKnittingElement);
				KIN.J(constraint, inverse);
				QIN.J(QSN.J(LEN.WH(this)), constraint);
				EvaluateSearchConstraint(constraint, false);
			}
		}

		/// <summary>
		/// A null element is ignored; otherwise the element and its options are stored and
		/// SearchPatternElement runs at once.
		/// </summary>
		public void UpdateSearchPatternElement(IPatternElementData patternElement, PatternElementOptions patternElementOptions)
		{
			if (patternElement != null)
			{
				NQN.J(RSN.J(LEN.WH(this)), patternElement);
				XQN.J(RSN.J(LEN.WH(this)), patternElementOptions);
				EvaluateSearchConstraint(RSN.J(LEN.WH(this)), false);
			}
		}

		/// <summary>
		/// The rows are found now, within the current working range, and are searched again only
		/// through UpdateControlDataSearch.
		/// </summary>
		public void AddSearchConstraintControlDataItem(ControlDataKind controlDataKind, IControlDataBase controlData, bool inverse)
		{
			switch (controlDataKind)
			{
			case ControlDataKind.Cycles:
			case ControlDataKind.RowRangeMarks:
			case ControlDataKind.RowRangeBegin:
			case ControlDataKind.RowRangeEnd:
			{
				// Single-instance kinds: an earlier search constraint of the same kind is
				// replaced, not stacked.
				VCV existing = MSN.J(LEN.WH(this)).FirstOrDefault(item => HIN.J(item) == controlDataKind);
				if (existing != null)
				{
					LQN.J(MSN.J(LEN.WH(this)), existing);
				}
				break;
			}
			}
			List<IRowData> rows = FindRowsWithControlData(controlDataKind, controlData, inverse);
			VCV constraint = new VCV();
			SQN.J(constraint, controlDataKind);
			ULN.J(constraint, rows);
			OLN.J(constraint, IsControlDataMatchInWorkingArea(controlDataKind, controlData, inverse));
			FQN.J(constraint, controlData);
			EQN.J(constraint, inverse);
			ZQN.J(MSN.J(LEN.WH(this)), constraint);
			RefreshSelection();
		}

		public void RemoveSearchConstraintNeedleDataItem(NeedleDataKind needleDataKind)
		{
			DCV constraint = QQN.J(QSN.J(LEN.WH(this)), new Predicate<DCV>(item => JKN.J(item) == needleDataKind));
			if (constraint != null)
			{
				IQN.J(QSN.J(LEN.WH(this)), constraint);
				RefreshSelection();
			}
		}

		/// <summary>
		/// Every search constraint of the kind is removed, and the selection is refreshed only if
		/// there was at least one.
		/// </summary>
		public void RemoveSearchConstraintControlDataItem(ControlDataKind controlDataKind)
		{
			List<VCV> constraints = MSN.J(LEN.WH(this)).Where(item => HIN.J(item) == controlDataKind).ToList();
			if (constraints.Any())
			{
				foreach (VCV constraint in constraints)
				{
					LQN.J(MSN.J(LEN.WH(this)), constraint);
				}
				RefreshSelection();
			}
		}

		public bool IsCurrentSelectionValid
		{
			get { return SSN.J(this).J; }
		}

		/// <summary>
		/// Makes one BitArray per row, each as wide as the pattern and filled with value: 10 rows
		/// of 20 needles give 10 arrays of 20 bits.
		/// </summary>
		internal BitArray[] CreateEmptyMatrix(bool value = false)
		{
			int rowCount = QZT.J(JEN.WH(this));
			BitArray[] matrix = new BitArray[rowCount];
			for (int i = 0; i < rowCount; i++)
			{
				matrix[i] = CIT.J(UET.J(JEN.WH(this)), value);
			}
			return matrix;
		}

		/// <summary>
		/// Builds the matrix that drives display and replacement: pattern-element hits in
		/// pattern-element mode, otherwise needle hits combined with control-row matches, each row
		/// one bit wider than the pattern. The result is cached through WLN.J.
		/// </summary>
		internal BitArray[] GetSelectionMatrix()
		{
			// The combined matrix is cached; callers that change constraints must clear the cache,
			// or stale hits are returned.
			if (UQN.J(WLN.J(LEN.WH(this))) != null)
			{
				return UQN.J(WLN.J(LEN.WH(this)));
			}
			BitArray[] matrix = new BitArray[QZT.J(JEN.WH(this))];
			for (int i = 0; i < matrix.Length; i++)
			{
				// Each row gets one bit more than the pattern width for the row-level control
				// flag.
				matrix[i] = GQN.J(UET.J(JEN.WH(this)) + 1);
			}
			if (IEN.J(LEN.WH(this)))
			{
				BitArray[] patternElementHits = KQN.J(RSN.J(LEN.WH(this)));
				if (patternElementHits == null)
				{
					// When the pattern-element constraint has no hits yet, the empty matrix is
					// returned without being cached, so the next call builds it again.
					return matrix;
				}
				// Pattern-element hit rows have the pattern width, so the row bit stays false in
				// this mode.
				for (int rowIndex = 0; rowIndex < patternElementHits.Length; rowIndex++)
				{
					for (int column = 0; column < AEN.J(patternElementHits[rowIndex]); column++)
					{
						DSX.J(matrix[rowIndex], column, VEN.J(patternElementHits[rowIndex], column));
					}
				}
				MQN.J(WLN.J(LEN.WH(this)), matrix);
				return matrix;
			}
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			bool hasControlConstraints = MSN.J(LEN.WH(this)).Any();
			List<IRowData> controlRows = GetRowsMatchingControlData();
			BitArray[] needleHits = GetNeedleHitMatrix();
			// With 20 needles and both kinds of constraint: a control-matched row with needle hits
			// keeps its hits and bit 20, a control row with no needle hit loses bit 20, and needle
			// hits in a row no control constraint matched are cleared.
			for (int y = 0; y < matrix.Length; y++)
			{
				if (controlRows.Any(row => YHT.J(row) == y))
				{
					// The extra last bit of each row carries the control-data match for the whole
					// row.
					DSX.J(matrix[y], AEN.J(matrix[y]) - 1, true);
				}
				if (hasNeedleConstraints)
				{
					// needleHits rows have the pattern width, so only needle columns are copied
					// here and the row bit is left to the control check.
					for (int column = 0; column < AEN.J(needleHits[y]); column++)
					{
						DSX.J(matrix[y], column, VEN.J(needleHits[y], column));
					}
				}
				// A row marked only by control data is dropped when needle constraints exist but
				// no needle in that row matched, so combined searches need both.
				if (VEN.J(matrix[y], AEN.J(matrix[y]) - 1) && hasNeedleConstraints && !needleHits[y].Cast<bool>().Contains(true))
				{
					DSX.J(matrix[y], AEN.J(matrix[y]) - 1, false);
				}
				// The opposite case: needle hits in a row without a control match are cleared when
				// control constraints exist.
				if (needleHits[y].Cast<bool>().Contains(true) && hasControlConstraints && !VEN.J(matrix[y], AEN.J(matrix[y]) - 1))
				{
					for (int column = 0; column < AEN.J(matrix[y]); column++)
					{
						DSX.J(matrix[y], column, false);
					}
				}
			}
			MQN.J(WLN.J(LEN.WH(this)), matrix);
			return matrix;
		}

		/// <summary>
		/// Splits the selection into one matrix per set bit, visited row by row and left to right,
		/// so the list follows the pattern's order.
		/// </summary>
		internal List<BitArray[]> GetSingleHitMatrices()
		{
			List<BitArray[]> result = new List<BitArray[]>();
			BitArray[] selectionMatrix = GetSelectionMatrix();
			for (int rowIndex = 0; rowIndex < selectionMatrix.Length; rowIndex++)
			{
				if (!selectionMatrix[rowIndex].Cast<bool>().Contains(true))
				{
					continue;
				}
				for (int column = 0; column < AEN.J(selectionMatrix[rowIndex]); column++)
				{
					if (VEN.J(selectionMatrix[rowIndex], column))
					{
						BitArray[] singleHit = CreateEmptyMatrix();
						DSX.J(singleHit[rowIndex], column, true);
						// Each single-hit matrix is widened over the hit's full extent against the
						// selection, so a multi-needle hit stays one unit.
						DPV.J(selectionMatrix, singleHit);
						OQN.J(result, singleHit);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// forReplace takes the KeKeys constraint from the replace list and not the search list.
		/// Width comes from UET.J and Height from MHX.J of the element's VLT.J data. In
		/// pattern-element mode with no element stored, 4x1 is returned.
		/// </summary>
		internal System.Windows.Size GetElementSize(bool forReplace = false)
		{
			// Without a knitting element or pattern element the default hit size is 4 needles by 1
			// row.
			System.Windows.Size size = new System.Windows.Size(4.0, 1.0);
			if (IEN.J(LEN.WH(this)))
			{
				if (AMN.J(RSN.J(LEN.WH(this))) != null)
				{
					size.Height = QZT.J(LHT.J(AMN.J(RSN.J(LEN.WH(this)))));
					size.Width = UET.J(LHT.J(AMN.J(RSN.J(LEN.WH(this)))));
				}
				return size;
			}
			if (forReplace)
			{
				ACV replaceConstraint = SEN.J(LEN.WH(this)).FirstOrDefault(constraint => DFN.J(constraint) == NeedleDataKind.KeKeys);
				if (replaceConstraint != null)
				{
					size.Height = MHX.J(VLT.J(HFN.J(replaceConstraint)));
					size.Width = UET.J(VLT.J(HFN.J(replaceConstraint)));
				}
			}
			else
			{
				DCV searchConstraint = QSN.J(LEN.WH(this)).FirstOrDefault(constraint => JKN.J(constraint) == NeedleDataKind.KeKeys);
				if (searchConstraint != null)
				{
					size.Height = MHX.J(VLT.J(CMN.J(searchConstraint)));
					size.Width = UET.J(VLT.J(CMN.J(searchConstraint)));
				}
			}
			return size;
		}

		/// <summary>
		/// Both ends of the range count, through IsInWorkingRange, and rows come in the order VET.J
		/// gives them.
		/// </summary>
		internal List<IRowData> GetRowsInWorkingRange()
		{
			return VET.J(JEN.WH(this)).Where(IsInWorkingRange).ToList();
		}

		private string BuildDebugText(NeedleDataKind frontKind, NeedleDataKind rearKind, int frontValue, int rearValue)
		{
			string text = EJT.J(new object[]
			{
				HUJ.J(69063),
				JMN.J(LEN.WH(this)),
				HUJ.J(69088),
				DMN.J(LEN.WH(this))
			});
			text = EJT.J(new object[]
			{
				text,
				HUJ.J(69097),
				frontKind,
				HUJ.J(69134),
				frontValue,
				HUJ.J(12379),
				rearKind,
				HUJ.J(69134),
				rearValue
			});
			return text;
		}

		private string BuildDebugText(NeedleDataKind kind, int value)
		{
			string text = EJT.J(new object[]
			{
				HUJ.J(69063),
				JMN.J(LEN.WH(this)),
				HUJ.J(69088),
				DMN.J(LEN.WH(this))
			});
			text = EJT.J(new object[]
			{
				text,
				HUJ.J(69097),
				kind,
				HUJ.J(69134),
				value
			});
			return text;
		}

		/// <summary>
		/// Counts by the replace constraints. Pattern-element mode gives the element hits, control
		/// constraints alone give CountReplaceRows, needle constraints alone give
		/// CountReplaceNeedles, both add the two (3 rows and 12 needles give 15), and none gives 0.
		/// </summary>
		private int GetReplaceResultCount()
		{
			if (IEN.J(LEN.WH(this)))
			{
				return GetPatternElementHitCount();
			}
			bool hasControlConstraints = CSN.J(LEN.WH(this)).Any();
			bool hasNeedleConstraints = SEN.J(LEN.WH(this)).Any();
			if (hasControlConstraints || hasNeedleConstraints)
			{
				if (hasControlConstraints && !hasNeedleConstraints)
				{
					return CountReplaceRows();
				}
				if (!hasControlConstraints)
				{
					return CountReplaceNeedles();
				}
				if (hasControlConstraints && hasNeedleConstraints)
				{
					return CountReplaceRows() + CountReplaceNeedles();
				}
			}
			return 0;
		}

		/// <summary>
		/// Finds places that do not overlap where the stored element's needle data equals the
		/// pattern's, comparing only the data kinds its options select. It returns the hit matrix
		/// and stores the match positions on the constraint.
		/// </summary>
		private BitArray[] SearchPatternElement(YCV constraint)
		{
			IPatternElementData patternElement = AMN.J(constraint);
			BitArray[] hits = CreateEmptyMatrix();
			if (patternElement == null)
			{
				// Without an element the returned matrix is all false, and the constraint's
				// positions are left as they were.
				return hits;
			}
			// The template holds the element's rows once; its isPatternElement flag is true, so it
			// never takes selection data.
			RowDataSnapshot template = new RowDataSnapshot(NMN.J(constraint), XMN.J(LEN.WH(this)), true);
			for (int elementRow = 0; elementRow < QZT.J(LHT.J(patternElement)); elementRow++)
			{
				IRowData row = ICT.J(LHT.J(patternElement), elementRow);
				template.AddRow(row);
			}
			List<Position<int>> positions = new List<Position<int>>();
			int elementWidth = UET.J(LHT.J(patternElement));
			// Selection-matrix rows are one bit wider than the pattern; the extra last bit marks a
			// row hit by control data, so the pattern width used for scanning includes that bit.
			int patternWidth = UET.J(JEN.WH(this)) + 1;
			// Rows scan from the working-range start up to and including the last start row
			// that would fit the element; with an inclusive end row of 10 and a 3-row element, y
			// runs 0..8 when the range starts at 0.
			for (int y = JMN.J(LEN.WH(this)); y <= DMN.J(LEN.WH(this)) - QZT.J(LHT.J(patternElement)) + 1; y++)
			{
				// A new candidate is built for each start row y, from pattern rows y to y plus the
				// element height minus one, so candidate row i lines up with template row i.
				RowDataSnapshot candidate = new RowDataSnapshot(NMN.J(constraint), XMN.J(LEN.WH(this)), false);
				for (int elementRow = 0; elementRow < QZT.J(LHT.J(patternElement)); elementRow++)
				{
					IRowData row = ICT.J(JEN.WH(this), y + elementRow);
					candidate.AddRow(row);
				}
				// The column scan stops before patternWidth - elementWidth, so with a pattern of
				// 20 needles (width 21 with the row bit) and a 4-wide element x runs 0..16.
				for (int x = 0; x < patternWidth - elementWidth; x++)
				{
					bool isMatch = true;
					for (int elementRow = 0; elementRow < QZT.J(LHT.J(patternElement)); elementRow++)
					{
						for (int elementColumn = 0; elementColumn < UET.J(LHT.J(patternElement)); elementColumn++)
						{
							// A cell already claimed by an earlier match rejects the candidate, so
							// hits never overlap.
							if (VEN.J(hits[y + elementRow], x + elementColumn))
							{
								isMatch = false;
								break;
							}
						}
						if (!isMatch)
						{
							break;
						}
						// Matches compares element row elementRow with the candidate span that
						// starts at x and is elementWidth needles long.
						if (!template.Matches(candidate, elementRow, x, elementWidth))
						{
							isMatch = false;
						}
						if (!isMatch)
						{
							break;
						}
					}
					if (!isMatch)
					{
						continue;
					}
					lock (positions)
					{
						// Each position records the top-left cell of a match as (x, y).
						BYN.J(positions, new Position<int>(x, y));
					}
					lock (hits)
					{
						for (int elementRow = 0; elementRow < QZT.J(LHT.J(patternElement)); elementRow++)
						{
							for (int elementColumn = 0; elementColumn < elementWidth; elementColumn++)
							{
								DSX.J(hits[y + elementRow], x + elementColumn, true);
							}
						}
						// After a match the scan skips past the element width (the loop's x++ adds
						// the last step), so matches in one row are placed side by side and never
						// overlap.
						x += UET.J(LHT.J(patternElement)) - 1;
					}
				}
			}
			// The positions are stored on the constraint; GetPatternElementHitPositions and the
			// hit count read them from there.
			RMN.J(constraint, TMN.J(positions));
			YMN.J(constraint, positions);
			return hits;
		}

		/// <summary>
		/// Counts the rows whose index appears among the rows matching every control constraint;
		/// two entries with one row index count as a single row.
		/// </summary>
		private int CountControlDataRows()
		{
			List<IRowData> controlRows = GetRowsMatchingControlData();
			int count = 0;
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				if (controlRows.Any(controlRow => YHT.J(controlRow) == YHT.J(row)))
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Counts rows and needles together. If control rows 2 and 5 match and row 2 has 3 needle
		/// hits while row 5 has none, the result is (2, 3). Without control constraints every row
		/// takes part.
		/// </summary>
		private Tuple<int, int> GetCombinedRowAndNeedleCounts()
		{
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			bool hasControlConstraints = MSN.J(LEN.WH(this)).Any();
			List<IRowData> controlRows = GetRowsMatchingControlData();
			BitArray[] hits = GetNeedleHitMatrix();
			int needleCount = 0;
			int rowCount = 0;
			if (!hasNeedleConstraints)
			{
				if (!hasControlConstraints)
				{
					return XLN.J(0, 0);
				}
			}
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				// Without control constraints every row takes part; with them only matching rows
				// add to the counts.
				if (controlRows.Any(controlRow => YHT.J(controlRow) == YHT.J(row)) || !hasControlConstraints)
				{
					// With needle constraints every row that takes part is counted, even one with
					// no needle hit.
					if (hasNeedleConstraints)
					{
						needleCount += hits[YHT.J(row)].Cast<bool>().Count(hit => hit);
						rowCount++;
					}
					else if (controlRows.Any())
					{
						rowCount++;
					}
				}
			}
			return XLN.J(rowCount, needleCount);
		}

		/// <summary>
		/// Counts the rows a replace would touch, using the search results. With needle search
		/// constraints a row counts only if it has a needle hit; without them each control-matched
		/// row counts. When no control row matches, every row can count.
		/// </summary>
		private int CountReplaceRows()
		{
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			List<IRowData> controlRows = GetRowsMatchingControlData();
			BitArray[] hits = GetNeedleHitMatrix();
			int count = 0;
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				if (controlRows.Any(controlRow => YHT.J(controlRow) == YHT.J(row)) || !controlRows.Any())
				{
					if (hasNeedleConstraints)
					{
						if (hits[YHT.J(row)].Cast<bool>().Contains(true))
						{
							count++;
						}
					}
					else if (controlRows.Any())
					{
						count++;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Counts the needles a replace would touch: the hit bits of each eligible row when needle
		/// search constraints exist, otherwise a full row width per eligible row. Three
		/// control-matched rows, no needle constraints and 20 needles give 60.
		/// </summary>
		private int CountReplaceNeedles()
		{
			bool hasNeedleConstraints = QSN.J(LEN.WH(this)).Any();
			List<IRowData> controlRows = GetRowsMatchingControlData();
			BitArray[] hits = GetNeedleHitMatrix();
			int count = 0;
			if (!controlRows.Any() && !hasNeedleConstraints)
			{
				// With no search constraints at all the replacement counts as a single hit.
				return 1;
			}
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				if (controlRows.Any(controlRow => YHT.J(controlRow) == YHT.J(row)) || !controlRows.Any())
				{
					if (hasNeedleConstraints)
					{
						count += hits[YHT.J(row)].Cast<bool>().Count(hit => hit);
					}
					else
					{
						// Without needle constraints every needle of a matching row counts, using
						// the width of the first hit row.
						count += AEN.J(hits[0]);
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Each value is converted by QIT.J and added through the call for its kind: GAX.J for
		/// cycles, LAX.J for row range marks and MAX.J for SintralPrint.
		/// </summary>
		private IControlDataBase CreateControlData(ControlDataKind controlDataKind, IEnumerable<int> values)
		{
			switch (controlDataKind)
			{
			case ControlDataKind.Cycles:
			{
				// An existing search constraint of the same kind is reused and extended with the
				// new values; otherwise a new instance is made.
				IControlDataCyclesRw cycles = (IControlDataCyclesRw)EMN.J(MSN.J(LEN.WH(this)), new Predicate<VCV>(item => HIN.J(item) == controlDataKind)) ?? DependencyInjectionFactory.GetInstance<IControlDataCyclesRw>();
				foreach (int value in values)
				{
					GAX.J(cycles, QIT.J(value));
				}
				return cycles;
			}
			case ControlDataKind.RowRangeMarks:
			{
				IControlDataRowRangeMarksRw rowRangeMarks = (IControlDataRowRangeMarksRw)EMN.J(MSN.J(LEN.WH(this)), new Predicate<VCV>(item => HIN.J(item) == controlDataKind)) ?? DependencyInjectionFactory.GetInstance<IControlDataRowRangeMarksRw>();
				foreach (int value in values)
				{
					LAX.J(rowRangeMarks, QIT.J(value));
				}
				return rowRangeMarks;
			}
			case ControlDataKind.SintralPrint:
			{
				IControlDataSintralPrintRw sintralPrint = (IControlDataSintralPrintRw)EMN.J(MSN.J(LEN.WH(this)), new Predicate<VCV>(item => HIN.J(item) == controlDataKind)) ?? DependencyInjectionFactory.GetInstance<IControlDataSintralPrintRw>();
				foreach (int value in values)
				{
					MAX.J(sintralPrint, QIT.J(value));
				}
				return sintralPrint;
			}
			// Kinds not listed here give no control data, so the constraint stores null.
			default:
				return null;
			}
		}

		/// <summary>
		/// A row is kept only if it appears in the row list of every control search constraint, so
		/// rows {2, 5} and {5, 7} give {5}. With no control constraint the result is empty, not
		/// every row.
		/// </summary>
		private List<IRowData> GetRowsMatchingControlData()
		{
			List<IRowData> result = new List<IRowData>();
			if (!MSN.J(LEN.WH(this)).Any())
			{
				return result;
			}
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				bool matchesAll = true;
				foreach (VCV constraint in MSN.J(LEN.WH(this)))
				{
					if (FMN.J(SMN.J(constraint), new Predicate<IRowData>(matchingRow => YHT.J(matchingRow) == YHT.J(row))) == null)
					{
						matchesAll = false;
						break;
					}
				}
				if (matchesAll)
				{
					NKT.J(result, row);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the cached combined needle hits, or builds them by joining each needle
		/// constraint's hit row with QMN.J. Pattern-element hits are returned directly and never
		/// cached here.
		/// </summary>
		private BitArray[] GetNeedleHitMatrix()
		{
			if (LMN.J(WLN.J(LEN.WH(this))) != null)
			{
				return LMN.J(WLN.J(LEN.WH(this)));
			}
			BitArray[] hits = CreateEmptyMatrix();
			if (IEN.J(LEN.WH(this)))
			{
				if (KQN.J(RSN.J(LEN.WH(this))) != null)
				{
					return KQN.J(RSN.J(LEN.WH(this)));
				}
				return hits;
			}
			if (!QSN.J(LEN.WH(this)).Any())
			{
				// The empty matrix for the case of no needle constraints is returned without being
				// cached.
				return hits;
			}
			// Constraints are combined only once every one has been evaluated; otherwise the empty
			// matrix is cached.
			if (QSN.J(LEN.WH(this)).All(constraint => KQN.J(constraint) != null))
			{
				for (int rowIndex = 0; rowIndex < hits.Length; rowIndex++)
				{
					BitArray combined = null;
					foreach (DCV constraint in QSN.J(LEN.WH(this)))
					{
						if (combined == null)
						{
							// Each row is copied before combining so the constraint's own hit rows
							// are not changed.
							combined = (BitArray)MMN.J(KQN.J(constraint)[rowIndex]);
						}
						else
						{
							BitArray next = (BitArray)MMN.J(KQN.J(constraint)[rowIndex]);
							// Rows are joined in list order, each step combining the result so far
							// with the next constraint's copied row.
							combined = QMN.J(combined, next);
						}
					}
					hits[rowIndex] = combined;
				}
			}
			IMN.J(WLN.J(LEN.WH(this)), hits);
			return LMN.J(WLN.J(LEN.WH(this)));
		}

		/// <summary>
		/// Returns the rows in the working range whose control data of the kind matches or, when
		/// inverse, the candidate rows that did not. With range 0 to 4 and matches in rows 1 and 3,
		/// an inverse search over all rows gives 0, 2 and 4.
		/// </summary>
		private List<IRowData> FindRowsWithControlData(ControlDataKind controlDataKind, IControlDataBase controlData, bool inverse)
		{
			List<IRowData> rowsWithControlData = new List<IRowData>();
			// The working range end is inclusive, hence + 1.
			for (int rowIndex = JMN.J(LEN.WH(this)); rowIndex < DMN.J(LEN.WH(this)) + 1; rowIndex++)
			{
				IRowData row = ICT.J(JEN.WH(this), rowIndex);
				bool isCandidate;
				// When XMN.J is true only rows for which DPV.J(row, kind) holds are tested;
				// otherwise every row in the range is.
				if (XMN.J(LEN.WH(this)))
				{
					isCandidate = DPV.J(row, controlDataKind);
				}
				else
				{
					isCandidate = true;
				}
				if (isCandidate && DPV.J(controlData, GMN.J(row, controlDataKind), KMN.J(row, controlDataKind)))
				{
					NKT.J(rowsWithControlData, row);
				}
			}
			// Inverse search returns the candidate rows that did not match; when the working area
			// is restricted, only rows holding this control data are candidates.
			if (inverse)
			{
				List<IRowData> candidates = new List<IRowData>();
				for (int rowIndex = JMN.J(LEN.WH(this)); rowIndex < DMN.J(LEN.WH(this)) + 1; rowIndex++)
				{
					IRowData row = ICT.J(JEN.WH(this), rowIndex);
					if (XMN.J(LEN.WH(this)))
					{
						if (DPV.J(row, controlDataKind))
						{
							NKT.J(candidates, row);
						}
					}
					else
					{
						NKT.J(candidates, row);
					}
				}
				rowsWithControlData = candidates.Where(candidate => !NCHH.J(rowsWithControlData, candidate)).ToList();
			}
			return rowsWithControlData;
		}

		/// <summary>
		/// Outside the complete working area the result is true whether or not the constraint is
		/// inverse.
		/// </summary>
		private bool IsControlDataMatchInWorkingArea(ControlDataKind controlDataKind, IControlDataBase controlData, bool inverse)
		{
			if (ZIN.J(this) == WorkingArea.Complete)
			{
				// In the complete working area the control data is also checked against the
				// pattern-wide value; this is inverted together with the row result.
				bool isMatch = DPV.J(controlData, UMN.J(NGX.J(JEN.WH(this)), controlDataKind), false);
				if (inverse)
				{
					isMatch = !isMatch;
				}
				return isMatch;
			}
			return true;
		}

		/// <summary>
		/// First calls DPV.J on every row. Then, outside pattern-element mode, each row with any
		/// set bit is marked with SearchResult once for each control constraint's kind, so with no
		/// control constraint no row is marked.
		/// </summary>
		private void MarkSelectedRows()
		{
			BitArray[] selectionMatrix = GetSelectionMatrix();
			for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
			{
				DPV.J(ICT.J(JEN.WH(this), rowIndex));
			}
			if (IEN.J(LEN.WH(this)))
			{
				return;
			}
			for (int rowIndex = 0; rowIndex < selectionMatrix.Length; rowIndex++)
			{
				if (selectionMatrix[rowIndex].Cast<bool>().Any(hit => hit))
				{
					IRowData row = ICT.J(JEN.WH(this), rowIndex);
					foreach (VCV constraint in MSN.J(LEN.WH(this)))
					{
						OMN.J(row, HIN.J(constraint), SelectionKind.SearchResult);
					}
				}
			}
		}

		/// <summary>
		/// Runs no search: it shows whatever GetSelectionMatrix returns, cached or newly built.
		/// </summary>
		private void RefreshSelection()
		{
			ApplySelection();
			MarkSelectedRows();
			// Selection is written to the rows before the hit navigator is reset and the view
			// refreshed.
			SSN.J(this).CH();
			UNN.J(JEN.WH(this));
		}

		/// <summary>
		/// Writes SearchResult into each row's Selection data from the selection matrix: set where
		/// the matrix bit is set, cleared elsewhere, and cleared across the row when the row has no
		/// set bit at all.
		/// </summary>
		private void ApplySelection()
		{
			BitArray[] selectionMatrix = GetSelectionMatrix();
			// Marked columns come as 1-based numbers and are changed to 0-based indexes.
			IEnumerable<int> markedColumns = GEX.J(JEN.WH(this)).Where(columnData => YOT.J(columnData)).Select(columnData => VNN.J(columnData) - 1);
			// markedColumns is a deferred LINQ query, so GEX.J and its filter run again for every
			// row; the rows themselves are copied with ToList before any row is written.
			foreach (IRowData row in VET.J(JEN.WH(this)).ToList())
			{
				// The row's own index picks the matrix row, so it must be below the matrix length.
				int rowIndex = YHT.J(row);
				INeedleDataSelectionRw selection = NST.J(row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection));
				if (selectionMatrix[rowIndex].Cast<bool>().Contains(true))
				{
					for (int column = 0; column < AEN.J(selectionMatrix[rowIndex]); column++)
					{
						if (VEN.J(selectionMatrix[rowIndex], column))
						{
							DST.J(selection, column, JST.J(selection, column) | SelectionKind.SearchResult);
						}
						else
						{
							DST.J(selection, column, JST.J(selection, column) & ~SelectionKind.SearchResult);
						}
					}
				}
				else
				{
					for (int column = 0; column < AEN.J(selectionMatrix[rowIndex]); column++)
					{
						DST.J(selection, column, JST.J(selection, column) & ~SelectionKind.SearchResult);
					}
				}
				// Marked columns are set again after the row pass so they follow the hit matrix
				// even if the first loop skipped them.
				foreach (int markedColumn in markedColumns)
				{
					if (VEN.J(selectionMatrix[rowIndex], markedColumn))
					{
						DST.J(selection, markedColumn, JST.J(selection, markedColumn) | SelectionKind.SearchResult);
					}
					else
					{
						DST.J(selection, markedColumn, JST.J(selection, markedColumn) & ~SelectionKind.SearchResult);
					}
				}
				YET.J(row, NeedleDataKind.Selection, selection);
			}
		}

		/// <summary>
		/// Returns the positions held by the pattern-element constraint, or a new empty list when
		/// RSN.J gives null.
		/// </summary>
		internal IList<Position<int>> GetPatternElementHitPositions()
		{
			List<Position<int>> positions = new List<Position<int>>();
			if (RSN.J(LEN.WH(this)) != null)
			{
				return RKN.J(RSN.J(LEN.WH(this)));
			}
			return positions;
		}

		/// <summary>
		/// Walks every row where the first KeKeys search constraint has a hit and reports, as
		/// (column, row), the cells whose KeOffsetsX and KeOffsetsY values are both 0.
		/// </summary>
		internal IList<Position<int>> GetKnittingElementHitPositions()
		{
			List<Position<int>> positions = new List<Position<int>>();
			DCV knittingElementConstraint = QSN.J(LEN.WH(this)).FirstOrDefault(constraint => JKN.J(constraint) == NeedleDataKind.KeKeys);
			if (knittingElementConstraint != null)
			{
				for (int rowIndex = 0; rowIndex < QZT.J(JEN.WH(this)); rowIndex++)
				{
					if (KQN.J(knittingElementConstraint)[rowIndex].Cast<bool>().Contains(true))
					{
						IRowData row = ICT.J(JEN.WH(this), rowIndex);
						INeedleDataKeOffsetY offsetsY = row.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY);
						INeedleDataKeOffsetX offsetsX = row.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
						for (int column = 0; column < UET.J(JEN.WH(this)); column++)
						{
							// Only the anchor cell of a placed knitting element (both offsets
							// zero) counts as its position, so each element is reported once.
							if (VEN.J(KQN.J(knittingElementConstraint)[rowIndex], column) && ZCX.J(offsetsX, column) == 0 && ZCX.J(offsetsY, column) == 0)
							{
								BYN.J(positions, new Position<int>(column, rowIndex));
							}
						}
					}
				}
			}
			return positions;
		}

		/// <summary>
		/// Localizes the element with ACX.J before the edging is saved, then inserts it into the
		/// element's LHT.J data through IKEInsert, passing 0 and NeedleDataKind.KeKeys.
		/// </summary>
		private void InsertKnittingElement(IRegionizedKnittingElementData knittingElement, IPatternElementData patternElement)
		{
			ACX.J(DependencyInjectionFactory.GetInstance<ILocalizer>(), (IKnittingElementData)knittingElement, patternElement);
			// Edging is turned off while the element is inserted and restored afterwards; an
			// exception in the insert leaves it off.
			EdgingType previousEdgingType = EKN.J(DependencyInjectionFactory.GetInstance<IGlobalStatus>());
			TKN.J(DependencyInjectionFactory.GetInstance<IGlobalStatus>(), EdgingType.None);
			IKEInsert knittingElementInsert = DependencyInjectionFactory.GetInstance<IKEInsert>();
			IKEIStruct insertData = DependencyInjectionFactory.GetInstance<IKEIStruct>();
			ZKN.J(insertData, LHT.J(patternElement));
			NKN.J(insertData, VLT.J(knittingElement));
			XKN.J(knittingElementInsert, insertData, 0, NeedleDataKind.KeKeys);
			TKN.J(DependencyInjectionFactory.GetInstance<IGlobalStatus>(), previousEdgingType);
		}

		/// <summary>
		/// Both ends count: with a range of 3 to 7, rows 3 and 7 are in and row 8 is out.
		/// </summary>
		private bool IsInWorkingRange(IRowData row)
		{
			if (YHT.J(row) >= JMN.J(LEN.WH(this)))
			{
				return YHT.J(row) <= DMN.J(LEN.WH(this));
			}
			return false;
		}

		/// <summary>
		/// Searches the state again for one constraint and keeps its hits on it: a pattern element
		/// through SearchPatternElement, a needle constraint needle by needle in the working range
		/// (a knitting element's also its placed anchors as positions).
		/// The cached hit matrices are dropped; a constraint that was just added (not an update
		/// within a state change, whose handler refreshes after all) refreshes the selection.
		/// </summary>
		private void EvaluateSearchConstraint(JCV constraint, bool isUpdate)
		{
			YCV patternElementConstraint = constraint as YCV;
			if (patternElementConstraint != null)
			{
				constraint.Hits = SearchPatternElement(patternElementConstraint);
			}
			else
			{
				// Any constraint that is not a YCV is cast to DCV, so a JCV of another type throws
				// InvalidCastException here.
				DCV needleConstraint = (DCV)constraint;
				constraint.Hits = SearchNeedleData(needleConstraint);
				// For knitting elements the positions are rebuilt after the new hits have been
				// stored on the constraint.
				if (needleConstraint.Kind == NeedleDataKind.KeKeys)
				{
					needleConstraint.Positions.Clear();
					needleConstraint.Positions.AddRange(GetKnittingElementHitPositions());
				}
			}
			// The cache is cleared after the hits are stored, so the next GetNeedleHitMatrix or
			// GetSelectionMatrix call builds from them.
			WLN.J(LEN.WH(this)).Clear();
			if (!isUpdate)
			{
				RefreshSelection();
			}
		}

		/// <summary>
		/// A needle hits where its value of the constraint's kind is the constraint's value (a
		/// knitting element constraint: the element's key; the colour of both beds: the front
		/// colour; the front needle actions: the rear action too), inverted for an inverse
		/// constraint; searching in the selection, only selected needles hit.
		/// </summary>
		private BitArray[] SearchNeedleData(DCV constraint)
		{
			BitArray[] hits = CreateEmptyMatrix();
			bool isKnittingElement = constraint.Kind == NeedleDataKind.KeKeys;
			NeedleDataKind kind = constraint.Kind == NeedleDataKind.ColorIndex ? NeedleDataKind.ColorIndexesFront : constraint.Kind;
			// A KeKeys constraint without an element falls back to constraint.Value.
			ushort value = isKnittingElement && constraint.KnittingElement != null ? (ushort)QMT.J(EFT.J(constraint.KnittingElement)) : constraint.Value;
			foreach (IRowData row in GetRowsInWorkingRange())
			{
				INeedleDataBase data = SUX.J(row, kind);
				if (data == null)
				{
					continue;
				}
				// Each needle value is boxed and converted by ToSearchValue, and a value outside 0
				// to 65535 makes Convert.ToUInt16 throw OverflowException.
				ushort[] values = ((IEnumerable)data).Cast<object>().Select(ToSearchValue).ToArray();
				ushort[] valuesRear = kind == NeedleDataKind.NeedleActionsFront ? ((IEnumerable)SUX.J(row, NeedleDataKind.NeedleActionsRear)).Cast<object>().Select(ToSearchValue).ToArray() : null;
				INeedleDataSelection selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
				int rowIndex = YHT.J(row);
				// Columns stop at the shorter of the data and the hit row. Rows outside the
				// working range stay all false, even for an inverse constraint.
				for (int column = 0; column < values.Length && column < AEN.J(hits[rowIndex]); column++)
				{
					// With a front value of 5 and a rear value of 2, a needle hits only when its
					// front action is 5 and its rear action is 2; other kinds have no rear check.
					bool isHit = values[column] == value && (valuesRear == null || valuesRear[column] == constraint.ValueRear);
					if (constraint.Inverse)
					{
						isHit = !isHit;
					}
					// Inverse is applied before the selection check, so when searching in the
					// selection an inverse hit on an unselected needle is still dropped.
					if (isHit && XMN.J(LEN.WH(this)) && !SelectionStateCache.IsSelected(selection.GetAt(column)))
					{
						isHit = false;
					}
					DSX.J(hits[rowIndex], column, isHit);
				}
			}
			return hits;
		}

		/// <summary>
		/// A needle's value as the constraints hold it: a key's number, an enum's or number's value.
		/// </summary>
		private static ushort ToSearchValue(object value)
		{
			// Key16 and FKey16 are unboxed and turned into their ushort value; any other type,
			// enums included, goes through Convert.ToUInt16.
			if (value is Key16)
			{
				return (Key16)value;
			}
			if (value is FKey16)
			{
				return (FKey16)value;
			}
			return Convert.ToUInt16(value);
		}

		/// <summary>
		/// Row-by-row copies of the needle data compared by the chosen pattern-element options;
		/// lists for options not chosen stay null and are never read.
		/// </summary>
		private sealed class RowDataSnapshot
		{
			private readonly bool isPatternElement;

			private readonly IList<bool[]> selections;

			private readonly bool searchInSelection;

			private readonly IList<Key16[]> stitchLengthFront;

			private readonly IList<Key16[]> stitchLengthRear;

			private readonly IList<Key16[]> stitchLengthSecondFront;

			private readonly IList<Key16[]> stitchLengthSecondRear;

			private readonly IList<ShapeFlags[]> shapeFlags;

			private readonly IList<FKey16[]> formModuleKeys;

			private readonly PatternElementOptions patternElementOptions;

			private readonly IList<Key16[]> colorFront;

			private readonly IList<Key16[]> colorRear;

			private readonly IList<NeedleActionId[]> needleActionFront;

			private readonly IList<NeedleActionId[]> needleActionRear;

			private readonly IList<FKey16[]> knittingElements;

			private readonly IList<FKey16[]> jacquards;

			private readonly IList<ushort[]> knittingElementOffsetX;

			private readonly IList<ushort[]> knittingElementOffsetY;

			/// <summary>
			/// Only the lists for options that pass their check are created, and AddRow and Matches
			/// test the same checks, so a null list is never read.
			/// </summary>
			public RowDataSnapshot(PatternElementOptions patternElementOptions, bool searchInSelection, bool isPatternElement)
			{
				this.isPatternElement = isPatternElement;
				this.patternElementOptions = patternElementOptions;
				this.searchInSelection = searchInSelection;
				// A property cannot be passed by ref, so the options are copied to a local, and
				// the copy is reset before each check because each call may change it through the
				// ref.
				PatternElementOptions options = PatternElementOptions;
				if (PHHH.J(ref options))
				{
					colorFront = new List<Key16[]>();
					colorRear = new List<Key16[]>();
				}
				options = PatternElementOptions;
				if (CHHH.J(ref options))
				{
					needleActionFront = new List<NeedleActionId[]>();
					needleActionRear = new List<NeedleActionId[]>();
					jacquards = new List<FKey16[]>();
					knittingElements = new List<FKey16[]>();
					knittingElementOffsetX = new List<ushort[]>();
					knittingElementOffsetY = new List<ushort[]>();
				}
				options = PatternElementOptions;
				if (HHHH.J(ref options))
				{
					stitchLengthFront = new List<Key16[]>();
					stitchLengthRear = new List<Key16[]>();
				}
				options = PatternElementOptions;
				if (WHHH.J(ref options))
				{
					shapeFlags = new List<ShapeFlags[]>();
					formModuleKeys = new List<FKey16[]>();
				}
				options = PatternElementOptions;
				if (OWHH.J(ref options))
				{
					stitchLengthSecondFront = new List<Key16[]>();
					stitchLengthSecondRear = new List<Key16[]>();
				}
				// The template also gets a selection list when searching in the selection, but
				// AddRow never fills it for a pattern element.
				if (SearchInSelection)
				{
					selections = new List<bool[]>();
				}
			}

			private bool IsPatternElement
			{
				get { return isPatternElement; }
			}

			private IList<bool[]> Selections
			{
				get { return selections; }
			}

			private bool SearchInSelection
			{
				get { return searchInSelection; }
			}

			private IList<Key16[]> StitchLengthFront
			{
				get { return stitchLengthFront; }
			}

			private IList<Key16[]> StitchLengthRear
			{
				get { return stitchLengthRear; }
			}

			private IList<Key16[]> StitchLengthSecondFront
			{
				get { return stitchLengthSecondFront; }
			}

			private IList<Key16[]> StitchLengthSecondRear
			{
				get { return stitchLengthSecondRear; }
			}

			private IList<ShapeFlags[]> ShapeFlags
			{
				get { return shapeFlags; }
			}

			private IList<FKey16[]> FormModuleKeys
			{
				get { return formModuleKeys; }
			}

			private PatternElementOptions PatternElementOptions
			{
				get { return patternElementOptions; }
			}

			private IList<Key16[]> ColorFront
			{
				get { return colorFront; }
			}

			private IList<Key16[]> ColorRear
			{
				get { return colorRear; }
			}

			private IList<NeedleActionId[]> NeedleActionFront
			{
				get { return needleActionFront; }
			}

			private IList<NeedleActionId[]> NeedleActionRear
			{
				get { return needleActionRear; }
			}

			private IList<FKey16[]> KnittingElements
			{
				get { return knittingElements; }
			}

			private IList<FKey16[]> Jacquards
			{
				get { return jacquards; }
			}

			private IList<ushort[]> KnittingElementOffsetX
			{
				get { return knittingElementOffsetX; }
			}

			private IList<ushort[]> KnittingElementOffsetY
			{
				get { return knittingElementOffsetY; }
			}

			/// <summary>
			/// Appends one entry per selected data kind, so the n-th AddRow call fills index n of
			/// every list; Matches relies on this when it uses one index for both template and
			/// candidate.
			/// </summary>
			public void AddRow(IRowData row)
			{
				PatternElementOptions options = PatternElementOptions;
				if (PHHH.J(ref options))
				{
					Key16[] colorsFront = null;
					Key16[] colorsRear = null;
					// The needle data is cast to IDangerousTryGetInternalNeedleDataBuffer, and
					// data of another type makes the cast throw.
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.ColorIndexesFront), ref colorsFront);
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.ColorIndexesRear), ref colorsRear);
					ColorFront.Add(colorsFront);
					ColorRear.Add(colorsRear);
				}
				options = PatternElementOptions;
				if (CHHH.J(ref options))
				{
					NeedleActionId[] actionsFront = null;
					NeedleActionId[] actionsRear = null;
					FKey16[] elementKeys = null;
					FKey16[] jacquardKeys = null;
					ushort[] offsetsX = null;
					ushort[] offsetsY = null;
					GUZ.J((IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)SUX.J(row, NeedleDataKind.NeedleActionsFront), ref actionsFront);
					GUZ.J((IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)SUX.J(row, NeedleDataKind.NeedleActionsRear), ref actionsRear);
					NeedleActionFront.Add(actionsFront);
					NeedleActionRear.Add(actionsRear);
					KUZ.J((IDangerousTryGetInternalNeedleDataBuffer<FKey16>)SUX.J(row, NeedleDataKind.KeKeys), ref elementKeys);
					KnittingElements.Add(elementKeys);
					KUZ.J((IDangerousTryGetInternalNeedleDataBuffer<FKey16>)SUX.J(row, NeedleDataKind.JacquardKey), ref jacquardKeys);
					MUZ.J((IDangerousTryGetInternalNeedleDataBuffer<ushort>)SUX.J(row, NeedleDataKind.KeOffsetsX), ref offsetsX);
					MUZ.J((IDangerousTryGetInternalNeedleDataBuffer<ushort>)SUX.J(row, NeedleDataKind.KeOffsetsY), ref offsetsY);
					Jacquards.Add(jacquardKeys);
					KnittingElementOffsetX.Add(offsetsX);
					KnittingElementOffsetY.Add(offsetsY);
				}
				options = PatternElementOptions;
				if (HHHH.J(ref options))
				{
					Key16[] stitchLengthsFront = null;
					Key16[] stitchLengthsRear = null;
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.StitchLengthIndexesFront), ref stitchLengthsFront);
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.StitchLengthIndexesRear), ref stitchLengthsRear);
					StitchLengthFront.Add(stitchLengthsFront);
					StitchLengthRear.Add(stitchLengthsRear);
				}
				options = PatternElementOptions;
				if (WHHH.J(ref options))
				{
					ShapeFlags[] shapeFlagValues = null;
					FKey16[] formModuleKeyValues = null;
					FUO.J((IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags>)SUX.J(row, NeedleDataKind.ShapeFlags), ref shapeFlagValues);
					ShapeFlags.Add(shapeFlagValues);
					KUZ.J((IDangerousTryGetInternalNeedleDataBuffer<FKey16>)SUX.J(row, NeedleDataKind.FormModuleKey), ref formModuleKeyValues);
					FormModuleKeys.Add(formModuleKeyValues);
				}
				options = PatternElementOptions;
				if (OWHH.J(ref options))
				{
					Key16[] stitchLengthsSecondFront = null;
					Key16[] stitchLengthsSecondRear = null;
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.StitchLengthSecondFront), ref stitchLengthsSecondFront);
					FUX.J((IDangerousTryGetInternalNeedleDataBuffer<Key16>)SUX.J(row, NeedleDataKind.StitchLengthSecondRear), ref stitchLengthsSecondRear);
					StitchLengthSecondFront.Add(stitchLengthsSecondFront);
					StitchLengthSecondRear.Add(stitchLengthsSecondRear);
				}
				// Selection state is taken only from the searched pattern, never from the template
				// element, so the template needs no selection list.
				if (SearchInSelection && !IsPatternElement)
				{
					SelectionKind[] selectionKinds = null;
					PUO.J((IDangerousTryGetInternalNeedleDataBuffer<SelectionKind>)SUX.J(row, NeedleDataKind.Selection), ref selectionKinds);
					bool[] selected = new bool[selectionKinds.Length];
					for (int i = 0; i < selectionKinds.Length; i++)
					{
						selected[i] = SelectionStateCache.IsSelected(selectionKinds[i]);
					}
					Selections.Add(selected);
				}
			}

			/// <summary>
			/// Compares template row rowIndex with count needles of the candidate's row rowIndex,
			/// starting at startIndex, for each selected data kind. When searching in the selection
			/// it also requires every covered needle to be selected.
			/// </summary>
			public bool Matches(RowDataSnapshot candidate, int rowIndex, int startIndex, int count)
			{
				PatternElementOptions options = PatternElementOptions;
				if (PHHH.J(ref options))
				{
					// The template row holds exactly the element width, so the candidate row is
					// cut to the same span before comparing.
					Key16[] colorsFront = candidate.ColorFront[rowIndex].Skip(startIndex).Take(count).ToArray();
					Key16[] colorsRear = candidate.ColorRear[rowIndex].Skip(startIndex).Take(count).ToArray();
					// SequenceEqual also compares lengths, so near the right edge, where Take
					// yields fewer than count values, the row does not match.
					if (!colorsFront.SequenceEqual(ColorFront[rowIndex]) || !colorsRear.SequenceEqual(ColorRear[rowIndex]))
					{
						return false;
					}
				}
				options = PatternElementOptions;
				if (CHHH.J(ref options))
				{
					NeedleActionId[] actionsFront = candidate.NeedleActionFront[rowIndex].Skip(startIndex).Take(count).ToArray();
					NeedleActionId[] actionsRear = candidate.NeedleActionRear[rowIndex].Skip(startIndex).Take(count).ToArray();
					FKey16[] elementKeys = candidate.KnittingElements[rowIndex].Skip(startIndex).Take(count).ToArray();
					FKey16[] jacquardKeys = candidate.Jacquards[rowIndex].Skip(startIndex).Take(count).ToArray();
					ushort[] offsetsX = candidate.KnittingElementOffsetX[rowIndex].Skip(startIndex).Take(count).ToArray();
					ushort[] offsetsY = candidate.KnittingElementOffsetY[rowIndex].Skip(startIndex).Take(count).ToArray();
					if (!actionsFront.SequenceEqual(NeedleActionFront[rowIndex]) || !actionsRear.SequenceEqual(NeedleActionRear[rowIndex]) || !elementKeys.SequenceEqual(KnittingElements[rowIndex]) || !jacquardKeys.SequenceEqual(Jacquards[rowIndex]) || !offsetsX.SequenceEqual(KnittingElementOffsetX[rowIndex]) || !offsetsY.SequenceEqual(KnittingElementOffsetY[rowIndex]))
					{
						return false;
					}
				}
				options = PatternElementOptions;
				if (HHHH.J(ref options))
				{
					Key16[] stitchLengthsFront = candidate.StitchLengthFront[rowIndex].Skip(startIndex).Take(count).ToArray();
					Key16[] stitchLengthsRear = candidate.StitchLengthRear[rowIndex].Skip(startIndex).Take(count).ToArray();
					if (!stitchLengthsFront.SequenceEqual(StitchLengthFront[rowIndex]) || !stitchLengthsRear.SequenceEqual(StitchLengthRear[rowIndex]))
					{
						return false;
					}
				}
				options = PatternElementOptions;
				if (WHHH.J(ref options))
				{
					ShapeFlags[] shapeFlagValues = candidate.ShapeFlags[rowIndex].Skip(startIndex).Take(count).ToArray();
					FKey16[] formModuleKeyValues = candidate.FormModuleKeys[rowIndex].Skip(startIndex).Take(count).ToArray();
					if (!shapeFlagValues.SequenceEqual(ShapeFlags[rowIndex]) || !formModuleKeyValues.SequenceEqual(FormModuleKeys[rowIndex]))
					{
						return false;
					}
				}
				options = PatternElementOptions;
				if (OWHH.J(ref options))
				{
					Key16[] stitchLengthsSecondFront = candidate.StitchLengthSecondFront[rowIndex].Skip(startIndex).Take(count).ToArray();
					Key16[] stitchLengthsSecondRear = candidate.StitchLengthSecondRear[rowIndex].Skip(startIndex).Take(count).ToArray();
					if (!stitchLengthsSecondFront.SequenceEqual(StitchLengthSecondFront[rowIndex]) || !stitchLengthsSecondRear.SequenceEqual(StitchLengthSecondRear[rowIndex]))
					{
						return false;
					}
				}
				if (SearchInSelection)
				{
					// In search-in-selection mode every needle under the element must be selected,
					// or there is no match.
					bool[] selected = candidate.Selections[rowIndex].Skip(startIndex).Take(count).ToArray();
					for (int i = 0; i < count; i++)
					{
						if (!selected[i])
						{
							return false;
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Caches whether a selection kind counts as selected; only the exact Selected value does.
		/// The dictionary is static and unlocked, so it is meant for one thread.
		/// </summary>
		private static class SelectionStateCache
		{
			private static readonly Dictionary<SelectionKind, bool> cache = new Dictionary<SelectionKind, bool>();

			public static bool IsSelected(SelectionKind selectionKind)
			{
				if (cache.ContainsKey(selectionKind))
				{
					return cache[selectionKind];
				}
				// Only the exact value Selection counts, so a combined value such as Selection |
				// SearchResult gives false.
				bool isSelected = selectionKind == SelectionKind.Selection;
				cache.Add(selectionKind, isSelected);
				return isSelected;
			}
		}
	}
}
