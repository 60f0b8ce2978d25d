/*
 * Resolves the widening key, overlap flags and overlap value for a single shape line, paints two
 * kinds of fill band around a rasterized shape, and runs the rasterization that builds the cell
 * grid those bands read. Line settings resolve in a fixed order: the shape line's own reference,
 * then the matching line-table entry, then the defaults from GQX.J(BZZ.J(this)). Each fill method
 * first resolves an element or needle action into a closure object, then walks the grid amy over
 * rows amw..amx and columns amj.X..amk.X. actb sets amy, amw, amx, amj and amk, which both fill
 * methods read.
 */
namespace A
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        /// <summary>
        /// Returns early with a CUJ.J-derived flag, usually after adding an evidence message, when
        /// any lookup fails. The ref outputs are written only as far as the method gets:
        /// wideningKey once the element data resolves, then flags and overlap. shapeLine stays null
        /// only when the first lookup fails.
        /// </summary>
        private bool WH(ushort lineKey, ref FKey16 wideningKey, ref ShapeFlags flags, ref ushort overlap, ref bool isStart, out ITableItemRefShapeLine shapeLine)
        {
            // lineKey itself is reported, because there is no shape line yet to take a key from.
            FVV lineState = this.FindLine(lineKey);
            if (lineState == null)
            {
                shapeLine = null;
                IHX.J(this.ams.EvidenceMessages, new ZMJ(lineKey, this.TableDirection));
                return CUJ.J(60248) != 0;
            }
            // Each later lookup starts from the shape line taken from the state found above.
            shapeLine = HEZ.J(lineState);
            // The shape line must also have a LineTable entry, because every setting below falls
            // back to that entry.
            ITableItemRefShapeLine tableLine = WEZ.J(CEZ.J(this.ams).LineTable, shapeLine);
            if (tableLine == null)
            {
                List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                // The message key is built by CTZ.J from the shape line's IAX.J and TEZ.J values,
                // not from lineKey.
                Key16 key = CTZ.J(IAX.J(shapeLine), TEZ.J(shapeLine), (ushort)CUJ.J(60252));
                IHX.J(messages, new ZMJ(key.Key, this.TableDirection));
                return CUJ.J(60256) != 0;
            }
            // Last fallback for the widening id, the overlap width and the overlap value.
            IDefaultShapeLineValues defaults = GQX.J(BZZ.J(this));
            // Two JTZ.J kinds of the shape line pass directly. Any other nonzero kind returns, and
            // a zero kind passes only when the table line's kind matches a third constant.
            if ((byte)JTZ.J(shapeLine) != CUJ.J(60260) && (byte)JTZ.J(shapeLine) != CUJ.J(60264))
            {
                if (JTZ.J(shapeLine) != 0)
                {
                    return CUJ.J(60268) != 0;
                }
                if ((byte)JTZ.J(tableLine) != CUJ.J(60272))
                {
                    return CUJ.J(60276) != 0;
                }
            }
            // Set only here, so the returns above leave the caller's isStart untouched. It picks
            // the TMX.J references or the EMX.J references.
            isStart = (byte)JTZ.J(shapeLine) == CUJ.J(60280);
            if (isStart)
            {
                // wideningRef records which line supplied the id and stays null when the defaults
                // supply it. The write-back below relies on that.
                IMultiStepWideningRef wideningRef = null;
                UnionKeyOrId wideningId = default(UnionKeyOrId);
                bool resolved = false;
                Nullable<UnionKeyOrId> candidate = RMX.J(TMX.J(shapeLine));
                // A candidate counts only when it has a value and JCT.J rejects it, so a present
                // but JCT-matching id falls through to the next source.
                if (JMX.J(ref candidate))
                {
                    wideningId = AMX.J(ref candidate);
                    if (!JCT.J(ref wideningId))
                    {
                        wideningRef = TMX.J(shapeLine);
                        resolved = true;
                    }
                }
                if (!resolved)
                {
                    candidate = RMX.J(TMX.J(tableLine));
                    if (JMX.J(ref candidate))
                    {
                        wideningId = AMX.J(ref candidate);
                        if (!JCT.J(ref wideningId))
                        {
                            wideningRef = TMX.J(tableLine);
                            resolved = true;
                        }
                    }
                }
                if (!resolved)
                {
                    // If the default id also matches JCT.J, the method returns before wideningKey
                    // is written.
                    wideningId = KQX.J(defaults);
                    if (JCT.J(ref wideningId))
                    {
                        return CUJ.J(60284) != 0;
                    }
                }
                RegionizedElementEntry redirect = NLZ.J(this.ams).GetRegionizedElement(wideningId);
                // The entry, its ElementData and a matching MLT.J kind are all required. The CMJ
                // message pairs the shape line's key with the id that failed.
                if (redirect == null || redirect.ElementData == null || (int)MLT.J(redirect.ElementData) != CUJ.J(60288))
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new CMJ(key.Key, wideningId));
                    return CUJ.J(60292) != 0;
                }
                // This second lookup uses the shape line's IAX.J key, not lineKey. Its ELZ.J value
                // goes into GetRegionizedData together with LEZ.J(ams).
                FVV wideningLineState = this.FindLine(IAX.J(shapeLine));
                if (wideningLineState == null)
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new ZMJ(key.Key, this.TableDirection));
                    return CUJ.J(60296) != 0;
                }
                IRegionizedKnittingElementData wideningData = redirect.GetRegionizedData(wideningId, LEZ.J(this.ams), ELZ.J(wideningLineState));
                if (wideningData == null)
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new TMJ(key.Key, wideningId));
                    return CUJ.J(60300) != 0;
                }
                // wideningKey is written only after every check above has passed.
                wideningKey = QMT.J(EFT.J(wideningData));
                // When ZLZ.J(ams) and RUT.J(id) both hold, the resolved key is stored back into
                // whichever source supplied the id: the line reference through MBX.J, or the
                // defaults through RBX.J.
                if (ZLZ.J(this.ams) && RUT.J(ref wideningId))
                {
                    if (wideningRef != null)
                    {
                        MBX.J(wideningRef, new Nullable<UnionKeyOrId>(MBJ.J(wideningKey)));
                    }
                    else
                    {
                        RBX.J(defaults, MBJ.J(wideningKey));
                    }
                }
            }
            else
            {
                // Mirrors the start branch, but uses EMX.J, ZMX.J, OQX.J defaults and GBX.J/JBX.J
                // write-back. A change to one branch needs the same change in the other.
                IWideningRef wideningRef = null;
                UnionKeyOrId wideningId = default(UnionKeyOrId);
                bool resolved = false;
                Nullable<UnionKeyOrId> candidate = ZMX.J(EMX.J(shapeLine));
                if (JMX.J(ref candidate))
                {
                    wideningId = AMX.J(ref candidate);
                    if (!JCT.J(ref wideningId))
                    {
                        wideningRef = EMX.J(shapeLine);
                        resolved = true;
                    }
                }
                if (!resolved)
                {
                    candidate = ZMX.J(EMX.J(tableLine));
                    if (JMX.J(ref candidate))
                    {
                        wideningId = AMX.J(ref candidate);
                        if (!JCT.J(ref wideningId))
                        {
                            wideningRef = EMX.J(tableLine);
                            resolved = true;
                        }
                    }
                }
                if (!resolved)
                {
                    wideningId = OQX.J(defaults);
                    if (JCT.J(ref wideningId))
                    {
                        return CUJ.J(60304) != 0;
                    }
                }
                RegionizedElementEntry redirect = NLZ.J(this.ams).GetRegionizedElement(wideningId);
                if (redirect == null || redirect.ElementData == null || (int)MLT.J(redirect.ElementData) != CUJ.J(60308))
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new CMJ(key.Key, wideningId));
                    return CUJ.J(60312) != 0;
                }
                FVV wideningLineState = this.FindLine(IAX.J(shapeLine));
                if (wideningLineState == null)
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new ZMJ(key.Key, this.TableDirection));
                    return CUJ.J(60316) != 0;
                }
                IRegionizedKnittingElementData wideningData = redirect.GetRegionizedData(wideningId, LEZ.J(this.ams), ELZ.J(wideningLineState));
                if (wideningData == null)
                {
                    List<EvidenceMessage> messages = this.ams.EvidenceMessages;
                    Key16 key = IAX.J(shapeLine);
                    IHX.J(messages, new TMJ(key.Key, wideningId));
                    return CUJ.J(60320) != 0;
                }
                wideningKey = QMT.J(EFT.J(wideningData));
                if (ZLZ.J(this.ams) && RUT.J(ref wideningId))
                {
                    if (wideningRef != null)
                    {
                        GBX.J(wideningRef, new Nullable<UnionKeyOrId>(MBJ.J(wideningKey)));
                    }
                    else
                    {
                        JBX.J(defaults, MBJ.J(wideningKey));
                    }
                }
            }
            // Start and non-start lines both read the overlap width from the EMX.J reference. The
            // order is shape line, then table line, then defaults, and ZPX.J merges the result
            // into the caller's flags.
            Nullable<ShapeOverlapWidthWidening> overlapWidth = PIZ.J(EMX.J(shapeLine));
            if (AIZ.J(ref overlapWidth))
            {
                flags = ZPX.J(flags, CIZ.J(ref overlapWidth));
            }
            else
            {
                overlapWidth = PIZ.J(EMX.J(tableLine));
                if (AIZ.J(ref overlapWidth))
                {
                    flags = ZPX.J(flags, CIZ.J(ref overlapWidth));
                }
                else
                {
                    flags = ZPX.J(flags, HIZ.J(defaults));
                }
            }
            // Same three-step order for the overlap value, with WHN.J testing whether the nullable
            // is set.
            Nullable<ushort> overlapValue = WIZ.J(EMX.J(shapeLine));
            if (WHN.J(ref overlapValue))
            {
                overlap = FLZ.J(ref overlapValue);
            }
            else
            {
                overlapValue = WIZ.J(EMX.J(tableLine));
                if (WHN.J(ref overlapValue))
                {
                    overlap = FLZ.J(ref overlapValue);
                }
                else
                {
                    overlap = BLZ.J(defaults);
                }
            }
            // Reached only when wideningKey, flags and overlap have all been assigned.
            return CUJ.J(60324) != 0;
        }

        /// <summary>
        /// Paints a band just inside the shape's edges: leftWidth cells after each entry into a
        /// run, rightWidth cells before each exit, and YIZ/JIZ cells from a run's first and last
        /// rows in each column. It paints nothing when the fill element can't be resolved.
        /// </summary>
        private void WH(IShapeElementFillOptionsRef fillOptions)
        {
            // The OAV instance carries the resolved fill state for the three callbacks built
            // below, so every field must be set before the grid walk.
            RasterizeShapeElement.OAV fill = new RasterizeShapeElement.OAV();
            fill.ecs = this;
            fill.form = PEZ.J(this.ams);
            fill.zIndex = OZZ.J(this.amt);
            // A zero z-index from amt is replaced by a fixed value.
            if (fill.zIndex == 0)
            {
                fill.zIndex = CUJ.J(60328);
            }
            // The widths are scaled only when LEZ.J(ams) holds. That same flag also selects the
            // regionized data variant below.
            int leftWidth = !LEZ.J(this.ams) ? XIZ.J(fillOptions) : (XIZ.J(fillOptions) * CUJ.J(60332));
            int rightWidth = !LEZ.J(this.ams) ? DIZ.J(fillOptions) : (DIZ.J(fillOptions) * CUJ.J(60336));
            fill.colorKey = TIZ.J(fillOptions);
            fill.keRow = null;
            fill.keKey = IQR.J();
            fill.na = null;
            UnionKeyOrId elementId = HKX.J(fillOptions);
            // The element resolves first as a regionized element. Only when none exists is its
            // QFT.J text used as a needle action name.
            if (!JCT.J(ref elementId))
            {
                RegionizedElementEntry redirect = NLZ.J(this.ams).GetRegionizedElement(HKX.J(fillOptions));
                if (redirect != null)
                {
                    IRegionizedKnittingElementData elementData = redirect.GetRegionizedData(HKX.J(fillOptions), LEZ.J(this.ams), CUJ.J(60340) != 0);
                    // The data is rejected, with an IMJ message, only when all three tests fail.
                    // The third test can pass only while LEZ.J(ams) holds.
                    if (MHX.J(VLT.J(elementData)) != CUJ.J(60344)
                        && UET.J(VLT.J(elementData)) != CUJ.J(60348)
                        && (UET.J(VLT.J(elementData)) != CUJ.J(60352) || !LEZ.J(this.ams)))
                    {
                        IHX.J(this.ams.EvidenceMessages, new IMJ(this.TableDirection, HKX.J(fillOptions)));
                        return;
                    }
                    // First throws InvalidOperationException when LUT.J yields no rows.
                    fill.keRow = LUT.J(VLT.J(elementData)).First<IRowData>();
                    fill.keKey = QMT.J(EFT.J(elementData));
                    // Same write-back rule as for line widenings: under ZLZ.J(ams), an id accepted
                    // by RUT.J is replaced with the resolved key.
                    if (ZLZ.J(this.ams))
                    {
                        elementId = HKX.J(fillOptions);
                        if (RUT.J(ref elementId))
                        {
                            PBX.J(fillOptions, MBJ.J(fill.keKey));
                        }
                    }
                }
                else
                {
                    ElementCatalog elements = NLZ.J(this.ams);
                    elementId = HKX.J(fillOptions);
                    NeedleActionEntry productData = elements.GetNeedleAction(QFT.J(ref elementId).ToString());
                    if (productData != null)
                    {
                        // keRow and na are set in exclusive branches, so at most one of the
                        // product and knitting-element callbacks runs per cell. The colour
                        // callback runs on its own whenever colorKey.Key is nonzero.
                        fill.na = AFN.J(productData.FrontAction, productData.RearAction);
                    }
                    else
                    {
                        IHX.J(this.ams.EvidenceMessages, new LMJ(this.TableDirection));
                        return;
                    }
                }
            }
            Action<int, int> applyProduct = new Action<int, int>(fill.J);
            Action<int, int> applyKnittingElement = new Action<int, int>(fill.WH);
            Action<int, int> applyColor = new Action<int, int>(fill.HH);
            // inside restarts for each row and follows isInside across the columns, so each change
            // marks an edge of an inside run.
            for (int row = this.amw; row <= this.amx; row += CUJ.J(60420))
            {
                bool inside = CUJ.J(60356) != 0;
                for (int column = this.amj.X; column <= this.amk.X; column += CUJ.J(60408))
                {
                    GVV cell = RIZ.J(this.amy, row, column);
                    // This is the only place the cell is read through RIZ.J; every other read uses
                    // the amy indexer.
                    if (cell.isInside != inside)
                    {
                        inside = cell.isInside;
                        if (inside)
                        {
                            // Entering a run, inside cells are painted toward higher columns from
                            // the entry column for up to leftWidth cells. The loop stops at the
                            // first outside cell, and columns past amk.X are skipped, not broken
                            // on.
                            for (int k = column; k < (column + leftWidth); k += CUJ.J(60360))
                            {
                                if (k <= this.amk.X)
                                {
                                    if (!this.amy[row, k].isInside)
                                    {
                                        break;
                                    }
                                    if (fill.colorKey.Key != 0)
                                    {
                                        VIZ.J(applyColor, row, k);
                                    }
                                    if (fill.na != null)
                                    {
                                        VIZ.J(applyProduct, row, k);
                                    }
                                    if (fill.keRow != null)
                                    {
                                        VIZ.J(applyKnittingElement, row, k);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Leaving a run, inside cells are painted toward lower columns from
                            // before the exit column for up to rightWidth cells. The loop stops at
                            // the first outside cell, and columns below amj.X are skipped.
                            for (int k = column - CUJ.J(60364); k > (column - CUJ.J(60372) - rightWidth); k -= CUJ.J(60368))
                            {
                                if (k >= this.amj.X)
                                {
                                    if (!this.amy[row, k].isInside)
                                    {
                                        break;
                                    }
                                    if (fill.colorKey.Key != 0)
                                    {
                                        VIZ.J(applyColor, row, k);
                                    }
                                    if (fill.na != null)
                                    {
                                        VIZ.J(applyProduct, row, k);
                                    }
                                    if (fill.keRow != null)
                                    {
                                        VIZ.J(applyKnittingElement, row, k);
                                    }
                                }
                            }
                        }
                    }

                    if (cell.isInside)
                    {
                        // Vertical bands are added only for cells at a run's first row in this
                        // column, meaning the previous row lies before amj.Y or is outside.
                        if (YIZ.J(fillOptions) > CUJ.J(60376))
                        {
                            if ((row - CUJ.J(60380)) < this.amj.Y || !this.amy[row - CUJ.J(60384), column].isInside)
                            {
                                // Paints toward higher rows for up to YIZ.J cells and stops at the
                                // first outside cell.
                                for (int k = row; k < (row + YIZ.J(fillOptions)); k += CUJ.J(60388))
                                {
                                    if (!this.amy[k, column].isInside)
                                    {
                                        break;
                                    }
                                    if (fill.colorKey.Key != 0)
                                    {
                                        VIZ.J(applyColor, k, column);
                                    }
                                    if (fill.na != null)
                                    {
                                        VIZ.J(applyProduct, k, column);
                                    }
                                    if (fill.keRow != null)
                                    {
                                        VIZ.J(applyKnittingElement, k, column);
                                    }
                                }
                            }
                        }
                        if (JIZ.J(fillOptions) > CUJ.J(60392))
                        {
                            // Only a run's last row in the column gets the JIZ.J band. The
                            // continue skips that band and ends this column's work, since nothing
                            // follows it.
                            if (((row + CUJ.J(60396)) <= this.amk.Y) && this.amy[row + CUJ.J(60400), column].isInside)
                            {
                                continue;
                            }
                            // Paints toward lower rows for up to JIZ.J cells and stops at the
                            // first outside cell.
                            for (int k = row; k > (row - JIZ.J(fillOptions)); k -= CUJ.J(60404))
                            {
                                if (!this.amy[k, column].isInside)
                                {
                                    break;
                                }
                                if (fill.colorKey.Key != 0)
                                {
                                    VIZ.J(applyColor, k, column);
                                }
                                if (fill.na != null)
                                {
                                    VIZ.J(applyProduct, k, column);
                                }
                                if (fill.keRow != null)
                                {
                                    VIZ.J(applyKnittingElement, k, column);
                                }
                            }
                        }
                    }
                }
                // A run that reaches amk.X never produces a leaving transition, so its right band
                // is painted here, from amk.X toward lower columns.
                if (inside)
                {
                    if (DIZ.J(fillOptions) > CUJ.J(60412))
                    {
                        for (int k = this.amk.X; k > (this.amk.X - rightWidth); k -= CUJ.J(60416))
                        {
                            if (k >= this.amj.X)
                            {
                                if (!this.amy[row, k].isInside)
                                {
                                    break;
                                }
                                if (fill.colorKey.Key != 0)
                                {
                                    VIZ.J(applyColor, row, k);
                                }
                                if (fill.na != null)
                                {
                                    VIZ.J(applyProduct, row, k);
                                }
                                if (fill.keRow != null)
                                {
                                    VIZ.J(applyKnittingElement, row, k);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints a halo just outside the shape. Around each inside cell it visits a rectangle of
        /// leftWidth/rightWidth columns and YIZ/JIZ rows, and only outside cells are passed to the
        /// callbacks. The setup matches the inner fill.
        /// </summary>
        private void HH(IShapeElementFillOptionsRef fillOptions)
        {
            // BAV holds the same resolved state as OAV in the inner fill, filled the same way.
            RasterizeShapeElement.BAV fill = new RasterizeShapeElement.BAV();
            fill.ect = this;
            fill.form = PEZ.J(this.ams);
            fill.zIndex = OZZ.J(this.amt);
            if (fill.zIndex == 0)
            {
                fill.zIndex = CUJ.J(60424);
            }
            int leftWidth = !LEZ.J(this.ams) ? XIZ.J(fillOptions) : (XIZ.J(fillOptions) * CUJ.J(60428));
            int rightWidth = !LEZ.J(this.ams) ? DIZ.J(fillOptions) : (DIZ.J(fillOptions) * CUJ.J(60432));
            fill.colorKey = TIZ.J(fillOptions);
            fill.keRow = null;
            fill.keKey = IQR.J();
            fill.na = null;
            UnionKeyOrId elementId = HKX.J(fillOptions);
            if (!JCT.J(ref elementId))
            {
                RegionizedElementEntry redirect = NLZ.J(this.ams).GetRegionizedElement(HKX.J(fillOptions));
                if (redirect != null)
                {
                    IRegionizedKnittingElementData elementData = redirect.GetRegionizedData(HKX.J(fillOptions), LEZ.J(this.ams), CUJ.J(60436) != 0);
                    if (MHX.J(VLT.J(elementData)) != CUJ.J(60440)
                        && UET.J(VLT.J(elementData)) != CUJ.J(60444)
                        && (UET.J(VLT.J(elementData)) != CUJ.J(60448) || !LEZ.J(this.ams)))
                    {
                        IHX.J(this.ams.EvidenceMessages, new IMJ(this.TableDirection, HKX.J(fillOptions)));
                        return;
                    }
                    fill.keRow = LUT.J(VLT.J(elementData)).First<IRowData>();
                    fill.keKey = QMT.J(EFT.J(elementData));
                    if (ZLZ.J(this.ams))
                    {
                        elementId = HKX.J(fillOptions);
                        if (RUT.J(ref elementId))
                        {
                            PBX.J(fillOptions, MBJ.J(fill.keKey));
                        }
                    }
                }
                else
                {
                    ElementCatalog elements = NLZ.J(this.ams);
                    elementId = HKX.J(fillOptions);
                    NeedleActionEntry productData = elements.GetNeedleAction(QFT.J(ref elementId).ToString());
                    if (productData != null)
                    {
                        fill.na = AFN.J(productData.FrontAction, productData.RearAction);
                    }
                    else
                    {
                        IHX.J(this.ams.EvidenceMessages, new LMJ(this.TableDirection));
                        return;
                    }
                }
            }
            Action<int, int> applyProduct = new Action<int, int>(fill.J);
            Action<int, int> applyKnittingElement = new Action<int, int>(fill.WH);
            Action<int, int> applyColor = new Action<int, int>(fill.HH);
            for (int row = this.amw; row <= this.amx; row += CUJ.J(60480))
            {
                for (int column = this.amj.X; column <= this.amk.X; column += CUJ.J(60476))
                {
                    if (this.amy[row, column].isInside)
                    {
                        // Here JIZ.J extends toward higher rows and YIZ.J toward lower rows, the
                        // reverse of the inner fill, so each band lies past the edge the inner
                        // band starts from.
                        int lastRow = row + JIZ.J(fillOptions);
                        int firstRow = row - YIZ.J(fillOptions);
                        // Example: with GLZ.J(ams) at 100, row 98 and JIZ.J at 5, lastRow becomes
                        // 103 and is clamped to 99. Columns are clamped the same way against
                        // BEZ.J(ams).
                        if (lastRow >= GLZ.J(this.ams))
                        {
                            lastRow = GLZ.J(this.ams) - 1;
                        }
                        if (firstRow < CUJ.J(60452))
                        {
                            firstRow = CUJ.J(60456);
                        }
                        int firstColumn = column - leftWidth;
                        int lastColumn = column + rightWidth;
                        if (lastColumn >= BEZ.J(this.ams))
                        {
                            lastColumn = BEZ.J(this.ams) - 1;
                        }
                        if (firstColumn < CUJ.J(60460))
                        {
                            firstColumn = CUJ.J(60464);
                        }
                        // Rectangles of neighbouring inside cells overlap, so the callbacks can
                        // run several times for the same outside cell.
                        for (int k = firstRow; k <= lastRow; k += CUJ.J(60472))
                        {
                            for (int m = firstColumn; m <= lastColumn; m += CUJ.J(60468))
                            {
                                if (!this.amy[k, m].isInside)
                                {
                                    if (fill.colorKey.Key != 0)
                                    {
                                        VIZ.J(applyColor, k, m);
                                    }
                                    if (fill.na != null)
                                    {
                                        VIZ.J(applyProduct, k, m);
                                    }
                                    if (fill.keRow != null)
                                    {
                                        VIZ.J(applyKnittingElement, k, m);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rasterizes the shape through a UDV built from this element's bounds, copies the updated
        /// bounds back, and fills amy, amw and amx. Returns early, without touching the grid, when
        /// the bounds fall below the checked constants.
        /// </summary>
        internal bool actb()
        {
            // Runs before the bounds are copied into the rasterizer, so any change it makes to
            // them reaches UDV.
            this.AdjustRightLine(CUJ.J(60492) != 0);
            UDV rasterizer = new UDV(this.ams);
            rasterizer.Boundary = this.amm;
            rasterizer.Lowest = this.amj;
            rasterizer.Highest = this.amk;
            rasterizer.Origin = this.aml;
            rasterizer.Direction = this.amn;
            // The FIZ.J mode depends only on ENZ.J(amt).
            if (!ENZ.J(this.amt))
            {
                FIZ.J(rasterizer, (RDV)CUJ.J(60496));
            }
            else
            {
                FIZ.J(rasterizer, (RDV)CUJ.J(60500));
            }
            // amu and amv are added only when their matching getters hold.
            if (this.get_HH())
            {
                rasterizer.Add(this.amu);
            }
            if (this.get_CH())
            {
                rasterizer.Add(this.amv);
            }
            // Add can change the rasterizer's bounds, so all five are copied back before they are
            // checked.
            this.amm = rasterizer.Boundary;
            this.amj = rasterizer.Lowest;
            this.amk = rasterizer.Highest;
            this.aml = rasterizer.Origin;
            this.amn = rasterizer.Direction;
            // An early return here leaves amy, amw and amx as they were.
            if (this.amj.X < CUJ.J(60504) || this.amj.Y < CUJ.J(60508) || this.amk.X < CUJ.J(60512) || this.amk.Y < CUJ.J(60516))
            {
                return CUJ.J(60520) != 0;
            }
            if (EIZ.J((SecurityRights)CUJ.J(60524)))
            {
                rasterizer.J(OVY.J(HUJ.J(70471), ZIZ.J(BZZ.J(this)), HUJ.J(70492)));
            }
            // When get_PH holds and amj.X equals the checked constant, every other element whose
            // get_WH().X is at or beyond this element's X is stretched. Elements at the same X are
            // included.
            if (this.get_PH() && this.amj.X == CUJ.J(60528))
            {
                Position<int> position = this.get_WH();
                int left = position.X;
                RasterizeShapeElement[] elements = CEZ.J(this.ams).GetElements();
                for (int index = CUJ.J(60532); index < elements.Length; index += CUJ.J(60544))
                {
                    RasterizeShapeElement element = elements[index];
                    // ReferenceEquals keeps this element from stretching itself.
                    if (!object.ReferenceEquals(element, this))
                    {
                        Position<int> elementPosition = element.get_WH();
                        if (elementPosition.X >= left)
                        {
                            element.Stretch(new Dimension<int>(CUJ.J(60536), CUJ.J(60540)));
                        }
                    }
                }
            }
            // The grid and row range are rebuilt only when NIZ.J(ams) differs from the constant.
            // Otherwise the previous amy, amw and amx are kept and still go through the adjustment
            // below.
            if ((int)NIZ.J(this.ams) != CUJ.J(60548))
            {
                rasterizer.J(out this.amy, out this.amw, out this.amx, this);
            }
            // amw is passed through LCR.J with a constant, and amx through TAR.J with a value
            // derived from GLZ.J(ams).
            this.amw = LCR.J(CUJ.J(60552), this.amw);
            this.amx = TAR.J(GLZ.J(this.ams) - CUJ.J(60556), this.amx);
            // Lowest and Highest are read again after rasterizer.J, so any change it made reaches
            // amj and amk.
            this.amj = rasterizer.Lowest;
            this.amk = rasterizer.Highest;
            return CUJ.J(60560) != 0;
        }
    }
}
