/*
 * Transfers reference-range attribute settings onto the per-needle row data of a rasterized shape.
 * JH walks the rows from amw to amx and pairs each needle that carries a left or right key with
 * the next needle on the opposite side. It keeps only pairs whose derived line-table key resolves,
 * and links them to range-attribute table entries by main number. Each link becomes an XAV span,
 * which ApplyRangeItem applies according to the entry's target-row kind. YH builds spans from the
 * list returned by actn and applies them row by row. ApplyRangeItem writes colour, pattern and
 * control settings into row lists from PEZ.J(ams), guarded by a per-needle index comparison.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
    sealed internal partial class RasterizeShapeElement : Lanvemex.Components.Business.IRasterizeShapeElement
    {
        /// <summary>
        /// Collects spans row by row, links them to range entries and applies them by target-row
        /// kind. ApplyRangeItem is only reached in the final loop, so every early return leaves it
        /// uncalled.
        /// </summary>
        public void JH()
        {
            if (!YKZ.J(ams))
            {
                return;
            }

            // The type is compared as a byte. The first test is a range check written as an offset
            // from its lower bound, so it covers every value from that bound up to the bound plus
            // the second constant; one further value is excluded separately.
            Lanvemex.Components.Data.PatternData.Shape.ShapeElementType _shapeElementType = SNZ.J(amt);
            byte shapeElementTypeValue = (byte)_shapeElementType;

            // 対象外の図形タイプの場合は何もしない
            if ((shapeElementTypeValue >= CUJ.J(61608) && shapeElementTypeValue - CUJ.J(61608) <= CUJ.J(61612)) ||
                shapeElementTypeValue == CUJ.J(61616))
            {
                return;
            }

            // upperInfoList receives spans that start at a needle with a left key, and
            // lowerInfoList spans that start at a needle with a right key; both are matched
            // against the same table later.
            List<RasterizeShapeElement.TAV> upperInfoList;

            upperInfoList = new List<TAV>();
            List<RasterizeShapeElement.TAV> lowerInfoList;

            lowerInfoList = new List<TAV>();

            // Both keys are declared outside the row loop and are passed by reference to ETT.J for
            // each needle checked.
            Lanvemex.Components.Data.Key16 leftKey = default(Lanvemex.Components.Data.Key16);
            Lanvemex.Components.Data.Key16 rightKey = default(Lanvemex.Components.Data.Key16);

            for (int rowIndex = amw; rowIndex <= amx; rowIndex += CUJ.J(61628))
            {
                List<int> verticalList;

                // Each list is searched again inside the other side's loop, so materialising them
                // avoids enumerating the WH or HH result once per needle.
                verticalList = System.Linq.Enumerable.ToList<int>(this.WH(rowIndex));
                List<int> horizontalList;
                horizontalList = System.Linq.Enumerable.ToList<int>(this.HH(rowIndex));

                foreach (int i in verticalList)
                {
                    // The cell at this row and needle supplies the left key; a zero Key skips the
                    // needle.
                    ETT.J(ref leftKey, amy[rowIndex, i].leftKey);
                    if (leftKey.Key != 0)
                    {
                        // The line-table key is built from the left key and its PTZ.J value with a
                        // side-specific constant; the right-key loop uses a different constant.
                        Lanvemex.Components.Data.Key16 upperNeedleKey = CTZ.J(leftKey, PTZ.J(leftKey), (ushort)CUJ.J(61620));

                        // A span is recorded only when IMX.J yields a key that QMX.J accepts; that
                        // key's OMZ.J value is stored in the span for matching against range
                        // entries.
                        var needleItem = CYZ.J(CEZ.J(ams).LineTable, upperNeedleKey);

                        Lanvemex.Components.Data.Key16? keyVal;

                        keyVal = IMX.J(needleItem);

                        // 基板キーが存在したら
                        if (QMX.J(ref keyVal))
                        {
                            Lanvemex.Components.Data.Key16? keyVal2;

                            keyVal2 = IMX.J(needleItem);
                            ushort needleKey = OMZ.J(LMX.J(ref keyVal2));

                            // The span ends at the first horizontal value at or after i. Example:
                            // horizontalList {3, 8, 12} with i = 5 gives 8, and i = 12 gives 12
                            // itself. If no value is at least i, First throws
                            // InvalidOperationException and JH stops.
                            int horizontalFirstElement = System.Linq.Enumerable.First<int>(horizontalList, o => o >= i);
                            upperInfoList.Add(new RasterizeShapeElement.TAV(leftKey, rowIndex, i, horizontalFirstElement, needleKey));
                        }
                    }
                }

                foreach (int i in horizontalList)
                {
                    // Mirrors the left-key pass: right keys from the HH values are paired with the
                    // first WH value at or after i and go to lowerInfoList.
                    ETT.J(ref rightKey, amy[rowIndex, i].rightKey);
                    if (rightKey.Key != 0)
                    {
                        Lanvemex.Components.Data.Key16 upperNeedleKey = CTZ.J(rightKey, PTZ.J(rightKey), (ushort)CUJ.J(61624));

                        var needleItem = CYZ.J(CEZ.J(ams).LineTable, upperNeedleKey);

                        Lanvemex.Components.Data.Key16? keyVal;

                        keyVal = IMX.J(needleItem);

                        // 基板キーが存在したら
                        if (QMX.J(ref keyVal))
                        {
                            Lanvemex.Components.Data.Key16? keyVal2;

                            keyVal2 = IMX.J(needleItem);
                            ushort needleKey = OMZ.J(LMX.J(ref keyVal2));

                            int verticalFirstElement = System.Linq.Enumerable.First<int>(verticalList, o => o >= i);
                            lowerInfoList.Add(new RasterizeShapeElement.TAV(rightKey, rowIndex, i, verticalFirstElement, needleKey));
                        }
                    }
                }
            }

            // With no spans there is nothing to match, so the range table is never read.
            if (upperInfoList.Count == 0 && lowerInfoList.Count == 0)
            {
                return;
            }

            var refRangeItemList = CZR.J(AKZ.J(ams)).TableOfRef<Lanvemex.Components.Data.PatternData.Tables.ITableRefRangeAttribute>((Lanvemex.Components.Data.PatternData.Tables.TableKind)CUJ.J(61632));
            List<XAV> upperRangeList;

            upperRangeList = new List<XAV>();
            List<XAV> lowerRangeList;

            lowerRangeList = new List<XAV>();

            // Grouping by shape-line key only changes the visiting order. Each span is still
            // compared with every non-null table entry, so one span yields several XAV entries
            // when several entries share its main number, and spans with no match are dropped.
            foreach (var dim in upperInfoList.GroupBy((TAV o) =>
            {
                return o.shapeLineKey;
            }))
            {

                foreach (var info in dim)
                {
                    foreach (var item in refRangeItemList.Where((ITableItemRefRangeAttribute o) =>
                    {
                        return o != null;
                    }))
                    {
                        if (OMZ.J(IAX.J(item)) == info.rangeMainNumber)
                        {
                            upperRangeList.Add(new XAV(info.rowIndex, info.startNeedle, info.endNeedle, item, info.shapeLineKey));
                        }
                    }
                }
            }

            // Lower spans go through the same matching into their own list.
            foreach (var dim in lowerInfoList.GroupBy((TAV o) =>
            {
                return o.shapeLineKey;
            }))
            {
                foreach (var info in dim)
                {
                    foreach (var item in refRangeItemList.Where((ITableItemRefRangeAttribute o) =>
                    {
                        return o != null;
                    }))
                    {
                        if (OMZ.J(IAX.J(item)) == info.rangeMainNumber)
                        {
                            lowerRangeList.Add(new XAV(info.rowIndex, info.startNeedle, info.endNeedle, item, info.shapeLineKey));
                        }
                    }
                }
            }

            // Spans are regrouped by range entry. Union compares the groupings themselves, and
            // LINQ groupings compare by reference, so an entry matched on both sides is processed
            // once for its upper group and once for its lower group.
            foreach (var item in (upperRangeList.GroupBy(
                (o =>
                {
                    return o.rangeItem;
                }))).Union(lowerRangeList.GroupBy(
                (o =>
                {
                    return o.rangeItem;
                }))))
            {
                ITableItemRefRangeAttribute rangeItem = item.Key;
                // The entry's target-row kind decides which spans of the group are applied; any
                // other kind throws the exception returned by UHX.J.
                switch (QMZ.J(rangeItem))
                {
                    case TargetRowKind.All:
                        {
                            item.ForEach(ApplyRangeItem);
                            break;
                        }
                    case TargetRowKind.Last:
                        {
                            // Only the span with the highest rowIndex is applied; OrderBy is
                            // stable, so among equal rows the last one in group order wins.
                            this.ApplyRangeItem(item.OrderBy((o) => { return o.rowIndex; }).Last());
                            break;
                        }
                    case TargetRowKind.Specific:
                        {
                            // Spans are sorted by rowIndex, and the requested numbers are used as
                            // positions in this array, not as row numbers. Example: spans on rows
                            // 10, 11 and 14 sit at positions 0, 1 and 2, so a j of 1 applies row
                            // 11. Positions outside the array are skipped.
                            var itemArray = item.OrderBy((o) => { return o.rowIndex; }).ToArray();

                            // 段番号指定情報を使って対象段番号を調べています。
                            if (IMZ.J(rangeItem).Any())
                            {
                                var rowNumberRanges = IMZ.J(rangeItem);
                                for (int rangeIndex = CUJ.J(61636); rangeIndex < rowNumberRanges.Length; rangeIndex += CUJ.J(61648))
                                {
                                    var range = rowNumberRanges[rangeIndex];
                                    // Each pair is walked from From up to and including To, and
                                    // the bounds check guards both ends.
                                    for (int j = range.From; j <= range.To; j += CUJ.J(61644))
                                    {
                                        if (j >= CUJ.J(61640) && j < itemArray.Length)
                                        {
                                            this.ApplyRangeItem(itemArray.ElementAt(j));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without explicit ranges, f starts from LMZ.J shifted down by a
                                // constant and runs while it is below SMZ.J; out-of-range
                                // positions are skipped, not treated as the end.
                                var f = LMZ.J(rangeItem) - CUJ.J(61652);
                                while (f < SMZ.J(rangeItem))
                                {
                                    if (f >= CUJ.J(61656) && f < itemArray.Length)
                                    {
                                        this.ApplyRangeItem(itemArray.ElementAt(f));
                                    }
                                    f += CUJ.J(61660);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            throw UHX.J();
                        }
                }
            }
        }

        /// <summary>
        /// 参照範囲の設定を図形の通過部の針に反映する。
        /// </summary>
        /// <param name="rangeFieldInfo">図形の通過部</param>
        void ApplyRangeItem(XAV rangeFieldInfo)
        {
            // index is this entry's priority for the span, and a zero from EKZ.J is replaced with
            // a fixed default. Each section writes a needle only when the index already stored
            // there allows it, then stores index, so a later entry with a lower index leaves that
            // needle alone.
            var lib = PEZ.J(ams);
            int index = EKZ.J(rangeFieldInfo.rangeItem);
            if (index == 0)
            {
                index = CUJ.J(61728);
            }
            // These per-row lists are changed in place; the pattern section reuses the front and
            // rear action lists.
            var needleActionIdList = lib.actp(rangeFieldInfo.rowIndex);
            var afterNeedleActionIdList = lib.actv(rangeFieldInfo.rowIndex);

            var rangeItem = rangeFieldInfo.rangeItem;

            // 糸色参照
            var keyVal = DGX.J(rangeItem);
            // A nonzero colour key goes into both key lists for each needle in the span whose
            // action differs from the excluded one and whose stored index is at most index. An
            // equal index overwrites, so the later entry wins a tie.
            if (keyVal.Key != 0)
            {
                var yukGaiKeyList = lib.PH(rangeFieldInfo.rowIndex);
                var hitoNamaKeyList = lib.AH(rangeFieldInfo.rowIndex);
                var tateIndexList = lib.actx(rangeFieldInfo.rowIndex);
                for (int nx = rangeFieldInfo.startNeedle; nx <= rangeFieldInfo.endNeedle; nx = nx + CUJ.J(61740))
                {
                    if ((byte)needleActionIdList[nx] != CUJ.J(61732) && tateIndexList[nx] <= index)
                    {
                        yukGaiKeyList[nx] = DGX.J(rangeItem);
                        hitoNamaKeyList[nx] = DGX.J(rangeItem);
                        tateIndexList[nx] = index;
                        // Each written needle is also passed to ZKZ.J with ams.floatFormInfo, the
                        // row, the needle, the span's shape-line key and the entry's key.
                        ZKZ.J(ams.floatFormInfo, rangeFieldInfo.rowIndex, nx, rangeFieldInfo.shapeLineKey, (FloatingFormInfoItemSectionKind)CUJ.J(61736), IAX.J(rangeItem));
                    }
                }
            }

            // パターン参照
            var refKeyVal = VGX.J(rangeItem);
            // This section runs only when JCT.J returns false for the key. The key then resolves
            // either to a catalogued needle action or to a regionized pattern element.
            if (!JCT.J(ref refKeyVal))
            {
                ElementCatalog pattern = NLZ.J(ams);
                refKeyVal = VGX.J(rangeItem);

                // For a needle action, the piece's front and rear actions replace the needle's
                // actions. The index test here is strict, so an equal index does not overwrite,
                // unlike the colour and regionized branches.
                if (pattern.ContainsNeedleAction(refKeyVal))
                {
                    ElementCatalog patternParts = NLZ.J(ams);
                    refKeyVal = VGX.J(rangeItem);
                    var pieceData = patternParts.GetNeedleAction(QFT.J(ref refKeyVal).ToString());
                    var needleNoList = lib.actq(rangeFieldInfo.rowIndex);

                    for (var nx = rangeFieldInfo.startNeedle; nx <= rangeFieldInfo.endNeedle; nx = nx + CUJ.J(61752))
                    {
                        if ((byte)needleActionIdList[nx] != CUJ.J(61744) && needleNoList[nx] < index)
                        {
                            needleActionIdList[nx] = pieceData.FrontAction;
                            afterNeedleActionIdList[nx] = pieceData.RearAction;
                            needleNoList[nx] = index;
                            LLZ.J(ams.floatFormInfo, rangeFieldInfo.rowIndex, nx, rangeFieldInfo.shapeLineKey, (FloatingFormInfoItemSectionKind)CUJ.J(61748), IAX.J(rangeItem));
                        }
                    }
                }
                else
                {
                    // A missing element skips this branch without a message. Missing element data,
                    // missing regionized data or a failed MHX.J check adds an evidence message and
                    // returns, which also skips the control-yarn section for this span.
                    var patternItem = NLZ.J(ams).GetRegionizedElement(VGX.J(rangeItem));
                    if (patternItem != null)
                    {
                        if (patternItem.ElementData == null)
                        {
                            refKeyVal = VGX.J(rangeItem);
                            ams.EvidenceMessages.Add(new PMJ(IAX.J(rangeItem).Key, QFT.J(ref refKeyVal)));
                            return;
                        }

                        var patdata = patternItem.GetRegionizedData(VGX.J(rangeItem), LEZ.J(ams), CUJ.J(61756) != 0);
                        if (patdata == null)
                        {
                            refKeyVal = VGX.J(rangeItem);
                            ams.EvidenceMessages.Add(new PMJ(IAX.J(rangeItem).Key, QFT.J(ref refKeyVal)));
                            return;
                        }

                        if (MHX.J(VLT.J(patdata)) != CUJ.J(61760))
                        {
                            ams.EvidenceMessages.Add(new FMJ(IAX.J(rangeFieldInfo.rangeItem).Key, FZN.J(ZFT.J(EFT.J(patdata)))));
                            return;
                        }

                        // When ZLZ.J(ams) holds and RUT.J accepts the key, ZBX.J is called with
                        // the entry and a value derived from the pattern data before any needle is
                        // written.
                        if (ZLZ.J(ams))
                        {
                            refKeyVal = VGX.J(rangeItem);
                            if (RUT.J(ref refKeyVal))
                            {
                                ZBX.J(rangeItem, MBJ.J(QMT.J(EFT.J(patdata))));
                            }
                        }

                        var needleNoItemList = lib.actq(rangeFieldInfo.rowIndex);
                        var paItemList = lib.acto(rangeFieldInfo.rowIndex);
                        var pan = lib.actr(rangeFieldInfo.rowIndex);
                        var tky = lib.acts(rangeFieldInfo.rowIndex);
                        var hankan = lib.actw(rangeFieldInfo.rowIndex);
                        // Only the first row of the regionized data is used. An empty result is
                        // reported like a failed check, and the row's symbol ids and colour arrays
                        // are unpacked through QLZ.J and FUX.J.
                        var rowData = LUT.J(VLT.J(patdata)).FirstOrDefault();
                        if (rowData == null)
                        {
                            ams.EvidenceMessages.Add(new FMJ(IAX.J(rangeFieldInfo.rangeItem).Key, FZN.J(ZFT.J(EFT.J(patdata)))));
                            return;
                        }
                        Lanvemex.Components.Data.PatternData.State.SymbolId[] paNumber = null;
                        var paExtended = QLZ.J(rowData.GetOrDefault<INeedleDataSymbolId>((NeedleDataKind)CUJ.J(61764)), ref paNumber);

                        Lanvemex.Components.Data.Key16[] tky2 = null;
                        var tkyExtended = FUX.J(rowData.GetOrDefault<INeedleDataColorIndexFront>((NeedleDataKind)CUJ.J(61768)), ref tky2);

                        Lanvemex.Components.Data.Key16[] btky2 = null;
                        var btkyExtended = FUX.J(rowData.GetOrDefault<INeedleDataColorIndexRear>((NeedleDataKind)CUJ.J(61772)), ref btky2);

                        var hankanVi = (ushort)YHT.J(rowData);
                        var db = QMT.J(EFT.J(patdata));
                        var keyCount = UET.J(VLT.J(patdata));
                        // key advances with nx and is reset when it reaches keyCount, so the first
                        // row's symbols repeat across spans wider than the pattern.
                        int nx = rangeFieldInfo.startNeedle;
                        int key = CUJ.J(61776);
                        while (nx <= rangeFieldInfo.endNeedle)
                        {
                            if (key == keyCount)
                            {
                                key = CUJ.J(61780);
                            }
                            // A needle whose stored index is at most index gets the symbol at key,
                            // fixed front and rear actions, db, key as its colour value and the
                            // YHT.J value of the first row.
                            if (needleNoItemList[nx] <= index)
                            {
                                paItemList[nx] = paNumber[key];
                                needleActionIdList[nx] = (NeedleActionId)CUJ.J(61784);
                                afterNeedleActionIdList[nx] = (NeedleActionId)CUJ.J(61788);
                                needleNoItemList[nx] = index;
                                pan[nx] = db;
                                tky[nx] = (ushort)key;
                                hankan[nx] = hankanVi;
                                needleNoItemList[nx] = index;
                                LLZ.J(ams.floatFormInfo, rangeFieldInfo.rowIndex, nx, rangeFieldInfo.shapeLineKey, (FloatingFormInfoItemSectionKind)CUJ.J(61792), IAX.J(rangeItem));
                            }
                            nx = nx + CUJ.J(61796);
                            key = key + CUJ.J(61800);
                        }
                    }
                }
            }

            // 制御糸参照
            foreach (var control in AGX.J(rangeItem))
            {
                MMT.J(ICT.J(LHT.J(TFZ.J(ams)), rangeFieldInfo.rowIndex), HGX.J(control), NKZ.J(control));
                if ((int)HGX.J(control) == CUJ.J(61804))
                {
                    var sendIdList = lib.actu(rangeFieldInfo.rowIndex);
                    for (var nx = rangeFieldInfo.startNeedle; nx <= rangeFieldInfo.endNeedle; nx = nx + CUJ.J(61812))
                    {
                        sendIdList[nx] = (StitchLengthSecondKind)CUJ.J(61808);
                    }
                }
                if ((int)HGX.J(control) == CUJ.J(61816))
                {
                    var sendIdList = lib.acua(rangeFieldInfo.rowIndex);
                    for (var nx = rangeFieldInfo.startNeedle; nx <= rangeFieldInfo.endNeedle; nx = nx + CUJ.J(61824))
                    {
                        sendIdList[nx] = (StitchLengthSecondKind)CUJ.J(61820);
                    }
                }
            }
        }

        /// <summary>
        /// Builds spans from the list returned by actn, using constant row and needle values. Only
        /// a span's range entry is used later; the rows come from the entry's row settings, and the
        /// needles from the WH and HH results of each row.
        /// </summary>
        public void YH()
        {
            List<TAV> infoListO2R2 = new List<TAV>();

            var rangeItemListO2R2 = XKZ.J(PEZ.J(ams)
                .actn(CUJ.J(61664)))
                .ToArray();
            for (int rowRangeSequence = CUJ.J(61668); rowRangeSequence < rangeItemListO2R2.Length; rowRangeSequence = rowRangeSequence + CUJ.J(61688))
            {
                // Entries with a zero key are skipped. Otherwise the key is converted with CTZ.J,
                // and its main number goes to WH, whose non-null result must yield a key through
                // HEZ.J and IMX.J.
                var range = TKZ.J(rangeItemListO2R2[rowRangeSequence]);

                if (range.Key != 0)
                {
                    var rangeShapeLineKey = CTZ.J(TKZ.J(rangeItemListO2R2[rowRangeSequence]), PTZ.J(TKZ.J(rangeItemListO2R2[rowRangeSequence])), (ushort)CUJ.J(61672));
                    var shapeLineMainNumber = rangeShapeLineKey.Key;
                    var shapeLineItem = WH(shapeLineMainNumber);
                    if (shapeLineItem != null)
                    {
                        Lanvemex.Components.Data.Key16? keyVal;
                        keyVal = IMX.J(HEZ.J(shapeLineItem));
                        if (QMX.J(ref keyVal))
                        {
                            Lanvemex.Components.Data.Key16? keyVal2;
                            keyVal2 = IMX.J(HEZ.J(shapeLineItem));
                            ushort v = OMZ.J(LMX.J(ref keyVal2));
                            infoListO2R2.Add(new TAV(TKZ.J(rangeItemListO2R2[rowRangeSequence]), CUJ.J(61676), CUJ.J(61680), CUJ.J(61684), v));
                        }
                    }
                }
            }

            if (infoListO2R2.Count == 0)
            {
                return;
            }

            var table = CZR.J(AKZ.J(ams)).TableOfRef<Lanvemex.Components.Data.PatternData.Tables.ITableRefRangeAttribute>((Lanvemex.Components.Data.PatternData.Tables.TableKind)CUJ.J(61692));
            List<XAV> infoListR2 = new List<XAV>();

            // Same matching as in JH: each span pairs with every non-null table entry of equal
            // main number.
            foreach (var dim in infoListO2R2.GroupBy((TAV o) =>
            {
                return o.shapeLineKey;
            }))
            {
                foreach (var info in dim)
                {
                    foreach (var item in table.Where((ITableItemRefRangeAttribute o) =>
                    {
                        return o != null;
                    }))
                    {
                        if (OMZ.J(IAX.J(item)) == info.rangeMainNumber)
                        {
                            infoListR2.Add(new XAV(info.rowIndex, info.startNeedle, info.endNeedle, item, info.shapeLineKey));
                        }
                    }
                }
            }

            foreach (var item in infoListR2.GroupBy(
                    (o =>
                    {
                        return o.rangeItem;
                    })))
            {
                // Explicit ranges are shifted by RKZ.J(CEZ.J(ams)), and the start also by a
                // constant. Here From and To act as row numbers, unlike JH's Specific case where
                // they index sorted spans, and the loop stops before the shifted To.
                if (IMZ.J(item.Key).Any())
                {
                    var rangeRowInfo = IMZ.J(item.Key);
                    for (int rangeIndex = CUJ.J(61696); rangeIndex < rangeRowInfo.Length; rangeIndex += CUJ.J(61712))
                    {
                        var fromTo = rangeRowInfo[rangeIndex];
                        for (int j = fromTo.From - CUJ.J(61700) + RKZ.J(CEZ.J(ams)); j < fromTo.To + RKZ.J(CEZ.J(ams)); j = j + CUJ.J(61708))
                        {
                            // Rows below a constant bound or after amx are skipped. A row is
                            // applied only when both WH and HH yield values, from the first WH
                            // value to the last HH value, with RPT.J() as the shape-line key.
                            if (j >= CUJ.J(61704) && j <= amx)
                            {
                                int[] verticalNumbers = WH(j).ToArray();
                                int[] horizontalNumbers = HH(j).ToArray();
                                if (verticalNumbers.Length > 0 && horizontalNumbers.Length > 0)
                                {
                                    var para = new XAV(j, verticalNumbers.First(), horizontalNumbers.Last(), item.Key, RPT.J());
                                    ApplyRangeItem(para);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without explicit ranges, rows run from LMZ.J minus a constant up to but not
                    // including SMZ.J, with the same bounds and non-empty checks.
                    for (int j = LMZ.J(item.Key) - CUJ.J(61716); j < SMZ.J(item.Key); j = j + CUJ.J(61724))
                    {
                        if (j >= CUJ.J(61720) && j <= amx)
                        {
                            int[] verticalNumbers = WH(j).ToArray();
                            int[] horizontalNumbers = HH(j).ToArray();
                            if (verticalNumbers.Length > 0 && horizontalNumbers.Length > 0)
                            {
                                var para = new XAV(j, verticalNumbers.First(), horizontalNumbers.Last(), item.Key, RPT.J());
                                ApplyRangeItem(para);
                            }
                        }
                    }
                }
            }
        }
    }
}
