/*
 * Rasterizes one action-shape section into the needle rows of a pattern module. It looks up the
 * section, picks its gore settings and, from a fabric knitting element, may derive a module key.
 * It then walks the source rows: early rows are raised, colored and flagged as shape, later border
 * rows are cleared or partly raised, and extra rows above the last source are added or marked
 * after their needle range is widened by scanning the current and previous rows. A per-section
 * count in amq limits how many border rows get the raised pattern, and RAVs stored in row metadata
 * carry ranges to later sections' scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
    /// <summary>
    /// Rasterization for action shape.
    /// </summary>
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        /// <summary>
        /// Rasterizes one action-shape section onto the given rows: body rows get raised needles,
        /// lower border rows get cleared or alternating needles, and upper border rows are added
        /// above the section and marked. Problems are reported through ams.Messages rather than
        /// thrown.
        /// </summary>
        private void Unfold(Key16 shapeKey, List<RAV> sources, IPatternElementStateData targetModule)
        {
            var kesKey = shapeKey;
            // A missing section is reported and the method returns before the per-section count is
            // reset or any row is touched.
            var sectionData = amt.LineReference[kesKey];
            if (sectionData == null)
            {
                ams.Messages.Add(new CategoryIsNotFoundShape(kesKey));
                return;
            }
            // Only a changeable section may bring its own gore data. Otherwise, or when it brings
            // none, the rasterizer's shared amp is used, so gore is never null below.
            IGoreDataRef gore = sectionData.IsGoreKnitting ? sectionData.GoreDataForMainLine : amp;
            if (gore == null)
            {
                gore = amp;
            }
            // Resets this section's count of patterned border rows. Each lower or upper border row
            // that starts the pattern raises it, and a row is patterned only while the count is
            // below the section width, so at most Width rows get the pattern across both border
            // passes.
            amq[sectionData.Key] = 0;
            // Stays empty unless a fabric element yields a module; with an empty key no
            // FormModuleKey is written for this section below.
            var sectionModuleKey = FKey16.Empty;
            if (!gore.IsBuildThrough)
            {
                UnionKeyOrId? knittingElementKey = sectionData.KnittingElement;
                if (knittingElementKey.HasValue && !knittingElementKey.Value.IsEmpty)
                {
                    // A null anywhere in this lookup chain leaves the key empty without a message.
                    var knittedElement = ams.ElementCatalog.GetRegionizedElement(knittingElementKey.Value)?.ElementData.Element;
                    if (knittedElement != null)
                    {
                        // A non-fabric element is only reported; the section is still rasterized,
                        // but without a module key.
                        if (knittedElement.KnittingElementType !=
                            KnittingElementTypes.Fabric)
                        {
                            ams.Messages.Add(
                                new ModuleIsNotSimpleFabricException
                                    (sectionData.Key,
                                        knittedElement.KnittingElementType,
                                        knittingElementKey.Value
                                    )
                            );
                        }
                        else
                        {
                            var fabric = knittedElement;

                            var id = knittingElementKey.Value;
                            var gender = id.IsId;
                            var revert = sectionData.OffsetReversed;

                            // The element is looked up again to get its regionized data, passing
                            // the section's OffsetReversed flag.
                            var module = ams.ElementCatalog.GetRegionizedElement(id)?.GetRegionizedData(id, false, revert);

                            if (module == null)
                            {
                                // Reported under the shape key; rasterization goes on without a
                                // module key.
                                ams.Messages.Add(new CategoryIsNotFoundShape(shapeKey));
                            }
                            else
                            {
                                // The element type byte goes to the high byte and 1 to the low
                                // byte; for a type value of 3 this gives 0x0301, which is 769.
                                sectionModuleKey = new FKey16((ushort)(((byte) module.KnittingElementType << 8) | 1));

                                bool isPresented = amr.Contains(sectionModuleKey);

                                if (ams.UseClosingFinishing)
                                {
                                    // KnittingElement was checked to have a value above, so this
                                    // asks whether it refers by key; an id reference is replaced
                                    // with the derived key on the section data itself, so later
                                    // lookups of this section see the key.
                                    if (!sectionData.KnittingElement.GetValueOrDefault().IsKey)
                                    {
                                        sectionData.KnittingElement = new UnionKeyOrId(sectionModuleKey);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Counts down over lower border rows and upper border rows together; the row that
            // brings it to exactly zero gets a RAV stored in its metadata.
            var remainingHeight = gore.NumberOfRowsInGore +
                                  gore.NumberOfRowsAdditional;
            // One-based position of the current source row, advanced by one at the end of each
            // pass.
            var actionPosition = OfsettDefines.KesHorzRowIndex;
            foreach (var source in sources)
            {
                // Each array is read from the row, changed in place and written back with SetOrAdd
                // once the row is done; the write is skipped for any that came back null.
                var frontAction = source.rowData
                    .GetOrDefault(NeedleDataKind.NeedleActionsFront)
                    .AsINeedleActionFrontRw();
                var rearAction = source.rowData
                    .GetOrDefault(NeedleDataKind.NeedleActionsRear)
                    .AsINeedleActionRearRw();

                var frontColor =
                    source.rowData.GetOrDefault(NeedleDataKind.ColorIndexesFront).AsNeedleColorIndexFront();
                var rearColor = source.rowData.GetOrDefault(NeedleDataKind.ColorIndexesRear).AsNeedleColorIndexRear();

                var flags = source.rowData.GetOrDefault(NeedleDataKind.ShapeFlags).AsNeedleShapeFlags();

                // The value 1 marks the pattern as not yet started; it is reset per source row so
                // each border row chooses its own target.
                var checkerboard = OfsettDefines.KesHorzRowIndex;
                // Rows before the last NumberOfRowsInGore positions form the body. With 5 sources
                // and 2 gore rows, positions 1 and 2 are body rows (less than 3) and positions 3
                // to 5 are border rows.
                if (actionPosition < sources.Count - gore.NumberOfRowsInGore)
                {
                    for (var needleIndex = source.First;
                        needleIndex <= source.Last;
                        needleIndex += OfsettDefines.KesHorzRowIndex
                        )
                    {
                        frontAction.Set(needleIndex, NeedleActionId.NeedleUp);
                        rearAction.Set(needleIndex, NeedleActionId.NeedleUp);
                        
                        // Both beds get the same system color key.
                        frontColor.Set(needleIndex, ColorKeyDefinitions.SystemPurlBackRelated.ToKey16());
                        rearColor.Set(needleIndex, ColorKeyDefinitions.SystemPurlBackRelated.ToKey16());

                        // Or-ing keeps any flags the needle already has and adds the part-of-shape
                        // bit.
                        flags.Set(needleIndex, flags.Get(needleIndex) | NeedleShapeFlags.IsPartOfShape);
                        // Both setters receive the row's Y position, or -1 when it has none,
                        // together with the needle index.
                        ams.SetPositionX(source.rowData.PositionYOrMinusOne(), needleIndex);
                        ams.SetPositionY(source.rowData.PositionYOrMinusOne(), needleIndex);
                    }
                }
                else
                {
                    // Evaluated once per row, so the count raised below cannot stop the pattern
                    // partway through a row.
                    var attachOnSave = amq[sectionData.Key] < sectionData.Width;
                    for (var needleIndex = source.First;
                        needleIndex <= source.Last;
                        needleIndex += OfsettDefines.KesHorzRowIndex
                        )
                    {
                        if (gore.SaveFormModule && attachOnSave)
                        {
                            if (checkerboard == OfsettDefines.KesHorzRowIndex)
                            {
                                // On the first needle of a patterned row the target is chosen: the
                                // next needle for the section's first patterned row, the current
                                // needle for later ones. Tracing needles 10 to 13 with a count of
                                // 0: target 11, needle 10 gets None, 11 matches and the target
                                // moves to 12, so 11, 12 and 13 are raised.
                                checkerboard = amq[sectionData.Key] == 0
                                                    ? needleIndex + OfsettDefines.KesHorzRowIndex
                                                    : needleIndex;
                                // Raised once per patterned row, not per needle.
                                amq[sectionData.Key]++;
                            }

                            switch (needleIndex == checkerboard)
                            {
                                case true:
                                    {
                                        frontAction
                                            .Set(needleIndex,
                                                NeedleActionId.NeedleUp);
                                        rearAction
                                            .Set(needleIndex,
                                                NeedleActionId.NeedleUp);

                                        checkerboard += OfsettDefines.KesHorzRowIndex;

                                        break;
                                    }
                                default:
                                    {
                                        frontAction
                                            .Set(needleIndex,
                                                NeedleActionId.None);
                                        rearAction
                                            .Set(needleIndex,
                                                NeedleActionId.None);

                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // Without gore saving, or once Width patterned rows are used up, every
                            // needle in the span is cleared on both beds.
                            frontAction
                                .Set(needleIndex,
                                    NeedleActionId.None);
                            rearAction
                                .Set(needleIndex,
                                    NeedleActionId.None);
                        }
                    }

                    // When this row uses up the last of the border height, it carries its
                    // RAV as metadata for the upper border scan of later sections.
                    if (--remainingHeight == 0)
                    {
                        // The upper border scans read this RAV back from the row below and test
                        // needles against it with J.
                        source.rowData.MetaData.SetCustomMetaData(ActionShape.action, new CustomMetaData() { Value = source });
                    }
                }

                if (flags != null)
                {
                    source.rowData.SetOrAdd(NeedleDataKind.ShapeFlags, flags);
                }
                if (frontAction != null)
                {
                    source.rowData.SetOrAdd(NeedleDataKind.NeedleActionsFront, frontAction);
                }
                if (rearAction != null)
                {
                    source.rowData.SetOrAdd(NeedleDataKind.NeedleActionsRear, rearAction);
                }
                if (frontColor != null)
                {
                    source.rowData.SetOrAdd(NeedleDataKind.ColorIndexesFront, frontColor);
                }
                if (rearColor != null)
                {
                    source.rowData.SetOrAdd(NeedleDataKind.ColorIndexesRear, rearColor);
                }

                actionPosition += OfsettDefines.KesHorzRowIndex;
            }
            // Метка секции для формирования модуля (при отстуствии работ в отлину закрепления панели) 
            if (gore.NumberOfRowsAdditional == 0 && sectionModuleKey != FKey16.Empty)
            {
                // Needs a non-empty sources list; Last throws InvalidOperationException on an
                // empty one.
                var lastSrc = sources.Last();
                var moduleKeySource =
                    lastSrc.rowData.GetOrDefault(NeedleDataKind.FormModuleKey).AsINeedleModuleKeyRw();
                // Covers the RAV's whole line range, FirstOfLine to LastOfLine, not only its First
                // to Last span.
                for (var needleIndex = lastSrc.FirstOfLine; needleIndex <= lastSrc.LastOfLine; needleIndex += OfsettDefines.KesHorzRowIndex)
                {
                    moduleKeySource.Set(needleIndex, sectionModuleKey);
                }

                lastSrc.rowData.SetOrAdd(NeedleDataKind.FormModuleKey, moduleKeySource);
            }
            var upperBorderHeight = gore.NumberOfRowsAdditional;
            var indexationOffset = OfsettDefines.KesHorzRowIndex;
            if (upperBorderHeight > 0)
            {
                var top = sources.Last();
                var width = sectionData.Width;
                // Upper rows start just above the top source row. With top at Y 7 and two
                // additional rows, rows 8 and 9 are processed.
                var offset = top.rowData.PositionYOrMinusOne() + indexationOffset;
                var start = offset;
                while (start < offset + upperBorderHeight)
                {
                    // rows and actions
                    if (start >= targetModule.NrOfRows)
                    {
                        // A row past the module's end is added by inserting one row at the last
                        // index with needle and control data copied; the new row's actions are
                        // then set and its metadata entry is created empty.
                        IRowData[] newRows = targetModule.InsertRows(
                            targetModule.NrOfRows - OfsettDefines.KesHorzRowIndex,
                            OfsettDefines.KesHorzRowIndex,
                            insertAbove: OfsettDefines.YesTrue,
                            copyNeedleData: OfsettDefines.YesTrue,
                            copyControlData: OfsettDefines.YesTrue);
                        IRowData row = targetModule.Rows.ElementAt(start);

                        var frontAction =
                            row.GetOrDefault(NeedleDataKind.NeedleActionsFront).AsINeedleActionFrontRw();
                        var rearAction = row.GetOrDefault(NeedleDataKind.NeedleActionsRear).AsINeedleActionRearRw();
                        frontAction.Assign(offset, frontAction[offset], (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                        rearAction.Assign(offset, rearAction[offset], (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                        row.SetOrAdd(NeedleDataKind.NeedleActionsFront, frontAction);
                        row.SetOrAdd(NeedleDataKind.NeedleActionsRear, rearAction);

                        row.MetaData.SetCustomMetaData(ActionShape.action, new CustomMetaData());
                    }
                    else
                    {
                        // An existing row gets an empty metadata entry, replacing any RAV it held,
                        // until the countdown below may store one.
                        targetModule.Rows.ElementAt(start).MetaData.SetCustomMetaData(ActionShape.action, new CustomMetaData());
                    }

                    IRowData currentRow = targetModule.Rows.ElementAt(start);
                    var frontActionTop = currentRow.GetOrDefault(NeedleDataKind.NeedleActionsFront).AsINeedleActionFrontRw();
                    // Needs start to be at least 1; with a top Y of -1, offset is 0 and this asks
                    // ElementAt for index -1, which it rejects.
                    IRowData prevRow = targetModule.Rows.ElementAt(start - OfsettDefines.KesHorzRowIndex);
                    var prevFrontActionTop = prevRow.GetOrDefault(NeedleDataKind.NeedleActionsFront).AsINeedleActionFrontRw();
                    var prevModuleKeyTop = prevRow.GetOrDefault(NeedleDataKind.FormModuleKey).AsINeedleModuleKeyRw();

                    // The scans below change top's startIndex and endIndex through this alias.
                    RAV currentSrc = top;

                    int startIndx;
                    var isLower = false;

                    // A range whose start lies before its end is widened outward: the start moves
                    // left over free needles and the end moves right over working ones.
                    if (currentSrc.startIndex < currentSrc.endIndex)
                    {
                        // The left scan stops at needle 0, at a needle the previous row moves to
                        // the front, or where the RAV stored on the previous row passes its J test
                        // for the needle just left of start.
                        while (
                            frontActionTop[currentSrc.startIndex - OfsettDefines.KesHorzRowIndex] == OfsettDefines.NeedleFree &&
                            prevFrontActionTop[currentSrc.startIndex - OfsettDefines.KesStitchByStitchIndex] != OfsettDefines.MoveToFront &&
                            currentSrc.startIndex > OfsettDefines.PointRowIndex
                            )
                        {
                            CustomMetaData cms = prevRow.MetaData.GetCustomMetaData(ActionShape.action);
                            if (cms != null)
                            {
                                RAV es = (RAV)cms.Value;
                                if (es.J(currentSrc.startIndex - OfsettDefines.DistPurlsKnittingIndex))
                                {
                                    break;
                                }
                            }
                            // Note that currentSrc is the same RAV as top, so the
                            // widened range carries over to the following border rows.
                            currentSrc.startIndex -= OfsettDefines.KesHorzRowIndex;
                        }

                        var index = currentSrc.endIndex;
                        // The right scan walks while this row's needle works and the previous row
                        // did not move it to the rear, setting endIndex to each needle it passes;
                        // it also stops where the previous row's stored RAV passes its J test.
                        while (frontActionTop[index] == OfsettDefines.NeedleAtWork &&
                               prevFrontActionTop[index] != OfsettDefines.MoveToRear &&
                               index < targetModule.NrOfNeedles)
                        {
                            CustomMetaData cms = prevRow.MetaData.GetCustomMetaData(ActionShape.action);
                            if (cms != null)
                            {
                                RAV es = (RAV)cms.Value;
                                if (es.J(index))
                                {
                                    break;
                                }
                            }
                            currentSrc.endIndex = index;
                            index += OfsettDefines.KesHorzRowIndex;
                        }

                    }
                    else
                    {
                        // When start is not before end the scans run the other way: start moves up
                        // over working needles and end moves down over free ones, with the same
                        // stops. isLower records this for the side test below.
                        isLower = true;
                        startIndx = currentSrc.startIndex;

                        while (frontActionTop[startIndx] == OfsettDefines.NeedleAtWork &&
                               prevFrontActionTop[startIndx] != OfsettDefines.MoveToRear &&
                               startIndx < targetModule.NrOfNeedles
                        )
                        {
                            CustomMetaData cms = prevRow.MetaData.GetCustomMetaData(ActionShape.action);
                            if (cms != null)
                            {
                                RAV es = (RAV)cms.Value;
                                if (es.J(startIndx))
                                {
                                    break;
                                }
                            }
                            currentSrc.startIndex = startIndx;
                            startIndx += OfsettDefines.KesHorzRowIndex;
                        }

                        while (frontActionTop[currentSrc.endIndex - OfsettDefines.KesHorzRowIndex] == OfsettDefines.NeedleFree &&
                               prevFrontActionTop[currentSrc.endIndex - OfsettDefines.KesStitchByStitchIndex] != OfsettDefines.MoveToFront && currentSrc.endIndex > OfsettDefines.PointRowIndex)
                        {
                            CustomMetaData cms =
                                prevRow.MetaData.GetCustomMetaData(ActionShape.action);
                            if (cms != null)
                            {
                                RAV es = (RAV)cms.Value;
                                if (es.J(currentSrc.endIndex - OfsettDefines.DistPurlsKnittingIndex))
                                {
                                    break;
                                }
                            }
                            currentSrc.endIndex -= OfsettDefines.KesHorzRowIndex;
                        }
                    }

                    // These re-read the current row after the scans; all three arrays are written
                    // back after the needle loop.
                    var frontActionBottom = currentRow.GetOrDefault(NeedleDataKind.NeedleActionsFront).AsINeedleActionFrontRw();
                    var rearActionBottom = currentRow.GetOrDefault(NeedleDataKind.NeedleActionsRear).AsINeedleActionRearRw();
                    var moduleKeyBottom = currentRow.GetOrDefault(NeedleDataKind.FormModuleKey).AsINeedleModuleKeyRw();
                    // True for the topmost upper row; in the Y 7 example, row 9.
                    var lastLine = start == offset + upperBorderHeight - OfsettDefines.KesHorzRowIndex;
                    var checkerboardIndex = OfsettDefines.KesHorzRowIndex;
                    // Checked once per upper row against the same per-section count the lower rows
                    // used.
                    var attachOnSave = amq[sectionData.Key] < width;

                    for (var needle = currentSrc.First; needle <= currentSrc.Last; needle += OfsettDefines.KesHorzRowIndex)
                    {
                        // The section key goes only on the last upper row, and there only on
                        // needles the range's J test accepts.
                        if (sectionModuleKey != FKey16.Empty && lastLine)
                        {
                            if (currentSrc.J(needle))
                            {
                                moduleKeyBottom.Set(needle, sectionModuleKey);
                            }
                        }

                        // A key on the row below moves up into this row and is cleared there, so
                        // keys climb one row per upper row; this runs after the section key is
                        // set, so a moved key overwrites it on the same needle.
                        var prevModuleKey = prevModuleKeyTop.Get(needle);
                        if (prevModuleKey.Key != 0)
                        {
                            moduleKeyBottom.Set(needle, prevModuleKey);
                            prevModuleKeyTop.Set(needle, FKey16.Empty);
                        }

                        if (gore.SaveFormModule && attachOnSave)
                        {
                            // The alternating pattern applies only to needles on the section's
                            // side of top. Below Last counts when the scan ran lower, and from
                            // First up counts otherwise.
                            if (isLower && needle < top.Last || !isLower && needle >= top.First)
                            {
                                if (checkerboardIndex == OfsettDefines.KesHorzRowIndex)
                                {
                                    // Same target rule as in the lower border rows, with the count
                                    // raised once per row.
                                    checkerboardIndex = amq[sectionData.Key] == 0
                                        ? needle + OfsettDefines.KesHorzRowIndex
                                        : needle;
                                    var key = amq[sectionData.Key];
                                    amq[sectionData.Key] = ++key;
                                }

                                if (needle == checkerboardIndex)
                                {
                                    // On the target needle only a free needle is changed, to the
                                    // empty action; a busy needle keeps its action.
                                    if (frontActionBottom[needle] == OfsettDefines.NeedleFree)
                                    {
                                        frontActionBottom.Set(needle, (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                                        rearActionBottom.Set(needle, (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                                    }
                                    checkerboardIndex += OfsettDefines.KesHorzRowIndex;
                                    continue;
                                }

                                // Off-target needles that are busy keep their action; free ones
                                // get the system free action on both beds.
                                if (frontActionBottom[needle] != OfsettDefines.NeedleFree)
                                {
                                    continue;
                                }
                                frontActionBottom.Set(needle, (NeedleActionId)OfsettDefines.SystemNeedleFreeAction);
                                rearActionBottom.Set(needle, (NeedleActionId)OfsettDefines.SystemNeedleFreeAction);
                                continue;
                            }
                        }

                        // Needles off the section's side, or in rows without the pattern, get the
                        // empty action on both beds when free.
                        if (frontActionBottom[needle] != OfsettDefines.NeedleFree)
                        {
                            continue;
                        }

                        frontActionBottom.Set(needle,
                            (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                        rearActionBottom.Set(needle,
                            (NeedleActionId)OfsettDefines.SystemNeedleEmptyAction);
                    }

                    // Shares the countdown with the lower rows; the row reaching zero stores top,
                    // with its widened range, for later sections' scans.
                    if (--remainingHeight == 0)
                    {
                        currentRow.MetaData.SetCustomMetaData(ActionShape.action,
                            new CustomMetaData() { Value = top });
                    }

                    if (frontActionBottom != null)
                    {
                        currentRow.SetOrAdd(NeedleDataKind.NeedleActionsFront,frontActionBottom);
                    }
                    if (rearActionBottom != null)
                    {
                        currentRow.SetOrAdd(NeedleDataKind.NeedleActionsRear,rearActionBottom);
                    }
                    if (moduleKeyBottom != null)
                    {
                        currentRow.SetOrAdd(NeedleDataKind.FormModuleKey, moduleKeyBottom);
                    }
                    if (prevModuleKeyTop != null)
                    {
                        // The row below is written back as well, because keys moved up were
                        // cleared in it.
                        prevRow.SetOrAdd(NeedleDataKind.FormModuleKey, prevModuleKeyTop);
                    }

                    start += OfsettDefines.KesHorzRowIndex;
                }
            }
        }

        // The action shape piece's names: a step of one row or needle, the first needle, the actions
        // a free, working or transferring needle holds and the system's empty and free actions, the
        // key of a row's action shape metadata, and a needle's part-of-shape flag (the gore bit).
        private static class OfsettDefines
        {
            public const int KesHorzRowIndex = 1;
            public const int KesStitchByStitchIndex = 1;
            public const int PointRowIndex = 0;
            public const int DistPurlsKnittingIndex = 1;
            public const NeedleActionId NeedleFree = NeedleActionId.None;
            public const NeedleActionId NeedleAtWork = NeedleActionId.FrontStitch;
            public const NeedleActionId MoveToFront = NeedleActionId.RearTransfer;
            public const NeedleActionId MoveToRear = NeedleActionId.FrontTransfer;
            /// <summary>
            /// Both system actions are held as bytes and cast back to NeedleActionId where they are
            /// used.
            /// </summary>
            public const byte SystemNeedleEmptyAction = (byte)NeedleActionId.EmptyOrNANot;
            public const byte SystemNeedleFreeAction = (byte)NeedleActionId.None;
            public const bool YesTrue = true;
        }

        /// <summary>
        /// Its single member is the key of the row metadata entry that holds a RAV.
        /// </summary>
        private enum ActionShape
        {
            action
        }

        private static class NeedleShapeFlags
        {
            /// <summary>
            /// Built from no flags with the gore bit set; the body rows or it into each needle's
            /// flags.
            /// </summary>
            public static readonly ShapeFlags IsPartOfShape = ShapeFlags.None.SetGore(true);
        }
    }
}
