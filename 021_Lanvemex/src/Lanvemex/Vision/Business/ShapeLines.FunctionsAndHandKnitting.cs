/*
 * Edits a shape-line table in place for group, line-function and hand-knitting changes. Before
 * groups are decomposed, the number of lines they would expand to is checked against a 256-key
 * limit, and on failure an error message is published on the "ErrorDlg" channel. Conversions
 * between hand knitting and regular knitting follow one order: a key is obtained from
 * GetKeyOfLineForBeforeProceeding, placed in the element's key order with Move, and then a clone
 * of an existing line is given that key and added to the table. GetShapeLineParameter builds the
 * parameter object that the hand-knitting methods pass into their LineObjects and whose target
 * position UpdateLineFunction reads. Mark mirroring copies a line's marks to its master with X
 * negated.
 */
using Ionic.Zip;
using Microsoft.WindowsAPICodePack.Dialogs;
using NCalc;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanvemex.Vision.Business
{
    internal sealed partial class ShapeLines : ShapeLineBase, IShapeLines
    {
        /// <summary>
        /// Checks whether expanding grouped lines into individual lines would exceed 256 line keys.
        /// It reports the first overflow in an error dialog and returns false; true means both
        /// checks passed.
        /// </summary>
        public bool CheckIfDecomposingOfGroupsIsPossible(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines)
        {
            List<ushort> singleShapeForMasterFirstList;
            List<ushort> singleShapeForMasterSecondList;
            // GetSingleShapeForMasterList fills the two ushort key lists that the loops below
            // read. lines is passed by ref, so the callee can replace the caller's list.
            List<Key16> singleShapeForMasterList = GetSingleShapeForMasterList(shapeLineTable, ref lines, out singleShapeForMasterFirstList, out singleShapeForMasterSecondList);

            foreach (var subGroup in singleShapeForMasterFirstList)
            {
                var firstgroupItem = shapeLineTable[new Key16(subGroup)];

                // Counts every table item that shares this group item's parent, which is the
                // current number of lines at that level.
                var sumOfFirstList = shapeLineTable.Count((ITableItemRefShapeLine x) =>
                           x.Parent().Key == firstgroupItem.Parent().Key);

                // Each child of subGroup would be repeated ActualCount times, so expanding adds
                // (ActualCount - 1) extra lines per child. Example: ActualCount 3 with 10 children
                // adds 20.
                var subSectionFirst = (firstgroupItem.ActualCount() - 1) * shapeLineTable.Count((ITableItemRefShapeLine x) =>
                x.Parent().Key == subGroup);

                // Here reaching 256 already fails (>=), whereas the whole-table check below fails
                // only above 256. Example: 240 siblings plus 20 extra lines is 260, which fails.
                if (sumOfFirstList + subSectionFirst >= 256)
                {
                    var lineKeyText = StringResources.Table_Key2.ToString();
                    var errorMessage = $"{StringResources.ERROR_INF_LineOverflow}(keys:>256)";
                    var msg = new MessageBoxMessage
                    {
                        Title = StringResources.ERROR_DLG_Caption.ToString()
                    };
                    msg.Text = lineKeyText + ShapeEditorApplication.SMALL_DELIMITER + errorMessage;
                    msg.Image = MessageBoxMessageImage.Error;
                    // The message goes to subscribers of the "ErrorDlg" channel. The method then
                    // returns at once, so later groups are not checked.
                    EventAggregator.Publish(msg, true, "ErrorDlg");

                    return false;
                }
            }
            // The second check works on the whole table, starting from the count of non-dummy
            // group lines.
            var linecount = shapeLineTable.Count((ITableItemRefShapeLine x) => x.IsGroupNOTDummy());
            var calc = 0;

            foreach (var mainGroup in singleShapeForMasterSecondList)
            {
                var subGroup = shapeLineTable[new Key16(mainGroup)];
                // Uses the same expansion arithmetic as above, summed over every group in the
                // second list before comparing.
                calc += (subGroup.ActualCount() - 1) * shapeLineTable.Count((ITableItemRefShapeLine x) =>
              x.Parent().Key == mainGroup);
            }

            // Exactly 256 is accepted here.
            if (linecount + calc > 256)
            {
                var lineKeyText = StringResources.Table_Key2.ToString();
                var errorMessage = $"{StringResources.ERROR_INF_LineOverflow}(keys:>256)";
                var msg = new MessageBoxMessage
                {
                    Title = StringResources.ERROR_DLG_Caption.ToString()
                };
                msg.Text = lineKeyText + ShapeEditorApplication.SMALL_DELIMITER + errorMessage;
                msg.Image = MessageBoxMessageImage.Error;
                EventAggregator.Publish(msg, true, "ErrorDlg");

                return false;
            }
            return true;
        }

        /// <summary>
        /// Update the group factor of the specified line and of its master.
        /// </summary>
        public bool UpdateGroupFactor(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line)
        {
            // Returns false without touching the table when either shape object is missing.
            if (singleShape == null || shapeElement == null)
            {
                return false;
            }

            var groupItem = shapeLineTable[line];
            // Recomputes the group factor form from the line's own repeat count.
            UpdateGroupFactorFormForGroupItem(shapeLineTable, shapeElement, groupItem.Properties, groupItem.ActualCount());

            // A default key means the line has no master, so only the line itself is updated.
            var masterKey = GetKeyOfLineForMaster(shapeLineTable[line]);
            if (masterKey.Key != new Key16().Key)
            {
                var masterItem = shapeLineTable[GetKeyOfLineForMaster(shapeLineTable[line])];
                // The master is updated with the line's ActualCount, not its own, so both forms
                // are derived from the same count.
                UpdateGroupFactorFormForGroupItem(shapeLineTable, shapeElement, masterItem.Properties, groupItem.ActualCount());

            }
            // For a group master, the stitch pattern is pushed down to the group, starting at its
            // first child. That child's key is built from the line's parent and cFirstChildIndex.
            if (groupItem.IsGroupMaster())
            {
                Key16 singleShapeKeyInGroup = line.CreateKey(line.Parent(), Constants.cFirstChildIndex);
                UpdateStitchPatternInGroup(singleShape, shapeElement, shapeLineTable, singleShapeKeyInGroup, null);
            }
            return true;
        }

        /// <summary>
        /// Update lines function to the user defined ones.
        /// </summary>
        public bool UpdateLineFunction(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, IShapeLineParameter parameter = null)
        {
            // Forwards to the full overload with isClockwiseTurning set to false.
            return UpdateLineFunction(singleShape, shapeElement, shapeLineTable, line, directToShapeLineTable, false, parameter);
        }

        public bool UpdateLineFunction(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, bool isClockwiseTurning, IShapeLineParameter parameter = null)
        {
            if (singleShape == null || shapeElement == null)
            {
                return false;
            }

            var shapeLineItem = shapeLineTable[line];

            // Without a parameter, the target position passed to the length update is 0. Otherwise
            // it is the position that GetShapeLineParameter computed from the line's alignment and
            // offsets.
            if (parameter == null)
            {
                UpdateLengthAllShapeLines(isClockwiseTurning, shapeElement, shapeLineTable, shapeLineItem, 0);
            }
            else
            {
                UpdateLengthAllShapeLines(isClockwiseTurning, shapeElement, shapeLineTable, shapeLineItem, parameter.GeneralCellTargetPos());
            }

            // After lengths are updated, the master, if there is one, has its Alignment and
            // OffsetX reset to its target values.
            var masterKey = GetKeyOfLineForMaster(shapeLineItem);
            if (masterKey.Key != new Key16().Key)
            {
                var masterItem = shapeLineTable[GetKeyOfLineForMaster(shapeLineItem)];
                masterItem.Alignment(masterItem.TargetAlignment());
                masterItem.OffsetX(masterItem.TargetOffsetX());
            }
            return true;
        }

        /// <summary>
        /// 	Update Micro space of each line
        /// </summary>
        public Task UpdateStitchDensityAsync(ISingleShape singleShape, ITableRefShapeLine shapeLineTable)
        {

            // The loop runs on a worker thread through Task.Factory.StartNew and edits table items
            // in place. Callers must await the returned task before reading the results, because
            // until it completes the table is being modified from another thread.
            return Task.Factory.StartNew(() =>
            {
                foreach (var lnno in shapeLineTable)
                {
                    if (FStitchtestNelem(lnno))
                    {
                        // Only lines that pass FStitchtestNelem and whose ActualCount is below
                        // LengthOfArray(1) get StitchP reset to 0; all others are left as they
                        // are.
                        if (ActualCount(lnno) < LengthOfArray(1))
                        {
                            StitchP(lnno, 0);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 	Set user defined line to hand knitting.
        /// </summary>
        public void ShapeLineToHandKnitting(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey)
        {
            // The parameter is built once from the main line and reused for every LineObject
            // below.
            IShapeLineParameter pFParameters = GetShapeLineParameter(singleShape, shapeElement, shapeLineTable[mainLineKey]);
            LineObject mainUnitStruct = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLineTable[mainLineKey], pFParameters);

            // Finds the line before the main one. A default key leaves
            // keyBeforeProceedingUnitStruct null, and JudgmentConditionsHandKnitting receives it
            // as null.
            var keyBeforeProceeding = GetKeyOfLineForBeforeProceeding(shapeLineTable, shapeElement, mainLineKey, true);
            LineObject keyBeforeProceedingUnitStruct = null;
            if (keyBeforeProceeding.Key != new Key16().Key)
            {
                keyBeforeProceedingUnitStruct = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLineTable[keyBeforeProceeding], mainUnitStruct.Parameter);
            }

            // There are two paths. A main line that is not itself a before-proceeding line is
            // converted alone; otherwise every following line with the same parent is walked.
            if (!IsKeyOfLineForBeforeProceeding(shapeLineTable, mainLineKey))
            {
                PrepareLineForHandKnitting(shapeLineTable, mainLineKey);
                if (mainUnitStruct.JudgmentConditionsHandKnitting(keyBeforeProceedingUnitStruct, false))
                {
                    Key16 topLine = CorrectPartOfLineToTop(shapeElement, shapeLineTable, mainLineKey, false, mainLineKey);
                    Key16 uperLowerKey = CorrectPartOfLineToUpperLower(shapeElement, shapeLineTable, mainLineKey, false, topLine);

                    var tableItemRefShapeLine = shapeLineTable[uperLowerKey];
                    tableItemRefShapeLine.HasDefaultPropertyFlag(false);
                    // The line keeps MicroSpaceSquare minus one repeat's share. Example: 12 with
                    // ActualCount 3 becomes 12 - 4 = 8, the complement of the 12 / 3 = 4 that
                    // CreateHandKnittingShapeLineForOmittedHeight gives its new line.
                    if (tableItemRefShapeLine.ActualCount() > 1)
                    {
                        tableItemRefShapeLine.MicroSpaceSquare(tableItemRefShapeLine.MicroSpaceSquare() - tableItemRefShapeLine.MicroSpaceSquare() / tableItemRefShapeLine.ActualCount());
                    }
                    else
                    {
                        // With one repeat or none there is nothing to divide, so the default
                        // StitchPattern of a fresh Condition is used.
                        tableItemRefShapeLine.MicroSpaceSquare(new Condition().StitchPattern);
                    }
                }
            }
            else
            {
                // Takes a snapshot of the element's key order. The walk starts just after the main
                // line and stops at the first key with a different parent.
                var referenceShapeLineKeyListTemp = shapeElement.ShapeLineKeys.ToList();
                var mainLineIndexTemp = referenceShapeLineKeyListTemp.IndexOf(mainLineKey);
                var end = mainLineIndexTemp + 1;
                while (end < referenceShapeLineKeyListTemp.Count && referenceShapeLineKeyListTemp[end].Parent() == referenceShapeLineKeyListTemp[mainLineIndexTemp].Parent())
                {
                    PrepareLineForHandKnitting(shapeLineTable, referenceShapeLineKeyListTemp[end]);

                    mainUnitStruct = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLineTable[referenceShapeLineKeyListTemp[end]], pFParameters);
                    if (keyBeforeProceedingUnitStruct != null)
                    {
                        // A dummy line with the same Type as its predecessor is skipped; any other
                        // line is judged against the predecessor.
                        if (!mainUnitStruct.IsDummy() || mainUnitStruct.Type() != keyBeforeProceedingUnitStruct.Type())
                        {
                            if (mainUnitStruct.JudgmentConditionsHandKnitting(keyBeforeProceedingUnitStruct, false))
                            {
                                var topLinekey = CorrectPartOfLineToTop(shapeElement, shapeLineTable, referenceShapeLineKeyListTemp[end], false, referenceShapeLineKeyListTemp[end]);
                                shapeLineTable[referenceShapeLineKeyListTemp[end]].HasDefaultPropertyFlag(false);
                            }
                        }
                    }
                    // Each visited line becomes the predecessor for the next one, so the judgments
                    // chain pairwise along the group.
                    keyBeforeProceeding = referenceShapeLineKeyListTemp[end];
                    if (keyBeforeProceeding.Key != new Key16().Key)
                    {
                        keyBeforeProceedingUnitStruct = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLineTable[keyBeforeProceeding], pFParameters);
                    }
                    else
                    {
                        keyBeforeProceedingUnitStruct = null;
                    }
                    end++;
                }
            }

            // Finally, every non-dummy group line gets Height = FactorX * (ActualCount - 1).
            // Example: FactorX 2 and ActualCount 4 give 6, and ActualCount 1 gives 0. A line with
            // ActualCount 0 keeps its Height.
            foreach (var key in shapeElement.ShapeLineKeys.ToList())
            {
                var item = shapeLineTable[key];
                if (item.IsGroupNOTDummy())
                {
                    if (item.ActualCount() >= 1)
                    {
                        item.Height = item.FactorX() * (item.ActualCount() - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Create a line for hand knitting.
        /// </summary>
        public Key16 CreateHandKnittingShapeLineForOmittedHeight(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfMaster, bool insertAfter, Key16 insertPosKey)
        {
            // A default master key yields a default key, meaning nothing was created.
            if (keyOfMaster.Key == new Key16().Key)
            {
                return new Key16();
            }

            // First throws InvalidOperationException when no group master has keyOfMaster as its
            // parent.
            var keyOfMain = GroupContent.GetKeyOfLineEnabled(shapeLineTable.First(x => x.IsGroupMaster() && x.Parent().Key == keyOfMaster.Key));
            if (keyOfMain.Key == new Key16().Key)
            {
                return new Key16();
            }
            // This call supplies the key for the new line. When none is returned, the method
            // throws rather than returning a default key.
            var keyOfHandKnittingLine = GetKeyOfLineForBeforeProceeding(shapeLineTable, keyOfMain);
            if (keyOfHandKnittingLine.Key == new Key16().Key)
            {
                throw new InvalidOperationException(StringResources.ERROR_INF_CreateBlankFunctionLine);
            }

            // The key is positioned in the element's order before any item exists under it; the
            // item is added under that key at the end.
            Move(shapeElement, keyOfHandKnittingLine, insertPosKey, insertAfter);
            // The new line is a clone of the master with hand-knitting settings: Type 8,
            // PatternKind 1, and zeroed SP_Kind, InterStitch, pattern length and target height.
            var pHandKnittingShapeLineItem = shapeLineTable[keyOfMaster].LanvemexClone();
            pHandKnittingShapeLineItem.keyOfMain(keyOfHandKnittingLine);
            pHandKnittingShapeLineItem.Type = 8;
            pHandKnittingShapeLineItem.SP_Kind(0);
            pHandKnittingShapeLineItem.OrderSeq(new Key16((ushort)0));
            // The new line takes one repeat's share of MicroSpaceSquare. Example: 12 with
            // ActualCount 3 gives 4.
            if (pHandKnittingShapeLineItem.ActualCount() > 1)
            {
                pHandKnittingShapeLineItem.MicroSpaceSquare(pHandKnittingShapeLineItem.MicroSpaceSquare() / pHandKnittingShapeLineItem.ActualCount());
            }
            else
            {
                pHandKnittingShapeLineItem.MicroSpaceSquare(new Condition().StitchPattern);
            }
            pHandKnittingShapeLineItem.PatternKind(1);
            pHandKnittingShapeLineItem.InterStitch(0);
            pHandKnittingShapeLineItem.PatternLength(0);
            // Height is a single FactorX step, unlike the FactorX * (ActualCount - 1) given to
            // group lines in ShapeLineToHandKnitting.
            pHandKnittingShapeLineItem.Height = pHandKnittingShapeLineItem.FactorX();
            pHandKnittingShapeLineItem.TargetHeight(0);
            pHandKnittingShapeLineItem.SequenceLines(false);
            var result = shapeLineTable.Add(pHandKnittingShapeLineItem);

            return keyOfHandKnittingLine;
        }

        /// <summary>
        /// Generate the main line of temporarily knitting.
        /// </summary>
        public Key16 ConvertMainLineSteppingToSubLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey, bool insertAfter, Key16 insertPosKey)
        {
            // Obtains a key for the copy of the main line and throws when none is available.
            var keyOfMainLine = GetKeyOfLineForBeforeProceeding(shapeLineTable, mainLineKey);
            if (keyOfMainLine.Key == new Key16().Key)
            {
                // Main is not a function line
                throw new InvalidOperationException(StringResources.ERROR_INF_CreateBlankFunctionLine);
            }

            Move(shapeElement, keyOfMainLine, insertPosKey, insertAfter);
            // The clone is taken before the original is changed below, so the copy keeps the main
            // line's PatternKind, InterStitch and YarnColor. If the main line is missing, no copy
            // is added.
            var mainlineItem = shapeLineTable[mainLineKey]?.LanvemexClone();
            if (mainlineItem != null)
            {
                mainlineItem.keyOfMain(keyOfMainLine);
                mainlineItem.OrderSeq(new Key16((ushort)0));
                var result = shapeLineTable.Add(mainlineItem);
            }
            // The original line stays under its key and becomes the stepping line, with
            // PatternKind 8 and InterStitch and YarnColor cleared.
            var phandKnittingShapeLineItem = shapeLineTable[mainLineKey];
            if (phandKnittingShapeLineItem != null)
            {
                phandKnittingShapeLineItem.PatternKind(8);
                phandKnittingShapeLineItem.InterStitch(0);
                phandKnittingShapeLineItem.YarnColor(0);
            }
            // Returns the key of the copy, not of the converted original.
            return keyOfMainLine;
        }

        /// <summary>
        /// 	Set user defined line to formally knitting.
        /// </summary>
        public void ShapeLineToNotHandKnitting(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey)
        {
            // Keys are processed in the order GetKeysOfLinesForUpperLowerOfMaster returns them.
            // The first key only becomes the initial comparison line and is not converted itself.
            List<Key16> referenceShapeLineKeyList = GetKeysOfLinesForUpperLowerOfMaster(shapeLineTable, shapeElement, mainLineKey).ToList();
            if (referenceShapeLineKeyList.Any() == false)
            {
                return;
            }
            var master = new Key16();
            foreach (Key16 lnno in referenceShapeLineKeyList)
            {
                // A default key marks that no previous line has been seen yet.
                if (master.Key == new Key16().Key)
                {
                    master = lnno;
                    continue;
                }
                if (shapeLineTable[lnno].IsGroupNOTDummy())
                {
                    var row = shapeLineTable[lnno];
                    var subRow = shapeLineTable[master];

                    // When the previous line's MesType equals this row's FactorX and the previous
                    // line has no repeats, the row only gets a Height of MesType + FactorX, and no
                    // new line is inserted.
                    if (subRow.MesType() == row.FactorX() && subRow.NumberOfRepeats() == 0)
                    {
                        row.HasDefaultPropertyFlag(false);
                        row.Height = row.MesType() + row.FactorX();
                        master = lnno;
                        continue;
                    }

                    // PatternKind stores the repeat count minus one; a row with ActualCount 0
                    // keeps its existing PatternKind.
                    if (row.ActualCount() >= 1)
                    {
                        row.PatternKind((ushort)(row.ActualCount() - 1));
                    }

                    // Example: 3 repeats with ActualCount 4 give PatternLength 12.
                    row.PatternLength(row.NumberOfRepeats() * row.ActualCount());
                    row.HasDefaultPropertyFlag(false);

                    var keyOfMainLine = GetKeyOfLineForBeforeProceeding(shapeLineTable, mainLineKey);
                    if (keyOfMainLine.Key == new Key16().Key)
                    {
                        // Main is not a function line
                        throw new InvalidOperationException(StringResources.ERROR_INF_CreateBlankFunctionLine);
                    }

                    // A new key is obtained for each converted row and moved in front of it, since
                    // insertAfter is false.
                    Move(shapeElement, keyOfMainLine, lnno, false);

                    // The clone is the row's regular-knitting counterpart. Type and InterStitch
                    // take the row's repeat count, PatternLength is NumberOfCells, and height,
                    // stitch pattern and magnification are zeroed.
                    var pNotHandKnittingShapeLineItem = shapeLineTable[lnno].LanvemexClone();
                    pNotHandKnittingShapeLineItem.keyOfMain(keyOfMainLine);
                    pNotHandKnittingShapeLineItem.Type = row.NumberOfRepeats();
                    pNotHandKnittingShapeLineItem.SP_Kind(0);
                    pNotHandKnittingShapeLineItem.MicroSpaceSquare(0);
                    pNotHandKnittingShapeLineItem.PatternKind(1);
                    pNotHandKnittingShapeLineItem.InterStitch(row.NumberOfRepeats());
                    pNotHandKnittingShapeLineItem.YarnColor(0);
                    pNotHandKnittingShapeLineItem.PatternLength(pNotHandKnittingShapeLineItem.NumberOfCells());
                    pNotHandKnittingShapeLineItem.Height = 0;
                    pNotHandKnittingShapeLineItem.StitchPattern(0);
                    pNotHandKnittingShapeLineItem.Magnification(0);
                    pNotHandKnittingShapeLineItem.OrderSeq(new Key16((ushort)0));

                    // TargetHeight scales the cell count by GaugeX / TargetGaugeX, rounded away
                    // from zero to cBeforePoint digits. Example: 20 cells with GaugeX 7 and
                    // TargetGaugeX 14 give 10. A TargetGaugeX not above dEps gets cInvalidVal
                    // instead of being divided by.
                    if (singleShape.TargetGaugeX > Constants.dEps)
                    {
                        pNotHandKnittingShapeLineItem.TargetHeight(Math.Round(pNotHandKnittingShapeLineItem.NumberOfCells() *
                                                                      (singleShape.GaugeX / singleShape.TargetGaugeX), Constants.cBeforePoint, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        pNotHandKnittingShapeLineItem.TargetHeight(Constants.cInvalidVal);
                    }

                    var ret1 = shapeLineTable.Add(pNotHandKnittingShapeLineItem);
                    // Lengths are recomputed from the new line with target position 0.
                    UpdateLengthAllShapeLines(shapeElement, shapeLineTable, pNotHandKnittingShapeLineItem, 0);
                    // A row with no repeats whose IsLast is non-zero is also converted through
                    // ReferTmpCheckForHand_ConvertMainLineToHandKnittingSubLine.
                    if (row.ActualCount() == 0 && row.IsLast() != 0)
                    {
                        var IsSucceeded = ReferTmpCheckForHand_ConvertMainLineToHandKnittingSubLine(singleShape, shapeElement, shapeLineTable, lnno, true);
                    }
                }
                // Every key, dummy or not, becomes the comparison line for the next one.
                master = lnno;
            }

            // The list is fetched again because lines were inserted above, and the earlier list
            // was a snapshot that did not include them.
            referenceShapeLineKeyList = GetKeysOfLinesForUpperLowerOfMaster(shapeLineTable, shapeElement, mainLineKey).ToList();
            if (referenceShapeLineKeyList.Any() == false)
            {
                return;
            }

            foreach (var item in referenceShapeLineKeyList)
            {
                var pShapeLineItem = shapeLineTable[item];
                // A second pass converts every line, old or newly inserted, whose
                // FlagStitchtestKcheckForStruct23 is true.
                if (pShapeLineItem.FlagStitchtestKcheckForStruct23() == true)
                {
                    var IsSucceeded = ReferTmpCheckForHand_ConvertMainLineToHandKnittingSubLine(singleShape, shapeElement, shapeLineTable, item, true);
                }
            }
        }

        /// <summary>
        /// Turn off USERDEF flag about applicable of hand knitting.
        /// </summary>
        public void UpdateHandKnittingForUserDefinedLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey)
        {
            IShapeLineParameter pFParameters = GetShapeLineParameter(singleShape, shapeElement, shapeLineTable[mainLineKey]);

            IList<Key16> allShapeLineKeysInShapeElement = shapeElement.ShapeLineKeys.ToList();

            //main line is not a function line
            var keyBeforeProceeding = GetKeyOfLineForBeforeProceeding(shapeLineTable, shapeElement, mainLineKey, true);
            // Only the first judgment uses the predecessor's HasDefaultProperty; without a
            // predecessor the flag starts as true.
            var flagDefaultProperty = true;

            if (keyBeforeProceeding.Key != new Key16().Key)
            {
                flagDefaultProperty = shapeLineTable[keyBeforeProceeding].HasDefaultProperty();
            }
            var mainLineIndex = allShapeLineKeysInShapeElement.IndexOf(mainLineKey);
            // The line just before the main line serves as the first comparison line when it
            // shares the main line's parent. Otherwise -1 makes the first qualifying line in the
            // loop the start instead.
            var loopStartIndexDefault = mainLineIndex - 1;
            if (loopStartIndexDefault < 0 || shapeLineTable[allShapeLineKeysInShapeElement[loopStartIndexDefault]].Parent() != shapeLineTable[mainLineKey].Parent())
            {
                loopStartIndexDefault = -1;
            }

            for (int i = mainLineIndex; i < allShapeLineKeysInShapeElement.Count; i++)
            {
                // Only group masters and lines that are not before-proceeding lines take part; all
                // others are skipped without moving the start.
                if (shapeLineTable[allShapeLineKeysInShapeElement[i]].IsGroupMaster()
                    || !IsKeyOfLineForBeforeProceeding(shapeLineTable, allShapeLineKeysInShapeElement[i]))
                {
                    if (loopStartIndexDefault < 0)
                    {
                        loopStartIndexDefault = i;
                        continue;
                    }
                    // The walk ends at the first qualifying line whose parent differs from the
                    // main line's.
                    if (allShapeLineKeysInShapeElement[i].Parent() != allShapeLineKeysInShapeElement[mainLineIndex].Parent())
                    {
                        break;
                    }

                    var loopStartLineKeyDefault = allShapeLineKeysInShapeElement[loopStartIndexDefault];
                    var shapeLineKeyDefault = allShapeLineKeysInShapeElement[i];
                    var shapeLine = shapeLineTable[shapeLineKeyDefault];

                    var loopStartUnitStruct = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLineTable[loopStartLineKeyDefault], pFParameters);
                    // Each line is judged against the previous qualifying line, and the result
                    // becomes its default-property flag.
                    var tmpDefaultProperty = GetLineObjectFromShapeLineItemAndShapeLineParameter(shapeLine, pFParameters)
                        .JudgmentConditionsHandKnitting(loopStartUnitStruct, flagDefaultProperty);
                    shapeLine.HasDefaultPropertyFlag(tmpDefaultProperty);
                    loopStartIndexDefault = i;
                    // After the first judgment, every later line is judged with false.
                    flagDefaultProperty = false;
                }
            }
        }

        /// <summary>
        /// Copy step pattern of specified shape line to mirrored shape line.
        /// </summary>
        public Key16 CopyMarksToMirroredShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfShapeLine)
        {
            // Passing a default key makes the destination the master of the given line.
            return CopyMarksToMirroredShapeLine(shapeElement, shapeLineTable, keyOfShapeLine, new Key16());
        }

        /// <summary>
        /// Copy step pattern of specified shape line to mirrored shape line.
        /// </summary>
        /// <param name="shapeElement">shape element</param>
        /// <param name="shapeLineTable">shape line table</param>
        /// <param name="keyOfShapeLine">key of specified shape line</param>
        /// <param name="mirroredShapeLineKey">key of destination mirrored shape line</param>
        public Key16 CopyMarksToMirroredShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfShapeLine, Key16 mirroredShapeLineKey)
        {
            // Missing arguments, or the lack of a master to copy to, return a default key and
            // change nothing.
            if (shapeLineTable == null || shapeElement == null || keyOfShapeLine.Key == new Key16().Key)
            {
                return new Key16();
            }

            var mirroredShapeLine = mirroredShapeLineKey;
            if (mirroredShapeLine.Key == new Key16().Key)
            {
                mirroredShapeLine = GetKeyOfLineForMaster(shapeLineTable[keyOfShapeLine]);
            }
            if (mirroredShapeLine.Key == new Key16().Key)
            {
                return new Key16();
            }

            var shapeLineItem = shapeLineTable[keyOfShapeLine];
            var dstShapeLineItem = shapeLineTable[mirroredShapeLine];
            var shapeMarkTable = shapeElement.SingleShape.TableShapeMark;
            // Existing destination marks are copied to a list first, so removing them does not
            // alter the sequence being iterated. Afterwards the destination holds only the copied
            // marks.
            var allExistingDstShapeMarkKeys = dstShapeLineItem.ShapeMarkKeys.ToList();
            foreach (var dstShapeMarkKey in allExistingDstShapeMarkKeys)
            {
                dstShapeLineItem.RemoveShapeMark(dstShapeMarkKey);
            }

            foreach (var srcShapeMarkKey in shapeLineItem.ShapeMarkKeys)
            {
                var dstShapeMarkItem = dstShapeLineItem.CreateShapeMark();
                // A mark that cannot be created is skipped, so the destination may end up with
                // fewer marks than the source.
                if (dstShapeMarkItem == null)
                {
                    continue;
                }

                var srcShapeMarkItem = shapeMarkTable[srcShapeMarkKey];
                srcShapeMarkItem.CopyTo(dstShapeMarkItem, false);

                // Mirroring negates X and keeps Y in both offsets. Example: (3.5, 2) becomes
                // (-3.5, 2). Alignment Left becomes Right, and any other value becomes Left.
                dstShapeMarkItem.OffsetInUnitAtShapeLine = new Position<double>(-srcShapeMarkItem.OffsetInUnitAtShapeLine.X, srcShapeMarkItem.OffsetInUnitAtShapeLine.Y);
                dstShapeMarkItem.OffsetInStitchesAtShapeLine = new Position<int>(-srcShapeMarkItem.OffsetInStitchesAtShapeLine.X, srcShapeMarkItem.OffsetInStitchesAtShapeLine.Y);
                dstShapeMarkItem.KnittingElementAlignment = srcShapeMarkItem.KnittingElementAlignment == (byte)ShapeSide.Left ? ShapeSide.Right : ShapeSide.Left;
            }
            // Returns the destination key, which may have been resolved from the master.
            return mirroredShapeLine;
        }

        public IShapeLineParameter GetShapeLineParameter(ISingleShape singleShape, IShapeElement shapeElement, ITableItemRefShapeLine shapeLine)
        {
            // The parameter object is resolved from the dependency injection factory, with the
            // shape and element passed as arguments.
            var parameter = DependencyInjectionFactory.GetInstance<IShapeLineParameter>(new object[]
            {
            singleShape,
            shapeElement
            });

            // ConnectedKey is set only when the line has a key.
            if (shapeLine.Key != null)
            {
                parameter.ConnectedKey(shapeLine.Key);
            }

            parameter.IsLast(shapeLine.IsLast());
            // The general-cell target position combines the line's target alignment, target offset
            // and current alignment. UpdateLineFunction passes this value on to the length update.
            parameter.GeneralCellTargetPos(GetTargetPositionForGeneralCell(shapeLine.TargetAlignment(), shapeLine.TargetOffsetX(), shapeLine.Alignment()));
            return parameter;
        }
    }
}
