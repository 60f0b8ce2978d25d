/*
 * Grows a pattern's stitch grid so that a shape element pasted at an anchor fits inside a design
 * region, then fills the new area with default needle actions. Resize measures how far the
 * element, shifted by its fix point, overruns the region's rows and the pattern's needles. It asks
 * the user to confirm before adding anything and inserts the rows and needles, moving the caller's
 * anchor whenever they go in at index 0. When the region has a start element, Resize removes it
 * first and inserts it again last with the saved doubling settings. GetInfomationForDefault picks
 * the fill color, and FillAction writes the default actions into the rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Lanvemex.Components.UI;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;


namespace Lanvemex.Components.Business {
    /// <summary>
    /// Holds no state; each Resize call works only on the arguments it is given.
    /// </summary>
    sealed class ResizeStateFromShape : IResizeStateFromShape {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResizeStateFromShape() {
        }

        /// <summary>
        /// IPatternElementdataとIDesignRegionDataから編目の状態を作成するデータを変更
        /// </summary>
        /// <param name="patternData">対象となるIPatternData</param>
        /// <param name="regionData">対象となるIDesignRegionData</param>
        /// <param name="patternElement">対象となるIPatternElementData</param>
        /// <param name="anchorPosition">ペーストする左下の位置</param>
        /// <returns></returns>
        public bool Resize(IPatternData patternData, IDesignRegionData regionData, IPatternElementData patternElement, ref Position<int> anchorPosition) {
            // Becomes true once rows or needles are inserted, and only then are the default fill
            // steps run.
            bool changed = false;
            //エリアのy位置を計算(30針から始まる場合はline29)
            int regionTop = patternData.StateData.FindIndexOfRow(patternData.StateData.GetRowByUid(regionData.AssociatedStartRowId));
            //エリアのy位置を計算(3針から始まる場合はline2)
            int regionBottom = patternData.StateData.FindIndexOfRow(patternData.StateData.GetRowByUid(regionData.AssociatedEndRowId));
            //ペーストして選択する領域を求める
            int pasteCount = regionBottom - regionTop + 1;
            // anchorPosition.X is used as a needle index and Y as a row index; subtracting the
            // element's fix point gives the element's bottom-left corner (_x, _y) in pattern
            // coordinates.
            int row = anchorPosition.X;
            int nadyofsetX = -patternElement.FormInfoCenter.FixPoint.X;
            int _x = row + nadyofsetX;
            int line = anchorPosition.Y;
            int nadyofsety = -patternElement.FormInfoCenter.FixPoint.Y;
            int _y = line + nadyofsety;
            // Rows the element reaches past the region's top. Example: Y 10 with fix point Y 2
            // gives _y 8; with 6 element rows, regionTop 3 and regionBottom 10 (pasteCount 8),
            // addLine = 8 + 6 - 11 = 3 rows to insert.
            int addLine = _y + patternElement.StateData.NrOfRows - (regionTop + pasteCount);
            // 32 -1 - (28 - 1 + 7)
            int addRight = 0;
            // A negative _y means the element starts below row 0, so that many rows are inserted
            // at index 0 further down.
            if (_y < 0) {
                addRight = Math.Abs(_y);
            }
            bool addRow = addLine > 0 || addRight > 0;
            // Finds the position of regionData in Regions by reference, so designRegionData is the
            // same region; the index is also passed to RemoveStart and to RegionIndex.
            int designRegionNumber = patternData.DesignStateData.Regions.TakeWhile(region => region != regionData).Count();
            IDesignRegionData designRegionData = patternData.DesignStateData.Regions.ElementAt(designRegionNumber);
            IReplaceStart replaceStartInterface = DependencyInjectionFactory.GetInstance<IReplaceStart>();
            bool isSectorChanged = false;
            // In OneXOne regions the doubling widths count double in needles, as applied just
            // below.
            bool change = designRegionData.KnittingTechnology == Data.PatternData.KnittingTechnology.OneXOne;
            ushort startKind = 0;
            ushort startAttribution = 0;
            UnionKeyOrId startSpecifiedKey = new UnionKeyOrId(Guid.Empty);
            IEnumerable<Key16> gaugeKeys=null;
            UnionKeyOrId gaugeSpecifiedId = new UnionKeyOrId();
            bool reCreate = false;

            // A region with a start element keeps its doubling and start settings here, so the
            // start can be removed before resizing and inserted again afterwards.
            if (!regionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
                isSectorChanged = regionData.StartDataRef.UseDoubling;
                startKind = regionData.StartDataRef.DoublingExcessWidthLeft;
                startAttribution = regionData.StartDataRef.DoublingExcessWidthRight;
                startSpecifiedKey = regionData.StartDataRef.DoublingElementKeyOrId;
                gaugeKeys = regionData.StartDataRef.StartRowRangeMarkKeys;
                gaugeSpecifiedId = regionData.StartDataRef.StartElementKeyOrId;
                reCreate = true;
            }
            // Example: a DoublingExcessWidthRight of 3 in a OneXOne region gives xchair 6; in any
            // other technology it stays 3.
            int xchair = change ? startAttribution * 2 : startAttribution;
            int ychair = change ? startKind * 2 : startKind;
            // Needles the element reaches past the pattern's right edge. Example: _x 3, 10 element
            // needles and 12 pattern needles give 1; with doubling, xchair is added on top.
            int addxofsed = _x + patternElement.StateData.NrOfNeedles - patternData.StateData.NrOfNeedles;

            if (isSectorChanged) {
                addxofsed += xchair;
            }
            int needInset = 0;
            // With doubling, the element must leave ychair needles free on the left, so any
            // shortfall becomes the left inset; without doubling, only a negative _x does.
            if (isSectorChanged) {
                if (_x < ychair) {
                    needInset = Math.Abs(ychair - _x);
                }
            } else {
                if (_x < 1) {
                    needInset = Math.Abs(_x);
                }
            }
            bool addColumn = addxofsed > 0 || needInset > 0;

            // If the user cancels, the method returns false before anything is changed; this
            // dialog appears only when rows or needles must be added.
            if (addRow || addColumn) {
                if (LanvemexMessageBox.Show(Application.Current.FindResource("DLG_WRNG_TRANSMISSION_FUNCTION_WILL_STOP").ToString(), Application.Current.FindResource("DLG_TITLE_CONNECTION").ToString(), MessageBoxButton.OKCancel, MessageBoxImage.Information) == MessageBoxResult.Cancel) {
                    return false;
                }
            }
            // The start is removed before rows are inserted, using the key of the knitting element
            // host when the start is stored by id.
            if (reCreate) {
                replaceStartInterface.StateData = patternData.StateData;
                if (!designRegionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
                    FKey16 gaugeKey = designRegionData.StartDataRef.StartElementKeyOrId.Key;
                    if (designRegionData.StartDataRef.StartElementKeyOrId.IsId) {
                        IKnittingElementHost knittingElementHost = patternData.KnittingElementHosts.FirstOrDefault(host => host.KnittingElement.MetaData.Id == designRegionData.StartDataRef.StartElementKeyOrId.Id);
                        if (knittingElementHost != null)
                            gaugeKey = knittingElementHost.KnittingElement.MetaData.Key;
                    }
                    bool createOk = replaceStartInterface.RemoveStart(gaugeKey, StartKind.Start, designRegionNumber);
                }
                // The region's row indices are read again after the removal so that the inserts
                // below use the current row list.
                regionTop = patternData.StateData.FindIndexOfRow(patternData.StateData.GetRowByUid(regionData.AssociatedStartRowId));
                regionBottom = patternData.StateData.FindIndexOfRow(patternData.StateData.GetRowByUid(regionData.AssociatedEndRowId));
            }

            // Keeps the rows returned by the last InsertRows call made; these rows are filled
            // together with the region rows.
            IRowData[] returnDatas = null;

            if (addRow) {
                if (addLine > 0) {
                    returnDatas = patternData.StateData.InsertRows(regionBottom, addLine, false, false, false);
                }
                if (addRight > 0) {
                    // Rows inserted at index 0 push everything up, so the anchor and both region
                    // bounds are shifted by the same count.
                    returnDatas = patternData.StateData.InsertRows(0, addRight, false, false, false);
                    anchorPosition.Y += addRight;
                    regionTop += addRight;
                    regionBottom += addRight;
                }
                changed = true;
            }
            if (addColumn) {
                if (needInset > 0) {
                    // Needles inserted at index 0 shift the pattern right, so the anchor's X moves
                    // with them.
                    patternData.StateData.InsertNeedles(0, needInset, false, false, false);
                    anchorPosition.X += needInset;
                }
                // Read after the left inset, so it is the current last needle; the right-side
                // needles are counted from the index after it.
                int insetIndex = patternData.StateData.NrOfNeedles - 1;

                if (addxofsed > 0) {
                    patternData.StateData.InsertNeedles(insetIndex, addxofsed, false, false, false);
                }
                // In every row, the left inset becomes Not and the new right needles become
                // Knitting on both beds.
                foreach (IRowData rowData in patternData.StateData.Rows) {
                    INeedleDataNeedleActionRw frontDataNeedleArray = rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                    INeedleDataNeedleActionRw rearDataNeedleArray = rowData.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();

                    if (needInset > 0) {
                        frontDataNeedleArray.Fill(0, needInset, NeedleActionId.Not);
                        rearDataNeedleArray.Fill(0, needInset, NeedleActionId.Not);
                    }
                    if (addxofsed > 0) {
                        frontDataNeedleArray.Fill(insetIndex + 1, addxofsed, NeedleActionId.Knitting);
                        rearDataNeedleArray.Fill(insetIndex + 1, addxofsed, NeedleActionId.Knitting);
                    }
                    rowData.Set(NeedleDataKind.NeedleActionsFront, frontDataNeedleArray);
                    rowData.Set(NeedleDataKind.NeedleActionsRear, rearDataNeedleArray);
                }
                changed = true;
            }
            if (changed) {
                IRowData topRegionRow = patternData.StateData.GetRowByIndex(regionTop);
                NeedleActionId actionId;
                NeedleActionId actionIdRear;
                Key16 colorIndex;

                // Only the color found here is used; the two action values are not read
                // afterwards.
                GetInfomationForDefault(patternData.StateData, topRegionRow, out actionId, out actionIdRear, out colorIndex);
                // Steps by 2, so only every other row of the region, starting at regionTop, gets
                // the default fill.
                for (int i = regionTop; i <= regionBottom; i += 2) {
                    IRowData checkRow = patternData.StateData.GetRowByIndex(i);

                    FillAction(patternData.StateData, checkRow, colorIndex, false, regionData.KnittingTechnology == Data.PatternData.KnittingTechnology.OneXOne);
                }
                if (returnDatas != null) {
                    if (returnDatas.Any()) {
                        foreach (var item in returnDatas) {
                            FillAction(patternData.StateData, item, colorIndex, false, regionData.KnittingTechnology == Data.PatternData.KnittingTechnology.OneXOne);
                        }
                    }
                }
            }
            // The saved start is inserted again with the settings read before the resize, and the
            // doubling values are applied only when doubling was on.
            if (reCreate) {
                replaceStartInterface.StateData = patternData.StateData;
                replaceStartInterface.StartKeyOrId = gaugeSpecifiedId;
                replaceStartInterface.InsertKeys = gaugeKeys;
                replaceStartInterface.Kind = StartKind.Start;
                replaceStartInterface.RegionIndex = designRegionNumber;
                replaceStartInterface.DoReplace = false;
                replaceStartInterface.UseDoubling = isSectorChanged;
                if (isSectorChanged) {
                    replaceStartInterface.DoublingExceedsLeft = startKind;
                    replaceStartInterface.DoublingExceedsRight = startAttribution;
                    replaceStartInterface.DoublingKeId = startSpecifiedKey;
                }
                replaceStartInterface.InsertStart();
            }
            // The change notice is raised on every path that gets this far, even when nothing was
            // inserted.
            patternData.StateData.OnPatternChanged();
            return true;
        }

        /// <summary>
        /// Works only on even needle indices and, because isChange is false in both calls, writes
        /// only where an action is still Not, leaving existing actions and every odd needle
        /// untouched.
        /// </summary>
        private void FillAction(IStateDataBase stateData, IRowData checkRow, Key16 colorIndex, bool isChange, bool isSector) {
            INeedleDataColorIndexRw frontColorIndex = checkRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
            INeedleDataColorIndexRw rearColorIndex = checkRow.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();
            INeedleDataNeedleActionRw frontDataNeedleArray = checkRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
            INeedleDataNeedleActionRw rearDataNeedleArray = checkRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();

            if (isSector) {
                int count2 = 0;

                // count2 counts the even needles visited, so the front actions alternate by
                // position: needle 0 Stitch, 2 Transfer, 4 Stitch, and so on. The rear bed always
                // gets Transfer.
                for (int j = 0; j < stateData.NrOfNeedles; j = j + 2) {
                    if (frontDataNeedleArray[j] == NeedleActionId.Not || isChange) {
                        if (count2 % 2 == 0) {
                            frontDataNeedleArray[j] = NeedleActionId.Stitch;
                        } else {
                            frontDataNeedleArray[j] = NeedleActionId.Transfer;
                        }
                        frontColorIndex[j] = colorIndex;
                    }
                    if (rearDataNeedleArray[j] == NeedleActionId.Not || isChange) {
                        rearDataNeedleArray[j] = NeedleActionId.Transfer;
                        rearColorIndex[j] = colorIndex;
                    }
                    count2 += 1;
                }
            } else {
                for (int i = 0; i < stateData.NrOfNeedles; i += 2) {
                    if (frontDataNeedleArray[i] == NeedleActionId.Not || isChange) {
                        frontDataNeedleArray[i] = NeedleActionId.Transfer;
                        frontColorIndex[i] = colorIndex;
                    }
                    if (rearDataNeedleArray[i] == NeedleActionId.Not || isChange) {
                        rearDataNeedleArray[i] = NeedleActionId.Transfer;
                        rearColorIndex[i] = colorIndex;
                    }
                }
            }
            // The writable copies are stored back into the row; without these Set calls the edits
            // would not reach the row.
            checkRow.Set(NeedleDataKind.NeedleActionsFront, frontDataNeedleArray);
            checkRow.Set(NeedleDataKind.NeedleActionsRear, rearDataNeedleArray);
            checkRow.Set(NeedleDataKind.ColorIndexesFront, frontColorIndex);
            checkRow.Set(NeedleDataKind.ColorIndexesRear, rearColorIndex);
        }

        /// <summary>
        /// Scans the rows after currentRow, and never currentRow itself, for the first needle with
        /// a nonzero front color key and non-Not actions on both beds, and returns those values.
        /// </summary>
        private void GetInfomationForDefault(IStateDataBase stateData, IRowData currentRow, out NeedleActionId frontAction, out NeedleActionId rearAction, out Key16 colorIndex) {
            while (true) {
                currentRow = stateData.GetNextRow(currentRow);

                if (currentRow == null) {
                    break;
                }
                for (int i = 0; i < stateData.NrOfNeedles; i++) {
                    frontAction = currentRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable()[i];
                    rearAction = currentRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable()[i];
                    colorIndex = currentRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable()[i];
                    if (colorIndex.Key != 0) {
                        if (frontAction != NeedleActionId.Not && rearAction != NeedleActionId.Not) {
                            return;
                        }
                    }
                }
            }
            // If no row qualifies, both actions fall back to Transfer and the color key to 1.
            frontAction = NeedleActionId.Transfer;
            rearAction = NeedleActionId.Transfer;
            colorIndex.Key = 1;
        }
    }
}
