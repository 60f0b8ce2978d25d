/*
 * Copies what hangs on source grading points onto their image points: the position of reference
 * shape lines, point dependencies, dimensionings, and knitting range placements. Three of the
 * private methods take a map from each source grading point to its image point, and WH takes the
 * same kind of map. They walk the source side and call helpers with the image counterparts looked
 * up in that map. Points or lines whose counterpart has no image are skipped. The instance field
 * arx, read through SYE.J(arx), is handed to every helper that takes it. The nested classes hold
 * the values that the predicates given to FirstOrDefault, Any, Where and ToDictionary capture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

using A;
namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// Moves, in each shape of the piece, the reference shape line tied to the element point.
        /// Shapes with no such line are skipped. The new position is the point from the element
        /// point's position info in that shape, offset coordinate by coordinate by the entry of
        /// shapeLinePositions for that shape. For example, a point (2, 3) and an entry (10, 20)
        /// give (12, 23).
        /// </summary>
        private void J(ITableItemFabricPieceViewModel ffvm, ITableItemGradingPointViewModel elementPointViewModel, Dictionary<Guid, Point> shapeLinePositions)
        {
            // One closure serves the whole call; its predicate delegate is created on the first
            // shape and reused for the rest.
            CYV elementPointClosure = new CYV();
            elementPointClosure.elementPoint = elementPointViewModel;
            Position<double> position = default(Position<double>);

            foreach (ISingleShapeViewModel shape in RWY.J(ffvm))
            {
                ITableRefShapeLine refShapeLines = TFE.J(YFE.J(shape));
                if (elementPointClosure.eiw == null)
                {
                    elementPointClosure.eiw = new Func<ITableItemRefShapeLine, bool>(elementPointClosure.J);
                }
                // Picks the first ref line whose GradingPointKey equals the element point's Key;
                // later matches in the same table are left untouched.
                ITableItemRefShapeLine refShapeLine = refShapeLines.FirstOrDefault(elementPointClosure.eiw);
                if (refShapeLine == null)
                {
                    continue;
                }

                ITableItemRefPositionInfoBaseViewModel positionInfo = AEE.J(elementPointClosure.elementPoint, UBT.J(shape));
                Point point = BYE.J(positionInfo);
                // Each coordinate is read from the position info point, and the dictionary entry
                // is fetched again for each one, so point is reassigned between reads.
                double firstCoordinate = CIR.J(ref point);
                // The Dictionary indexer throws KeyNotFoundException when shapeLinePositions has
                // no entry for this shape, which aborts the remaining shapes.
                point = shapeLinePositions[UEE.J(UBT.J(shape))];
                double firstSum = firstCoordinate + CIR.J(ref point);
                point = BYE.J(positionInfo);
                double secondCoordinate = WIR.J(ref point);
                point = shapeLinePositions[UEE.J(UBT.J(shape))];
                BBT.J(ref position, firstSum, secondCoordinate + WIR.J(ref point));
                // The two flags are whatever CUJ.J yields for these arguments, tested against
                // zero.
                MLE.J(refShapeLine, position, CUJ.J(68080) != 0, CUJ.J(68084) != 0);
            }
        }

        /// <summary>
        /// Recreates each source point's dependencies between the image points, using only partners
        /// that themselves have an image. A source that HEE.J flags and NHX.J accepts is linked
        /// straight to the image of its piece's WEE.J point. Other sources go through their
        /// dependency list and then, for NHX.J sources, through the position dependencies of their
        /// CEE.J counterpart. linkImpactSide switches one dependency case between OLE.J and BLE.J.
        /// </summary>
        private void J(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> sourceToImageViewModel, bool linkImpactSide = false)
        {
            foreach (ITableItemGradingPointViewModel source in sourceToImageViewModel.Keys)
            {
                ITableItemFabricPieceViewModel fabricPiece = KEE.J(source);
                // When all three conditions hold, this single EXE.J link replaces all of the
                // dependency handling below, and the loop moves on.
                if (HEE.J(SYE.J(arx), source) && NHX.J(source) && sourceToImageViewModel.ContainsKey(WEE.J(fabricPiece)))
                {
                    EXE.J(SYE.J(arx), sourceToImageViewModel[source], sourceToImageViewModel[WEE.J(fabricPiece)], CUJ.J(68088) != 0, CUJ.J(68092) != 0);
                    continue;
                }

                ITableItemGradingPointViewModel image = sourceToImageViewModel[source];
                foreach (IGradingPointDependencyViewModel dependency in QXE.J(source))
                {
                    // First case: the ULE.J kind is zero and GXE.J gives a reference point that
                    // has an image; a null or unmapped reference drops just this dependency.
                    if (ULE.J(dependency) == 0)
                    {
                        ITableItemGradingPointViewModel reference = GXE.J(dependency);
                        if (reference == null || !sourceToImageViewModel.ContainsKey(reference))
                        {
                            continue;
                        }

                        // When OXE.J holds, the third point is the image of the piece's WEE.J
                        // point. The link is dropped if that point has no image, or if HEE.J flags
                        // either the image or the reference's image.
                        if (OXE.J(dependency))
                        {
                            if (!sourceToImageViewModel.ContainsKey(WEE.J(fabricPiece)) || HEE.J(SYE.J(arx), image) || HEE.J(SYE.J(arx), sourceToImageViewModel[reference]))
                            {
                                continue;
                            }
                            // With linkImpactSide, OLE.J gets image, reference image and centre
                            // image, with a flag saying whether FXE.J equals CUJ.J(68096). Without
                            // it, BLE.J links only image and reference, and only when neither
                            // NHX.J nor WIE.J holds for the image.
                            if (linkImpactSide)
                            {
                                OLE.J(SYE.J(arx), image, sourceToImageViewModel[reference], sourceToImageViewModel[WEE.J(fabricPiece)], (int)FXE.J(dependency) == CUJ.J(68096));
                            }
                            else if (!NHX.J(image) && !WIE.J(SYE.J(arx), image))
                            {
                                BLE.J(SYE.J(arx), image, sourceToImageViewModel[reference]);
                            }
                        }
                        else
                        {
                            // Otherwise the dependency needs a second reference from MXE.J, and
                            // both references must have images before OLE.J is called.
                            ITableItemGradingPointViewModel secondReference = MXE.J(dependency);
                            if (secondReference == null || !sourceToImageViewModel.ContainsKey(reference) || !sourceToImageViewModel.ContainsKey(secondReference))
                            {
                                continue;
                            }
                            OLE.J(SYE.J(arx), image, sourceToImageViewModel[reference], sourceToImageViewModel[secondReference], (int)FXE.J(dependency) == CUJ.J(68100));
                        }
                    }

                    // This test runs on every dependency, not as an else of the zero-kind case, so
                    // one dependency could go through both blocks.
                    if ((int)ULE.J(dependency) == CUJ.J(68104))
                    {
                        ITableItemGradingPointViewModel target = PEE.J(dependency);
                        if (target != null && sourceToImageViewModel.ContainsKey(target))
                        {
                            // If FXE.J equals CUJ.J(68108), linkFirst is the flag CUJ.J(68116)
                            // tests to; otherwise it is whether FXE.J equals CUJ.J(68112).
                            // linkSecond is built the same way from its own values. Both can be
                            // true, which makes two EXE.J calls with different flag pairs.
                            bool linkFirst = (int)FXE.J(dependency) == CUJ.J(68108) ? CUJ.J(68116) != 0 : (int)FXE.J(dependency) == CUJ.J(68112);
                            bool linkSecond = (int)FXE.J(dependency) == CUJ.J(68120) ? CUJ.J(68128) != 0 : (int)FXE.J(dependency) == CUJ.J(68124);
                            if (linkFirst)
                            {
                                EXE.J(SYE.J(arx), image, sourceToImageViewModel[target], CUJ.J(68132) != 0, CUJ.J(68136) != 0);
                            }
                            if (linkSecond)
                            {
                                EXE.J(SYE.J(arx), image, sourceToImageViewModel[target], CUJ.J(68140) != 0, CUJ.J(68144) != 0);
                            }
                        }
                    }
                }

                // For an NHX.J source, the position dependencies of its CEE.J counterpart are also
                // copied, and they are attached to this source's image rather than to the
                // counterpart's.
                if (NHX.J(source))
                {
                    foreach (IGradingPointDependencyViewModel dependency in QXE.J(CEE.J(SYE.J(arx), source)).Where<IGradingPointDependencyViewModel>(bm.efw.PH))
                    {
                        ITableItemGradingPointViewModel target = PEE.J(dependency);
                        // A null target or one without an image skips this dependency only.
                        if (target == null || !sourceToImageViewModel.ContainsKey(target))
                        {
                            continue;
                        }

                        // Same two-flag choice as in the first pass, with its own CUJ.J values.
                        bool linkFirst = (int)FXE.J(dependency) == CUJ.J(68148) ? CUJ.J(68156) != 0 : (int)FXE.J(dependency) == CUJ.J(68152);
                        bool linkSecond = (int)FXE.J(dependency) == CUJ.J(68160) ? CUJ.J(68168) != 0 : (int)FXE.J(dependency) == CUJ.J(68164);
                        if (linkFirst)
                        {
                            EXE.J(SYE.J(arx), image, sourceToImageViewModel[target], CUJ.J(68172) != 0, CUJ.J(68176) != 0);
                        }
                        if (linkSecond)
                        {
                            EXE.J(SYE.J(arx), image, sourceToImageViewModel[target], CUJ.J(68180) != 0, CUJ.J(68184) != 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each source point's dimensionings onto image points, creating them through
        /// CreateDimensioningWithSizes together with the per-size corrections. Master concrete
        /// dimensionings, filtered with bm.efw.WH, are copied directly or split towards the piece's
        /// WEE.J image point, depending on which ends have images and on HEE.J. The other concrete
        /// dimensionings are copied whole, and a missing end is searched for among the point's
        /// mirror dependencies.
        /// </summary>
        private void J(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> sourceToImage)
        {
            foreach (ITableItemGradingPointViewModel source in sourceToImage.Keys)
            {
                PYV sizeClosure = new PYV();
                ITableItemFabricPieceViewModel sourcePiece = KEE.J(source);
                ITableItemFabricPieceViewModel imagePiece = KEE.J(sourceToImage[source]);
                // The selected shape size is taken from the image piece of the current source's
                // image. Every position info check below uses that size.
                sizeClosure.selectedShapeSize = PWX.J(XBJ.J(NYE.J(imagePiece)));

                foreach (ITableItemDimensioningViewModel dimensioning in NZE.J(SYE.J(arx), source))
                {
                    AYV dimensioningClosure = new AYV();
                    dimensioningClosure.eix = sizeClosure;
                    dimensioningClosure.dimensioning = dimensioning;
                    // Maps each size-specific entry's ShapeSizeId to its CorrectionInCm.
                    // ToDictionary throws ArgumentException if two entries share a ShapeSizeId.
                    Dictionary<Guid, double> sizeValues = ZNE.J(dimensioningClosure.dimensioning).ToDictionary<ISizeSpecificDimensioningViewModel, Guid, double>(bm.efw.WH, bm.efw.aczs);

                    foreach (IConcreteDimensioningViewModel concrete in VZE.J(dimensioningClosure.dimensioning).Where<IConcreteDimensioningViewModel>(bm.efw.WH))
                    {
                        VYV concreteClosure = new VYV();
                        concreteClosure.eiz = dimensioningClosure;
                        concreteClosure.cdvm = concrete;

                        if (dimensioningClosure.eiy == null)
                        {
                            dimensioningClosure.eiy = new Func<ITableItemDimensioningViewModel, bool>(dimensioningClosure.J);
                        }
                        // The dimensioning must be one of the objects in the image piece's
                        // dimensioning table, compared by reference; otherwise this concrete is
                        // not copied.
                        if (!QEE.J(URE.J(XBJ.J(NYE.J(imagePiece)))).Any(dimensioningClosure.eiy))
                        {
                            continue;
                        }

                        // An end without a direct image is searched for by key among the map's
                        // YIE.J values; start matches StartGradingPointKey, end matches
                        // EndGradingPointKey, and either stays null if nothing matches.
                        ITableItemGradingPointViewModel start = sourceToImage.ContainsKey(SEE.J(concreteClosure.cdvm))
                            ? sourceToImage[SEE.J(concreteClosure.cdvm)]
                            : YIE.J(sourceToImage).FirstOrDefault<ITableItemGradingPointViewModel>(concreteClosure.J);
                        ITableItemGradingPointViewModel end = sourceToImage.ContainsKey(EEE.J(concreteClosure.cdvm))
                            ? sourceToImage[EEE.J(concreteClosure.cdvm)]
                            : YIE.J(sourceToImage).FirstOrDefault<ITableItemGradingPointViewModel>(concreteClosure.WH);

                        ITableItemRefMeasurementOrFormulaBaseViewModel measurement;
                        // YZE.J chooses which of the two measurement sources, JZE.J or DZE.J, the
                        // new dimensioning refers to.
                        if (YZE.J(dimensioningClosure.dimensioning))
                        {
                            measurement = JZE.J(dimensioningClosure.dimensioning);
                        }
                        else
                        {
                            measurement = DZE.J(dimensioningClosure.dimensioning);
                        }

                        // Splitting into a half dimension is allowed only when IsValidMeasurement
                        // accepts the concrete's KNE.J value.
                        bool canSplit = IsValidMeasurement(KNE.J(concreteClosure.cdvm));
                        object shapeSize = dimensioningClosure.eix.selectedShapeSize;

                        if (start != null && end != null)
                        {
                            // When JIE.J holds for both ends' position info at the selected size,
                            // nothing is created for this concrete.
                            if (JIE.J(HFE.J(AEE.J(start, dimensioningClosure.eix.selectedShapeSize))) && JIE.J(HFE.J(AEE.J(end, dimensioningClosure.eix.selectedShapeSize))))
                            {
                                continue;
                            }

                            bool startMirrored = HEE.J(SYE.J(arx), start);
                            bool endMirrored = HEE.J(SYE.J(arx), end);
                            // Neither end flagged by HEE.J: a straight copy carrying the
                            // dimensioning's WZE.J flag, the concrete's KNE.J value and its QNE.J
                            // value as a nullable double.
                            if (!endMirrored && !startMirrored)
                            {
                                NewDimensioningParameter parameter = default(NewDimensioningParameter);
                                BNE.J(ref parameter, measurement);
                                ONE.J(ref parameter, start);
                                UNE.J(ref parameter, end);
                                GNE.J(ref parameter, WZE.J(dimensioningClosure.dimensioning));
                                MNE.J(ref parameter, KNE.J(concreteClosure.cdvm));
                                INE.J(ref parameter, new double?(QNE.J(concreteClosure.cdvm)));
                                CreateDimensioningWithSizes(parameter, sizeValues);
                                continue;
                            }

                            if (startMirrored)
                            {
                                // Centre is the image of the source piece's WEE.J point, or null
                                // when that point has no image, which rules out any split.
                                ITableItemGradingPointViewModel centre = sourceToImage.ContainsKey(WEE.J(sourcePiece)) ? sourceToImage[WEE.J(sourcePiece)] : null;
                                if (NHX.J(SEE.J(concreteClosure.cdvm)) && canSplit && centre != null)
                                {
                                    // The split dimension runs from the image of the start point's
                                    // FTE.J counterpart to the centre, and its value is KNE.J
                                    // divided by CUJ.acqt(68188).
                                    double halfValue = KNE.J(concreteClosure.cdvm) / CUJ.acqt(68188);
                                    ITableItemGradingPointViewModel mirror = FTE.J(SYE.J(arx), SEE.J(concreteClosure.cdvm));
                                    ITableItemGradingPointViewModel mirrorImage = sourceToImage.ContainsKey(mirror) ? sourceToImage[mirror] : null;
                                    // If the counterpart has no image, the whole concrete is
                                    // dropped, including the end-side branch below.
                                    if (mirrorImage == null)
                                    {
                                        continue;
                                    }

                                    NewDimensioningParameter parameter = default(NewDimensioningParameter);
                                    BNE.J(ref parameter, measurement);
                                    ONE.J(ref parameter, mirrorImage);
                                    UNE.J(ref parameter, centre);
                                    GNE.J(ref parameter, CUJ.J(68196) != 0);
                                    MNE.J(ref parameter, halfValue);
                                    INE.J(ref parameter, new double?(QNE.J(concreteClosure.cdvm)));
                                    CreateDimensioningWithSizes(parameter, sizeValues);
                                    continue;
                                }
                            }

                            // Reached when the start side did not split. This includes a flagged
                            // start whose split conditions failed, so both-flagged concretes can
                            // still split on the end side.
                            if (endMirrored)
                            {
                                // Same split as for the start, but built from the end point's
                                // FTE.J counterpart; this is the last step, so no continue is
                                // needed.
                                ITableItemGradingPointViewModel centre = sourceToImage.ContainsKey(WEE.J(sourcePiece)) ? sourceToImage[WEE.J(sourcePiece)] : null;
                                if (NHX.J(EEE.J(concreteClosure.cdvm)) && canSplit && centre != null)
                                {
                                    double halfValue = KNE.J(concreteClosure.cdvm) / CUJ.acqt(68200);
                                    ITableItemGradingPointViewModel mirror = FTE.J(SYE.J(arx), EEE.J(concreteClosure.cdvm));
                                    ITableItemGradingPointViewModel mirrorImage = sourceToImage.ContainsKey(mirror) ? sourceToImage[mirror] : null;
                                    if (mirrorImage != null)
                                    {
                                        NewDimensioningParameter parameter = default(NewDimensioningParameter);
                                        BNE.J(ref parameter, measurement);
                                        ONE.J(ref parameter, mirrorImage);
                                        UNE.J(ref parameter, centre);
                                        GNE.J(ref parameter, CUJ.J(68208) != 0);
                                        MNE.J(ref parameter, halfValue);
                                        INE.J(ref parameter, new double?(QNE.J(concreteClosure.cdvm)));
                                        CreateDimensioningWithSizes(parameter, sizeValues);
                                    }
                                }
                            }
                        }
                        else if (start != null)
                        {
                            // Only the start has an image. A half dimension from start to centre
                            // is made when centre exists, start is unflagged, the source start
                            // passes NHX.J and splitting is allowed.
                            bool startMirrored = HEE.J(SYE.J(arx), start);
                            ITableItemGradingPointViewModel centre = sourceToImage.ContainsKey(WEE.J(sourcePiece)) ? sourceToImage[WEE.J(sourcePiece)] : null;
                            if (centre != null && !startMirrored && NHX.J(SEE.J(concreteClosure.cdvm)) && canSplit)
                            {
                                // It is skipped only when JIE.J holds for both the centre's and
                                // the start's position info.
                                if (!JIE.J(HFE.J(AEE.J(centre, dimensioningClosure.eix.selectedShapeSize))) || !JIE.J(HFE.J(AEE.J(start, dimensioningClosure.eix.selectedShapeSize))))
                                {
                                    double halfValue = KNE.J(concreteClosure.cdvm) / CUJ.acqt(68212);
                                    NewDimensioningParameter parameter = default(NewDimensioningParameter);
                                    BNE.J(ref parameter, measurement);
                                    ONE.J(ref parameter, start);
                                    UNE.J(ref parameter, centre);
                                    GNE.J(ref parameter, CUJ.J(68220) != 0);
                                    MNE.J(ref parameter, halfValue);
                                    INE.J(ref parameter, new double?(QNE.J(concreteClosure.cdvm)));
                                    CreateDimensioningWithSizes(parameter, sizeValues);
                                }
                            }
                        }
                        else if (end != null)
                        {
                            bool endMirrored = HEE.J(SYE.J(arx), end);
                            ITableItemGradingPointViewModel centre = sourceToImage.ContainsKey(WEE.J(sourcePiece)) ? sourceToImage[WEE.J(sourcePiece)] : null;
                            // Only the end has an image. For an unflagged end that passes NHX.J,
                            // centre must exist; otherwise the CUJ.J(68224) flag decides. The ?:
                            // binds last, so its condition is the whole && expression.
                            bool qualifies = !endMirrored && NHX.J(EEE.J(concreteClosure.cdvm))
                                ? centre != null
                                : CUJ.J(68224) != 0;
                            if (qualifies && canSplit)
                            {
                                // This branch tests DIE.J directly on the position info, unlike
                                // the JIE.J(HFE.J(...)) test used in the other cases.
                                if (!DIE.J(AEE.J(centre, dimensioningClosure.eix.selectedShapeSize)) || !DIE.J(AEE.J(end, dimensioningClosure.eix.selectedShapeSize)))
                                {
                                    double halfValue = KNE.J(concreteClosure.cdvm) / CUJ.acqt(68228);
                                    NewDimensioningParameter parameter = default(NewDimensioningParameter);
                                    BNE.J(ref parameter, measurement);
                                    ONE.J(ref parameter, end);
                                    UNE.J(ref parameter, centre);
                                    GNE.J(ref parameter, CUJ.J(68236) != 0);
                                    MNE.J(ref parameter, halfValue);
                                    INE.J(ref parameter, new double?(QNE.J(concreteClosure.cdvm)));
                                    CreateDimensioningWithSizes(parameter, sizeValues);
                                }
                            }
                        }
                    }

                    // Non-master concrete dimensionings are not checked against the image piece's
                    // table. They are copied whole between the images of their ends.
                    foreach (IConcreteDimensioningViewModel concrete in VZE.J(dimensioningClosure.dimensioning).Where<IConcreteDimensioningViewModel>(bm.efw.HH))
                    {
                        // Here the ends come only from direct map hits; there is no search by key.
                        ITableItemGradingPointViewModel start = sourceToImage.ContainsKey(SEE.J(concrete)) ? sourceToImage[SEE.J(concrete)] : null;
                        ITableItemGradingPointViewModel end = sourceToImage.ContainsKey(EEE.J(concrete)) ? sourceToImage[EEE.J(concrete)] : null;

                        ITableItemRefMeasurementOrFormulaBaseViewModel measurement;
                        if (YZE.J(dimensioningClosure.dimensioning))
                        {
                            measurement = JZE.J(dimensioningClosure.dimensioning);
                        }
                        else
                        {
                            measurement = DZE.J(dimensioningClosure.dimensioning);
                        }

                        if (start == null)
                        {
                            // The start is looked for among the start point's mirror dependencies.
                            // An OXE.J dependency whose FTE.J counterpart has an image wins and
                            // ends the search. A dependency whose FXE.J equals CUJ.J(68240) and
                            // whose GXE.J point has an image is taken without breaking, so a later
                            // match replaces it.
                            foreach (IGradingPointDependencyViewModel dependency in QXE.J(SEE.J(concrete)).Where<IGradingPointDependencyViewModel>(bm.efw.AH))
                            {
                                if (OXE.J(dependency) && sourceToImage.ContainsKey(FTE.J(SYE.J(arx), SEE.J(concrete))))
                                {
                                    start = sourceToImage[FTE.J(SYE.J(arx), SEE.J(concrete))];
                                    break;
                                }
                                if ((int)FXE.J(dependency) == CUJ.J(68240) && sourceToImage.ContainsKey(GXE.J(dependency)))
                                {
                                    start = sourceToImage[GXE.J(dependency)];
                                }
                            }
                        }

                        // A start that is still unresolved drops the concrete before any work is
                        // done for its end.
                        if (start == null)
                        {
                            continue;
                        }

                        if (end == null)
                        {
                            // Same search for the end, with CUJ.J(68244) as the FXE.J value.
                            foreach (IGradingPointDependencyViewModel dependency in QXE.J(EEE.J(concrete)).Where<IGradingPointDependencyViewModel>(bm.efw.VH))
                            {
                                if (OXE.J(dependency) && sourceToImage.ContainsKey(FTE.J(SYE.J(arx), EEE.J(concrete))))
                                {
                                    end = sourceToImage[FTE.J(SYE.J(arx), EEE.J(concrete))];
                                    break;
                                }
                                if ((int)FXE.J(dependency) == CUJ.J(68244) && sourceToImage.ContainsKey(GXE.J(dependency)))
                                {
                                    end = sourceToImage[GXE.J(dependency)];
                                }
                            }
                        }

                        if (end == null)
                        {
                            continue;
                        }

                        // Created unless VIE.J holds for both ends at the selected size. The flag
                        // comes from CUJ.J(68248), not from WZE.J.
                        if (!VIE.J(AEE.J(start, dimensioningClosure.eix.selectedShapeSize)) || !VIE.J(AEE.J(end, dimensioningClosure.eix.selectedShapeSize)))
                        {
                            NewDimensioningParameter parameter = default(NewDimensioningParameter);
                            BNE.J(ref parameter, measurement);
                            ONE.J(ref parameter, start);
                            UNE.J(ref parameter, end);
                            GNE.J(ref parameter, CUJ.J(68248) != 0);
                            MNE.J(ref parameter, KNE.J(concrete));
                            INE.J(ref parameter, new double?(QNE.J(concrete)));
                            CreateDimensioningWithSizes(parameter, sizeValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies knitting range placements from the source piece's shape lines onto the image
        /// piece's lines. The source piece and image piece are read from the first pair only, so
        /// every pair is taken to belong to those two pieces. Each image line receives the
        /// placements of its source line, if that line's point has an image, and also those of the
        /// line at the point's CEE.J counterpart.
        /// </summary>
        private void WH(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gps)
        {
            DYV dictionaryClosure = new DYV();
            dictionaryClosure.gradingPointDictionary = gps;
            // An empty map returns before First is called, which would otherwise throw
            // InvalidOperationException.
            if (!dictionaryClosure.gradingPointDictionary.Any())
            {
                return;
            }

            KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> firstPair = dictionaryClosure.gradingPointDictionary.First();
            ITableItemFabricPieceViewModel sourcePiece = KEE.J(FIE.J(ref firstPair));
            firstPair = dictionaryClosure.gradingPointDictionary.First();
            ITableItemFabricPieceViewModel imagePiece = KEE.J(EIE.J(ref firstPair));

            foreach (ISingleShapeViewModel shape in RWY.J(sourcePiece))
            {
                // The image shape is the image piece's shape found by the source shape's UBT.J
                // value.
                ISingleShapeViewModel imageShape = CWX.J(imagePiece, UBT.J(shape));
                // Only source lines whose KnittingRangePlacementCollection is non-empty are
                // visited.
                foreach (ITableItemShapeLineViewModel shapeLine in JFE.J(YFE.J(shape)).Where<ITableItemShapeLineViewModel>(bm.efw.aczq))
                {
                    JYV shapeLineClosure = new JYV();
                    shapeLineClosure.eja = dictionaryClosure;
                    shapeLineClosure.sourceGradingPointViewModel = ZHX.J(shapeLine);
                    // The image line is the image shape's line whose ZHX.J point is the image of
                    // the source line's point. It is null when that point has no image or no line
                    // matches.
                    ITableItemShapeLineViewModel imageShapeLine = JFE.J(YFE.J(imageShape)).FirstOrDefault<ITableItemShapeLineViewModel>(shapeLineClosure.J);

                    // Own placements are copied only when the source point is a key of the map.
                    if (shapeLineClosure.eja.gradingPointDictionary.ContainsKey(shapeLineClosure.sourceGradingPointViewModel))
                    {
                        foreach (IKnittingRangePlacementDataViewModel placement in VFE.J(shapeLine))
                        {
                            if (imageShapeLine != null)
                            {
                                // XIE.J receives the WFE.J value of each placement, one call per
                                // placement.
                                XIE.J(imageShapeLine, WFE.J(placement));
                            }
                        }
                    }

                    // Only NHX.J points have a counterpart taken from CEE.J; for the rest the line
                    // is done.
                    shapeLineClosure.mirroredSourceGradingPointViewModel = NHX.J(shapeLineClosure.sourceGradingPointViewModel)
                        ? CEE.J(SYE.J(arx), shapeLineClosure.sourceGradingPointViewModel)
                        : null;
                    if (shapeLineClosure.mirroredSourceGradingPointViewModel == null)
                    {
                        continue;
                    }

                    // The counterpart's line is searched for in the source shape, and it need not
                    // carry placements of its own to be found.
                    ITableItemShapeLineViewModel mirroredShapeLine = JFE.J(YFE.J(shape)).FirstOrDefault<ITableItemShapeLineViewModel>(shapeLineClosure.WH);
                    if (mirroredShapeLine == null)
                    {
                        continue;
                    }

                    // The counterpart line's placements go onto the same image line as the own
                    // ones, so that line can receive both sets.
                    foreach (IKnittingRangePlacementDataViewModel placement in VFE.J(mirroredShapeLine))
                    {
                        if (imageShapeLine != null)
                        {
                            XIE.J(imageShapeLine, WFE.J(placement));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The closure of the reference line move (J(piece, point, positions)): a shape line
        /// matches where its grading point is the element point.
        /// </summary>
        private sealed class CYV
        {
            public ITableItemGradingPointViewModel elementPoint;
            /// <summary>
            /// Null until the first shape in the move needs it; then it is kept so every shape
            /// reuses one delegate.
            /// </summary>
            public Func<ITableItemRefShapeLine, bool> eiw;

            public bool J(ITableItemRefShapeLine line)
            {
                // Compares the line's GradingPointKey with the point's Key through Equals, not by
                // reference.
                return line.GradingPointKey.Equals(elementPoint.Key);
            }
        }

        /// <summary>The closure of the dimensioning copy: the image piece's selected shape size.</summary>
        private sealed class PYV
        {
            /// <summary>
            /// Set once per source point before its dimensionings are walked; read through AYV.eix.
            /// </summary>
            public IShapeSizeItemViewModel selectedShapeSize;
        }

        /// <summary>
        /// The closure of one copied dimensioning: a dimensioning of the image piece's table
        /// matches where it is the copied one.
        /// </summary>
        private sealed class AYV
        {
            /// <summary>
            /// Links back to the size closure so concrete-level code can reach the selected shape
            /// size.
            /// </summary>
            public PYV eix;
            public ITableItemDimensioningViewModel dimensioning;
            /// <summary>
            /// Created lazily on the first master concrete and reused for the rest of this
            /// dimensioning.
            /// </summary>
            public Func<ITableItemDimensioningViewModel, bool> eiy;

            public bool J(ITableItemDimensioningViewModel candidate)
            {
                // Both operands are typed as an interface, so == here is a reference comparison.
                return candidate == dimensioning;
            }
        }

        /// <summary>
        /// The closure of one concrete dimensioning: an image point matches its start (J) or its
        /// end (WH) by key.
        /// </summary>
        private sealed class VYV
        {
            public AYV eiz;
            /// <summary>
            /// The concrete dimensioning whose start and end keys J and WH test against.
            /// </summary>
            public IConcreteDimensioningViewModel cdvm;

            public bool J(ITableItemGradingPointViewModel point)
            {
                // Used as the fallback search for a start point that has no direct entry in the
                // map.
                return point.Key.Equals(cdvm.StartGradingPointKey);
            }

            public bool WH(ITableItemGradingPointViewModel point)
            {
                return point.Key.Equals(cdvm.EndGradingPointKey);
            }
        }

        /// <summary>The closure of the placement copy: the source to image point map.</summary>
        private sealed class DYV
        {
            /// <summary>
            /// Shared with every JYV of the same call through JYV.eja.
            /// </summary>
            public Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gradingPointDictionary;
        }

        /// <summary>
        /// The closure of one source shape line of the placement copy: the image line is the one of
        /// the source point's image (J), the counterpart line the one of its mirrored point (WH).
        /// </summary>
        private sealed class JYV
        {
            /// <summary>
            /// Gives the line predicates access to the source-to-image map.
            /// </summary>
            public DYV eja;
            public ITableItemGradingPointViewModel sourceGradingPointViewModel;
            /// <summary>
            /// Null for points that NHX.J rejects; WH is only used after it has been set.
            /// </summary>
            public ITableItemGradingPointViewModel mirroredSourceGradingPointViewModel;

            public bool J(ITableItemShapeLineViewModel line)
            {
                // A source point missing from the map makes TryGetValue fail, so no line matches
                // and the image line is null.
                return eja.gradingPointDictionary.TryGetValue(sourceGradingPointViewModel, out var image) && ZHX.J(line) == image;
            }

            public bool WH(ITableItemShapeLineViewModel line)
            {
                // Tests which source line sits at the counterpart point; J, by contrast, tests
                // against an image point.
                return ZHX.J(line) == mirroredSourceGradingPointViewModel;
            }
        }

        /// <summary>
        /// The compiler's class of the lambdas that capture nothing: one instance (efw) whose
        /// methods the dependency, dimensioning and placement copies hand to Where and ToDictionary.
        /// </summary>
        private sealed class bm
        {
            /// <summary>
            /// A single shared instance, so these predicates hold no per-call state.
            /// </summary>
            public static readonly bm efw = new bm();

            /// <summary>The counterpart's position dependencies (copied onto the image).</summary>
            internal bool PH(IGradingPointDependencyViewModel dependency)
            {
                // Keeps only dependencies of Kind Position; other kinds on the counterpart are not
                // copied.
                return dependency.Kind == GradingPointDependendyKind.Position;
            }

            /// <summary>A size-specific entry's shape size id, the key of the per-size values.</summary>
            internal Guid WH(ISizeSpecificDimensioningViewModel sizeSpecific)
            {
                // Used as the key selector, which must be unique per dimensioning.
                return sizeSpecific.ShapeSizeId;
            }

            /// <summary>A size-specific entry's correction in cm, the per-size value.</summary>
            internal double aczs(ISizeSpecificDimensioningViewModel sizeSpecific)
            {
                // Used as the value selector of the same ToDictionary call.
                return sizeSpecific.CorrectionInCm;
            }

            /// <summary>The master concrete dimensionings, split where their points are mirrored.</summary>
            internal bool WH(IConcreteDimensioningViewModel concrete)
            {
                // Selects the concretes handled by the first, splitting loop.
                return concrete.IsMasterDimension;
            }

            /// <summary>The other concrete dimensionings, copied without splitting.</summary>
            internal bool HH(IConcreteDimensioningViewModel concrete)
            {
                // The exact complement of WH, so each concrete goes through exactly one of the two
                // loops.
                return !concrete.IsMasterDimension;
            }

            /// <summary>The mirror dependencies of a start point without image.</summary>
            internal bool AH(IGradingPointDependencyViewModel dependency)
            {
                // Same test as VH, used on the start point's dependencies.
                return dependency.Kind == GradingPointDependendyKind.Mirror;
            }

            /// <summary>The mirror dependencies of an end point without image.</summary>
            internal bool VH(IGradingPointDependencyViewModel dependency)
            {
                return dependency.Kind == GradingPointDependendyKind.Mirror;
            }

            /// <summary>The source lines that carry knitting range placements.</summary>
            internal bool aczq(ITableItemShapeLineViewModel line)
            {
                // Lines with an empty collection are filtered out before WH searches for an image
                // line.
                return line.KnittingRangePlacementCollection.Any();
            }
        }
    }
}
