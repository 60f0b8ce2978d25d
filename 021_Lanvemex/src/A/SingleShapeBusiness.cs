/*
 * Works on the shape elements of a single shape. One method repositions an element's lines about
 * an axis coordinate and rescales matching dimensionings. Another gathers an element's grading
 * points, passes each to IZE.J, records the element's key and hands the element to RWS.J. A third
 * copies an element into a target single shape and remaps its grading point keys through keyMap.
 * The last two create an element and anchor it. Copying and creation share one anchor setup: a
 * reference line is searched at one location, then at a second if the first gives null. The anchor
 * is tied to that line and to the element's first line.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace A
{
    /// <summary>
    /// Single shape function.
    /// </summary>
    internal sealed partial class SingleShapeBusiness : ISingleShapeBusiness
    {
        /// <summary>
        /// Filters the element's lines by isVertical and returns without any change when more lines
        /// than a looked-up limit match. The axis coordinate comes from the first matching line's
        /// position. If no line matches, it comes from the bounding box of all element lines, taken
        /// through XCF.J and IVF.J with the rotation.
        /// </summary>
        internal void J(IShapeElementViewModel shapeElementViewModel, bool isVertical, int rotation)
        {
            SingleShapeBusiness.LZV closure = new SingleShapeBusiness.LZV();
            closure.sourceShapeElementViewModel = shapeElementViewModel;
            double maxX = CUJ.acqt(77724);
            double minX = CUJ.acqt(77732);
            double maxY = CUJ.acqt(77740);
            double minY = CUJ.acqt(77748);
            bool isFirst = (byte)CUJ.J(77756) != 0;
            List<ITableItemShapeLineViewModel> lineViewModelList = Enumerable.ToList<ITableItemShapeLineViewModel>(!isVertical ? Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(closure.sourceShapeElementViewModel), new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.VH)) : Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(closure.sourceShapeElementViewModel), new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.AH)));
            if (XHX.J(lineViewModelList) > CUJ.J(77760))
                return;
            double Y;
            double X;
            if (Enumerable.Any<ITableItemShapeLineViewModel>(lineViewModelList))
            {
                Position<double> position = IWX.J(QWX.J(Enumerable.First<ITableItemShapeLineViewModel>(lineViewModelList)));
                X = XCF.J(position, rotation);
                Y = IVF.J(position, rotation);
            }
            else
            {
                IEnumerator<ITableItemRefShapeLine> enumerator1 = KMX.J(Enumerable.Where<ITableItemRefShapeLine>(JEE.J(closure.sourceShapeElementViewModel), new Func<ITableItemRefShapeLine, bool>(SingleShapeBusiness.bu.etq.J)));
                try
                {
                    while (MUJ.J(enumerator1))
                    {
                        Position<double> position = NCF.J(MMX.J(enumerator1));
                        // The first position seeds all four bounds. Later positions only widen
                        // them.
                        if (isFirst)
                        {
                            maxX = XCF.J(position, rotation);
                            minX = XCF.J(position, rotation);
                            maxY = IVF.J(position, rotation);
                            minY = IVF.J(position, rotation);
                            isFirst = (byte)CUJ.J(77764) != 0;
                        }
                        else
                        {
                            double x = XCF.J(position, rotation);
                            double y = IVF.J(position, rotation);
                            if (x > maxX)
                                maxX = x;
                            if (x < minX)
                                minX = x;
                            if (y > maxY)
                                maxY = y;
                            if (y < minY)
                                minY = y;
                        }
                    }
                }
                finally
                {
                    if (enumerator1 != null)
                        QUJ.J(enumerator1);
                }
                // The axis coordinate is the box span divided by a looked-up factor, plus the
                // minimum. With minY 2 and maxY 10, the span 8 is divided by that factor and then
                // added to 2.
                Y = (maxY - minY) / CUJ.acqt(77768) + minY;
                X = (maxX - minX) / CUJ.acqt(77776) + minX;
            }
            // For each filtered line of one line type, a value is multiplied by a looked-up
            // factor. This applies to the line itself, or, when BWX.J lists lines, to those listed
            // lines instead. isVertical chooses between the JWS/YWS and VWS/DWS pairs.
            IEnumerator<ITableItemShapeLineViewModel> enumerator2 = CHX.J(Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(closure.sourceShapeElementViewModel), new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.DH)));
            try
            {
                while (MUJ.J(enumerator2))
                {
                    ITableItemShapeLineViewModel current = HHX.J(enumerator2);
                    if ((byte)LANVEMEX.J(current) == CUJ.J(77784))
                    {
                        if (!Enumerable.Any<ITableItemShapeLineViewModel>(BWX.J(current)))
                        {
                            if (isVertical)
                                JWS.J(current, YWS.J(current) * CUJ.J(77788));
                            else
                                VWS.J(current, DWS.J(current) * CUJ.J(77792));
                        }
                        else
                        {
                            IEnumerator<ITableItemShapeLineViewModel> enumerator3 = LME.J(BWX.J(current));
                            try
                            {
                                while (MUJ.J(enumerator3))
                                {
                                    ITableItemShapeLineViewModel line = HHX.J(enumerator3);
                                    if (isVertical)
                                        JWS.J(line, YWS.J(line) * CUJ.J(77796));
                                    else
                                        VWS.J(line, DWS.J(line) * CUJ.J(77800));
                                }
                            }
                            finally
                            {
                                if (enumerator3 != null)
                                    QUJ.J(enumerator3);
                            }
                        }
                    }
                    Position<double> position;
                    if (isVertical)
                    {
                        // The position is rotated by -rotation and shifted along one axis by a
                        // looked-up multiple of its signed distance to the axis coordinate.
                        // Example: with axis Y 6, position.Y 4 and multiple m, the result is 4 +
                        // 2m. The position is rotated back before MLE.J writes it.
                        position = AWS.J(NCF.J(HVE.J(current)), -rotation);
                        position.Y = position.Y + CUJ.acqt(77804) * -(position.Y - Y);
                    }
                    else
                    {
                        position = AWS.J(NCF.J(HVE.J(current)), -rotation);
                        position.X = position.X + CUJ.acqt(77812) * -(position.X - X);
                    }
                    MLE.J(HVE.J(current), AWS.J(position, rotation), CUJ.J(77820) != 0, CUJ.J(77824) != 0);
                    // Vertical runs also switch the curve type for two line types.
                    if (isVertical)
                    {
                        if ((byte)LANVEMEX.J(current) == CUJ.J(77828))
                            PWS.J(current, (ShapeCurveType)(byte)CUJ.J(77832));
                        else if ((byte)LANVEMEX.J(current) == CUJ.J(77836))
                            PWS.J(current, (ShapeCurveType)(byte)CUJ.J(77840));
                    }
                }
            }
            finally
            {
                if (enumerator2 != null)
                    QUJ.J(enumerator2);
            }
            // Dimensionings chosen by the closure predicate are rescaled only when both
            // measurement points belong to the element's lines and their orientation flag equals
            // isVertical.
            IEnumerator<ITableItemDimensioningViewModel> enumerator4 = TIE.J(Enumerable.Where<ITableItemDimensioningViewModel>(QEE.J(URE.J(XBJ.J(AWX.J(SWX.J(closure.sourceShapeElementViewModel))))), closure.eyh ?? (closure.eyh = new Func<ITableItemDimensioningViewModel, bool>(closure.J))));
            try
            {
                while (MUJ.J(enumerator4))
                {
                    ITableItemDimensioningViewModel itemViewModel = RIE.J(enumerator4);
                    IEnumerator<IConcreteDimensioningViewModel> enumerator1 = AZE.J(VZE.J(itemViewModel));
                    try
                    {
                        while (MUJ.J(enumerator1))
                        {
                            IConcreteDimensioningViewModel current = PZE.J(enumerator1);
                            ITableItemGradingPointViewModel measurementStart = SEE.J(current);
                            ITableItemGradingPointViewModel measurementEnd = EEE.J(current);
                            // The list of the element's line grading points is rebuilt for every
                            // concrete dimensioning.
                            List<ITableItemGradingPointViewModel> list = Enumerable.ToList<ITableItemGradingPointViewModel>(Enumerable.Select<ITableItemShapeLineViewModel, ITableItemGradingPointViewModel>(Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(closure.sourceShapeElementViewModel), new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.JH)), new Func<ITableItemShapeLineViewModel, ITableItemGradingPointViewModel>(SingleShapeBusiness.bu.etq.adas)));
                            if (UZE.J(list, measurementStart) && UZE.J(list, measurementEnd) && isVertical == WZE.J(itemViewModel))
                                CWS.J(current, QNE.J(current) * CUJ.acqt(77844));
                        }
                    }
                    finally
                    {
                        if (enumerator1 != null)
                            QUJ.J(enumerator1);
                    }
                }
            }
            finally
            {
                if (enumerator4 != null)
                    QUJ.J(enumerator4);
            }

            {
                // Control dimensionings go through the same membership and orientation test, with
                // their own factor.
                IEnumerator<ITableItemControlDimensioningViewModel> enumerator1 = XYE.J(Enumerable.Where<ITableItemControlDimensioningViewModel>(JYE.J(YYE.J(XBJ.J(AWX.J(SWX.J(closure.sourceShapeElementViewModel))))), closure.eyi ?? (closure.eyi = new Func<ITableItemControlDimensioningViewModel, bool>(closure.J))));
                try
                {
                    while (MUJ.J(enumerator1))
                    {
                        ITableItemControlDimensioningViewModel dimensioningViewModel = VYE.J(enumerator1);
                        ITableItemGradingPointViewModel measurementStart = RRE.J(dimensioningViewModel);
                        ITableItemGradingPointViewModel measurementEnd = YRE.J(dimensioningViewModel);
                        List<ITableItemGradingPointViewModel> list = Enumerable.ToList<ITableItemGradingPointViewModel>(Enumerable.Select<ITableItemShapeLineViewModel, ITableItemGradingPointViewModel>(Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(closure.sourceShapeElementViewModel), new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.YH)), new Func<ITableItemShapeLineViewModel, ITableItemGradingPointViewModel>(SingleShapeBusiness.bu.etq.adaw)));
                        if (UZE.J(list, measurementStart) && UZE.J(list, measurementEnd) && isVertical == IYE.J(dimensioningViewModel))
                            HWS.J(dimensioningViewModel, PNE.J(dimensioningViewModel) * CUJ.acqt(77852));
                    }
                }
                finally
                {
                    if (enumerator1 != null)
                        QUJ.J(enumerator1);
                }
                // The shape line update runs once, after every change above.
                VTE.J(aub).UpdateShapeLine(SWX.J(closure.sourceShapeElementViewModel), CUJ.J(77860) != 0, CUJ.J(77864) != 0, CUJ.J(77868) != 0, null);
            }
        }

        /// <summary>
        /// Gathers the distinct grading points of the element at index and passes each one to
        /// IZE.J. The Ignore setting of aub is saved, overridden while the work runs, and written
        /// back at the end. keys only gains entries, so one set can be passed across several calls.
        /// </summary>
        internal void J(ISingleShapeViewModel singleShapeViewModel, int index, ref HashSet<Key16> keys)
        {
            IShapeElementViewModel shapeElementViewModel = XWS.J(SBT.J(singleShapeViewModel), index);
            List<ITableItemGradingPointViewModel> gradingPoints = QLE.J();
            Ignore ignore = TEE.J(aub);
            DTE.J(aub, (Ignore) (byte) CUJ.J(77872));
            IEnumerator<ITableItemShapeLineViewModel> enumerator1 = CHX.J(Enumerable.Where<ITableItemShapeLineViewModel>(AHX.J(shapeElementViewModel), SingleShapeBusiness.bu.eui ?? (SingleShapeBusiness.bu.eui = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.RH))));
            try
            {
                while (MUJ.J(enumerator1))
                {
                    ITableItemShapeLineViewModel current = HHX.J(enumerator1);
                    // A point is skipped when it is already gathered. It is also skipped when
                    // NHX.J holds for it and its counterpart from FTE.J is already in the list.
                    if (!UZE.J(gradingPoints, ZHX.J(current)) && (!NHX.J(ZHX.J(current)) || !UZE.J(gradingPoints, FTE.J(SYE.J(aub), ZHX.J(current)))))
                        FLE.J(gradingPoints, ZHX.J(current));
                }
            }
            finally
            {
                if (enumerator1 != null)
                    QUJ.J(enumerator1);
            }
            // The loop runs over a ToList copy, so later changes to gradingPoints do not affect
            // it.
            List<ITableItemGradingPointViewModel>.Enumerator enumerator2 = MZE.J(Enumerable.ToList<ITableItemGradingPointViewModel>(gradingPoints));
            try
            {
                while (LZE.J(ref enumerator2))
                {
                    ITableItemGradingPointViewModel current = QZE.J(ref enumerator2);
                    bool flag = IZE.J(SYE.J(aub), current, CUJ.J(77876) != 0);
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
            UnionKeyOrId unionKey = TWS.J(MGE.J(shapeElementViewModel));
            // The element's key joins keys only when MFT.J accepts the union key and its key
            // differs from the one RPT.J() returns. The union key is fetched again before each ref
            // call.
            if (MFT.J(ref unionKey))
            {
                unionKey = TWS.J(MGE.J(shapeElementViewModel));
                FKey16 fkey16 = LFT.J(ref unionKey);
                ushort key = fkey16.Key;
                Key16 emptyKey = RPT.J();
                if (key != emptyKey.Key)
                {
                    HashSet<Key16> keySet = keys;
                    unionKey = TWS.J(MGE.J(shapeElementViewModel));
                    fkey16 = LFT.J(ref unionKey);
                    bool flag = AST.J(keySet, CET.J(ref fkey16));
                }
            }
            RWS.J(ZRE.J(singleShapeViewModel), SRE.J(shapeElementViewModel));
            // Restores the Ignore value saved before the work.
            DTE.J(aub, ignore);
        }

        /// <summary>
        /// Copies the source element with its line references into the target single shape, anchors
        /// it as a new element would be, and applies rotation and mirror type. Copied lines whose
        /// grading point key is in keyMap switch to the mapped key; the others keep theirs. When
        /// the source's owner key equals the target's, the copy's view model, found through the
        /// closure predicate, is also processed with a fixed point.
        /// </summary>
        internal void J(IShapeElementViewModel sourceShapeElementViewModel, ISingleShapeViewModel targetSingleShapeViewModel, int rotation, Dictionary<Key16, Key16> keyMap, Position<double> position = default(Position<double>))
        {
            SingleShapeBusiness.IZV closure = new SingleShapeBusiness.IZV();
            Tuple<IShapeElement, ITableItemRefShapeLine[]> copiedShapeElementAndReferences = FWS.J(SRE.J(sourceShapeElementViewModel));
            EWS.J(ZRE.J(targetSingleShapeViewModel), copiedShapeElementAndReferences);
            closure.copiedShapeElement = ZWS.J(copiedShapeElementAndReferences);
            // The reference line is looked up at one location first, and at a second when the
            // first gives null.
            ITableItemRefShapeLine tableItemRefShapeLine = TUE.J(this.aua, SRE.J(sourceShapeElementViewModel), TFE.J(YFE.J(SWX.J(sourceShapeElementViewModel))), (LineLocation)(byte) CUJ.J(77880), CUJ.J(77884) != 0) ?? TUE.J(this.aua, SRE.J(sourceShapeElementViewModel), TFE.J(YFE.J(SWX.J(sourceShapeElementViewModel))), (LineLocation)(byte) CUJ.J(77888), CUJ.J(77892) != 0);
            IShapeElementAnchorRef refAnchorRef = DZZ.J(closure.copiedShapeElement);
            IShapeElementAnchorRef shapeElementAnchorRef1 = refAnchorRef;
            Key16 lineKey = IAX.J(tableItemRefShapeLine);
            PZZ.J(shapeElementAnchorRef1, MBJ.J(KBJ.J(ref lineKey)));
            IShapeElementAnchorRef shapeElementAnchorRef2 = refAnchorRef;
            // First() throws if the copied element has no line keys.
            Key16 firstKey = Enumerable.First<Key16>(GJZ.J(closure.copiedShapeElement));
            JZZ.J(shapeElementAnchorRef2, MBJ.J(KBJ.J(ref firstKey)));
            RUE.J(refAnchorRef, (ShapeDocking) (byte) CUJ.J(77896));
            YUE.J(refAnchorRef, (ShapeDocking) (byte) CUJ.J(77900));
            JUE.J(refAnchorRef, position);
            QJZ.J(closure.copiedShapeElement, (ShapeMirrorType) (byte) CUJ.J(77904));
            LUE.J(closure.copiedShapeElement, rotation);
            SUE.J(closure.copiedShapeElement, rotation);
            IEnumerator<ITableItemRefShapeLine> enumerator = KMX.J(Enumerable.Where<ITableItemRefShapeLine>(GMX.J(closure.copiedShapeElement), SingleShapeBusiness.bu.euj ?? (SingleShapeBusiness.bu.euj = new Func<ITableItemRefShapeLine, bool>(SingleShapeBusiness.bu.etq.WH))));
            try
            {
                while (MUJ.J(enumerator))
                {
                    ITableItemRefShapeLine current = MMX.J(enumerator);
                    if (IBX.J(keyMap, BGE.J(current)))
                        NTZ.J(current, LBX.J(keyMap, BGE.J(current)));
                }
            }
            finally
            {
                if (enumerator != null)
                    QUJ.J(enumerator);
            }
            Key16 sourceKey = ZQF.J(SWX.J(sourceShapeElementViewModel));
            ushort key = sourceKey.Key;
            Key16 targetKey = ZQF.J(targetSingleShapeViewModel);
            // When the owner keys differ, the method ends here and the copy is not processed
            // further.
            if (key != targetKey.Key)
                return;
            IShapeElementViewModel shapeElementViewModel = Enumerable.FirstOrDefault<IShapeElementViewModel>(SBT.J(targetSingleShapeViewModel), new Func<IShapeElementViewModel, bool>(closure.J));
            Point point = default(Point);
            NWS.J(ref point, CUJ.acqt(77908), CUJ.acqt(77916));
            this.J(shapeElementViewModel, point, CUJ.J(77924) != 0);
        }

        /// <summary>
        /// For each filtered reference line of the element, takes the first grading point matching
        /// the closure. A line with no match adds null to the list. The list and the point's two
        /// coordinates then go to EHF.J.
        /// </summary>
        internal void J(IShapeElementViewModel shapeElementViewModel, Point point, bool enabled = true)
        {
            List<ITableItemGradingPointViewModel> list = QLE.J();
            IEnumerator<ITableItemRefShapeLine> enumerator1 = KMX.J(Enumerable.Where<ITableItemRefShapeLine>(JEE.J(shapeElementViewModel), new Func<ITableItemRefShapeLine, bool>(SingleShapeBusiness.bu.etq.HH)));
            try
            {
                while (MUJ.J(enumerator1))
                {
                    SingleShapeBusiness.QZV closure = new SingleShapeBusiness.QZV();
                    closure.shapeLine = MMX.J(enumerator1);
                    ITableItemGradingPointViewModel shapePointByEdge1 = Enumerable.FirstOrDefault<ITableItemGradingPointViewModel>(ETE.J(STE.J(XBJ.J(AWX.J(SWX.J(shapeElementViewModel))))), new Func<ITableItemGradingPointViewModel, bool>(closure.J));
                    FLE.J(list, shapePointByEdge1);
                }
            }
            finally
            {
                if (enumerator1 != null)
                    QUJ.J(enumerator1);
            }
            EHF.J(VTE.J(this.aub), SWX.J(shapeElementViewModel), list, CIR.J(ref point), WIR.J(ref point), null, CUJ.J(77928) != 0, CUJ.J(77932) != 0);
        }

        /// <summary>
        /// Creates a shape element of elementType on the single shape and registers it. For type 0
        /// it applies a value taken from aub and builds lines from firstOption and gradingPoints.
        /// For other types it applies the rotation, builds lines from gradingPoints, secondOption
        /// and position, then anchors and docks the element and sets its mirror type.
        /// </summary>
        internal void J(ISingleShapeViewModel singleShapeViewModel, ShapeElementType elementType, bool firstOption, int rotation, List<ITableItemRefGradingPoint> gradingPoints = null, Position<double> position = default(Position<double>), bool secondOption = false)
        {
            // Type 0 is created through AZZ.J. Other types go through MUE.J with a looked-up type,
            // and the requested type is set on the next line.
            IShapeElement shapeElement = elementType == 0 ? AZZ.J(ZRE.J(singleShapeViewModel)) : MUE.J(ZRE.J(singleShapeViewModel), (ShapeElementType) (byte) CUJ.J(77936));
            IWS.J(shapeElement, elementType);
            IUE.J(shapeElement, QUE.WH((ISingleShapeBusiness)(object)this, ZRE.J(singleShapeViewModel), elementType));
            QME.J(FME.J(DDT.J(XBJ.J(AWX.J(singleShapeViewModel)))), GQX.J(shapeElement));
            if (elementType == 0)
            {
                SUE.J(shapeElement, QQF.J(HGE.J(this.aub)));
                this.J(singleShapeViewModel, firstOption, gradingPoints);
            }
            else
            {
                LUE.J(shapeElement, rotation);
                SUE.J(shapeElement, rotation);
                this.J(singleShapeViewModel, gradingPoints, shapeElement, secondOption, position);
                IShapeElementAnchorRef anchorRef = DZZ.J(shapeElement);
                ITableItemRefShapeLine tableItemRefShapeLine1 = TUE.J(this.aua, shapeElement, TFE.J(YFE.J(singleShapeViewModel)), (LineLocation) (byte) CUJ.J(77940), CUJ.J(77944) != 0) ?? TUE.J(this.aua, shapeElement, TFE.J(YFE.J(singleShapeViewModel)), (LineLocation) (byte) CUJ.J(77948), CUJ.J(77952) != 0);
                IShapeElementAnchorRef shapeElementAnchorRef1 = anchorRef;
                Key16 lineKey = IAX.J(tableItemRefShapeLine1);
                PZZ.J(shapeElementAnchorRef1, MBJ.J(KBJ.J(ref lineKey)));
                IShapeElementAnchorRef shapeElementAnchorRef2 = anchorRef;
                // The lines must exist before this point, because First() throws on an element
                // without lines.
                Key16 firstLineKey = IAX.J(Enumerable.First<ITableItemRefShapeLine>(GMX.J(shapeElement)));
                JZZ.J(shapeElementAnchorRef2, MBJ.J(KBJ.J(ref firstLineKey)));
                RUE.J(anchorRef, (ShapeDocking) (byte) CUJ.J(77956));
                YUE.J(anchorRef, (ShapeDocking) (byte) CUJ.J(77960));
                JUE.J(anchorRef, position);
                QJZ.J(shapeElement, (ShapeMirrorType) (byte) CUJ.J(77964));
                if ((byte) SNZ.J(shapeElement) != CUJ.J(77968))
                    LWS.J(BMX.J(shapeElement), (BorderBehaviour) (byte) CUJ.J(77972));
                // Only one element type goes on to receive the per-line stitch and knitting values
                // below; every other type returns here.
                if ((byte) elementType != CUJ.J(77976))
                    return;
                IEnumerator<ITableItemRefShapeLine> enumerator = KMX.J(GMX.J(shapeElement));
                try
                {
                    while (MUJ.J(enumerator))
                    {
                        ITableItemRefShapeLine tableItemRefShapeLine2 = MMX.J(enumerator);
                        WBF.J(DMX.J(tableItemRefShapeLine2), new ushort?((ushort) CUJ.J(77980)));
                        SWS.J(SMX.J(tableItemRefShapeLine2), new ushort?((ushort) CUJ.J(77984)));
                        GBX.J(EMX.J(tableItemRefShapeLine2), new UnionKeyOrId?(new UnionKeyOrId(NPY.J(HUJ.J(74993)), new KnittingTechnology?((KnittingTechnology) (byte) CUJ.J(77988)), new MirrorKind?((MirrorKind) (byte) CUJ.J(77992)))));
                    }
                }
                finally
                {
                    if (enumerator != null)
                        QUJ.J(enumerator);
                }
            }
        }

        /// <summary>
        /// Creates an element for stepping points. Lines are built from points at a looked-up
        /// location before the anchor is placed, because the anchor refers to the element's first
        /// line.
        /// </summary>
        internal void J(ISingleShapeViewModel singleShapeViewModel, ShapeElementType elementType, int rotation, List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> points, Position<double> position, Key16 key)
        {
            IShapeElement shapeElement = MUE.J(ZRE.J(singleShapeViewModel), elementType);
            IUE.J(shapeElement, QUE.WH((ISingleShapeBusiness)(object)this, ZRE.J(singleShapeViewModel), elementType));
            QME.J(FME.J(DDT.J(XBJ.J(AWX.J(singleShapeViewModel)))), GQX.J(shapeElement));
            LUE.J(shapeElement, rotation);
            SUE.J(shapeElement, rotation);
            this.J(singleShapeViewModel, points, shapeElement, (LineLocation) (byte) CUJ.J(77996));
            IShapeElementAnchorRef anchorRef = DZZ.J(shapeElement);
            ITableItemRefShapeLine tableItemRefShapeLine1 = TUE.J(this.aua, shapeElement, TFE.J(YFE.J(singleShapeViewModel)), (LineLocation) (byte) CUJ.J(78000), CUJ.J(78004) != 0) ?? TUE.J(this.aua, shapeElement, TFE.J(YFE.J(singleShapeViewModel)), (LineLocation) (byte) CUJ.J(78008), CUJ.J(78012) != 0);
            IShapeElementAnchorRef shapeElementAnchorRef1 = anchorRef;
            Key16 lineKey = IAX.J(tableItemRefShapeLine1);
            PZZ.J(shapeElementAnchorRef1, MBJ.J(KBJ.J(ref lineKey)));
            IShapeElementAnchorRef shapeElementAnchorRef2 = anchorRef;
            Key16 firstLineKey = IAX.J(Enumerable.First<ITableItemRefShapeLine>(GMX.J(shapeElement)));
            JZZ.J(shapeElementAnchorRef2, MBJ.J(KBJ.J(ref firstLineKey)));
            RUE.J(anchorRef, (ShapeDocking) (byte) CUJ.J(78016));
            YUE.J(anchorRef, (ShapeDocking) (byte) CUJ.J(78020));
            JUE.J(anchorRef, position);
            QJZ.J(shapeElement, (ShapeMirrorType) (byte) CUJ.J(78024));
            KWS.J(shapeElement, (ushort) CUJ.J(78028));
            MWS.J(shapeElement, (ShapeElementReferencePosition) (byte) CUJ.J(78032));
            if ((byte) SNZ.J(shapeElement) != CUJ.J(78036))
                LWS.J(BMX.J(shapeElement), (BorderBehaviour) (byte) CUJ.J(78040));
            // The given key is stored only when it differs from the key RPT.J() returns.
            ushort keyValue = key.Key;
            Key16 emptyKey = RPT.J();
            if (keyValue != emptyKey.Key)
                QWS.J(BMX.J(shapeElement), key);
            // As in the previous method, only one element type receives the per-line stitch and
            // knitting values.
            if ((byte) elementType != CUJ.J(78044))
                return;
            IEnumerator<ITableItemRefShapeLine> enumerator = KMX.J(GMX.J(shapeElement));
            try
            {
                while (MUJ.J(enumerator))
                {
                    ITableItemRefShapeLine tableItemRefShapeLine2 = MMX.J(enumerator);
                    WBF.J(DMX.J(tableItemRefShapeLine2), new ushort?((ushort) CUJ.J(78048)));
                    SWS.J(SMX.J(tableItemRefShapeLine2), new ushort?((ushort) CUJ.J(78052)));
                    GBX.J(EMX.J(tableItemRefShapeLine2), new UnionKeyOrId?(new UnionKeyOrId(NPY.J(HUJ.J(74993)), new KnittingTechnology?((KnittingTechnology) (byte) CUJ.J(78056)), new MirrorKind?((MirrorKind) (byte) CUJ.J(78060)))));
                }
            }
            finally
            {
                if (enumerator != null)
                    QUJ.J(enumerator);
            }
        }
    }
}
