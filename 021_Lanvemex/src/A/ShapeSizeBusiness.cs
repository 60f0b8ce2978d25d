/*
 * Creates, removes, orders and recalculates the sizes of a shape document, and keeps the grading
 * tables in step with them. CreateNewShapeSize adds a size through the shape data and copies in
 * every size-specific measurement, formula, dimensioning and control-dimensioning entry. It then
 * recalculates the size from a grading base, with the pattern business's ignore mode switched for
 * that step, and refreshes its shape lines; RemoveShapeSize takes the same kinds of entry out
 * again before dropping the size. Size order is kept in each item's Index, which
 * MoveShapeSizeAfter and RemoveShapeSize rewrite as 0 to n-1. A static table of name lists per
 * SizeType drives name suggestions, and yarn weights are scaled from one user-weighted reference
 * size.
 */
namespace A
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Resources.Common;
    using Lanvemex.Components.Resources.Main;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed partial class ShapeSizeBusiness : IShapeSizeBusiness
    {
        /// <summary>
        /// Ordered name lists per SizeType, filled once by the static constructor. The order of
        /// each list is what GetSizeNamesAfterLastExisting and GetSizeNamesBeforeFirstExisting step
        /// through. The field is readonly, but the dictionary and lists it holds can still be
        /// changed.
        /// </summary>
        internal static readonly Dictionary<SizeType, IEnumerable<string>> sizeNames;
        /// <summary>
        /// Shared pattern business that gives access to the pattern calculations, the ignore mode,
        /// the shape-line updates and the yarn consumption service used below.
        /// </summary>
        private readonly PatternBusiness factory;

        public ShapeSizeBusiness(PatternBusiness factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Resource strings are read here once, when the type is first used, and are not read again
        /// later. Each Add throws if the same SizeType is added twice, so every key appears exactly
        /// once.
        /// </summary>
        static ShapeSizeBusiness()
        {
            Dictionary<SizeType, IEnumerable<string>> dictionary = new Dictionary<SizeType, IEnumerable<string>>();
            Dictionary<SizeType, IEnumerable<string>> dictionary2 = dictionary;
            List<string> list = new List<string>();
            list.Add(UIStringResource.UnitCentimeters);
            list.Add(UIStringResource.UnitInches);
            list.Add(UIStringResource.UnitPoints);
            list.Add(UIStringResource.UnitQuarterInches);
            list.Add(UIStringResource.UnitCM);
            list.Add(UIStringResource.UnitIN);
            list.Add(UIStringResource.UnitUK);
            list.Add(UIStringResource.UnitUS);
            list.Add(UIStringResource.UnitEU);
            ((IDictionary<SizeType, IEnumerable<string>>)dictionary2).Add(SizeType.International, list);
            Dictionary<SizeType, IEnumerable<string>> dictionary3 = dictionary;
            List<string> list2 = new List<string>();
            list2.Add(UIStringResource.Circumference);
            list2.Add(Dresden.Stitches);
            list2.Add(Dresden.Rows);
            list2.Add(Dresden.Distance);
            list2.Add(Dresden.BustCir);
            list2.Add(Dresden.UnderbustCir);
            list2.Add(Dresden.WaistCir);
            list2.Add(Dresden.WaistLength);
            list2.Add(Dresden.HipCir);
            list2.Add(UIStringResource.MeasureBackBottomLength);
            list2.Add(UIStringResource.MeasureBackEdge2NecklineLength);
            list2.Add(UIStringResource.MeasureBackLength);
            list2.Add(UIStringResource.MeasureBackUpperLength);
            list2.Add(UIStringResource.MeasureBackSlantChestUpperRight);
            list2.Add(UIStringResource.MeasureBackSlantChestUpperLeft);
            list2.Add(UIStringResource.MeasureBackSlantChestLowerRight);
            list2.Add(UIStringResource.MeasureBackSlantChestLowerLeft);
            list2.Add(UIStringResource.MeasureFrontShoulderRight);
            list2.Add(UIStringResource.MeasureFrontShoulderLeft);
            list2.Add(UIStringResource.MeasureBackShoulderRight);
            list2.Add(UIStringResource.MeasureBackShoulderLeft);
            ((IDictionary<SizeType, IEnumerable<string>>)dictionary3).Add(SizeType.ForLadiesAndGentelmens, list2);
            Dictionary<SizeType, IEnumerable<string>> dictionary4 = dictionary;
            List<string> list3 = new List<string>();
            list3.Add(UIStringResource.BalanceOffsetX);
            list3.Add(UIStringResource.BalanceOffsetY);
            list3.Add(UIStringResource.BalanceThreadPosition);
            list3.Add(UIStringResource.CameraFileRec);
            list3.Add(UIStringResource.Camera);
            list3.Add(UIStringResource.FrameParamLooseYarn);
            list3.Add(UIStringResource.SewingThreadTensionF);
            list3.Add(UIStringResource.SewingThreadTensionR);
            list3.Add(UIStringResource.VisionThreadTensionF);
            list3.Add(UIStringResource.VisionThreadTensionR);
            list3.Add(UIStringResource.FrameParamLockstitchStitchSpeed);
            list3.Add(UIStringResource.FrameParamChainstitchStitchSpeed);
            list3.Add(UIStringResource.FrameParamLockstitchSeamAllowance);
            list3.Add(UIStringResource.FrameParamChainstitchSeamAllowance);
            list3.Add(UIStringResource.FrameParamLockstitchShrinkage);
            ((IDictionary<SizeType, IEnumerable<string>>)dictionary4).Add(SizeType.ShortSize, list3);
            Dictionary<SizeType, IEnumerable<string>> dictionary5 = dictionary;
            List<string> list4 = new List<string>();
            list4.Add(UIStringResource.MeshData);
            list4.Add(UIStringResource.KnittedColorArea);
            list4.Add(UIStringResource.IntarsiaNumber);
            list4.Add(UIStringResource.EngraveNumber);
            list4.Add(UIStringResource.FixedYarnEnd);
            list4.Add(UIStringResource.FixedInnerYarn);
            list4.Add(UIStringResource.MeshDensity);
            list4.Add(UIStringResource.MeshOpeningLength);
            list4.Add(UIStringResource.LoopNumber);
            list4.Add(UIStringResource.Zone);
            ((IDictionary<SizeType, IEnumerable<string>>)dictionary5).Add(SizeType.UnderWear, list4);
            Dictionary<SizeType, IEnumerable<string>> dictionary6 = dictionary;
            List<string> list5 = new List<string>();
            list5.Add(UIStringResource.GuideLines);
            list5.Add(UIStringResource.TabLength);
            list5.Add(UIStringResource.TabGuideLength);
            list5.Add(UIStringResource.TabNumber);
            list5.Add(UIStringResource.TabPositionNumber);
            list5.Add(UIStringResource.TabPositionRangeLength);
            list5.Add(UIStringResource.TabPositionRangeCount);
            list5.Add(UIStringResource.TabDevelopmentParameterValue);
            list5.Add(UIStringResource.TabDevelopmentParameterItemCount);
            list5.Add(UIStringResource.TabPitchNumber);
            list5.Add(UIStringResource.TabPitchRangeLength);
            list5.Add(UIStringResource.TabPitchRangeCount);
            ((IDictionary<SizeType, IEnumerable<string>>)dictionary6).Add(SizeType.Children, list5);
            sizeNames = dictionary;
        }

        /// <summary>
        /// Throws InvalidOperationException with a translated message when either reference id is
        /// missing or the name is already taken. Otherwise it returns the view model of the new
        /// size, already positioned, filled and recalculated.
        /// </summary>
        public IShapeSizeItemViewModel CreateNewShapeSize(IShapeDataViewModel shapeDataViewModel, NewShapeSizeParameter newShapeSizeParameter)
        {
            if (!CheckNewShapeSizeParameter(shapeDataViewModel, newShapeSizeParameter))
            {
                throw new InvalidOperationException(Lanvemex.Translation.TranslationManager.Translation["IDS_EXISTING_SIZE_NAME"].ToString());
            }
            // The insert reference decides where the new size goes in the order, and its table
            // entries are the ones copied below. The grading reference is the base that the
            // measurements are recalculated from.
            IShapeSizeItemViewModel insertReferenceShapeSize = shapeDataViewModel.Items.First((IShapeSizeItemViewModel x) => x.Id.Equals(newShapeSizeParameter.ReferenceSizeIdForInsert));
            IShapeSizeItemViewModel baseSize = shapeDataViewModel.Items.First((IShapeSizeItemViewModel x) => x.Id.Equals(newShapeSizeParameter.ReferenceSizeIdForGrading));
            // Creating the data is expected to add a matching item view model to Items. The next
            // lookup finds it by reference and throws if no such item appears.
            IShapeSize newShapeSizeData = shapeDataViewModel.ShapeData.CreateShapeSize(baseSize.Name);
            IShapeSizeItemViewModel referenceShapeSize = shapeDataViewModel.Items.First((IShapeSizeItemViewModel x) => x.ShapeSize == newShapeSizeData);
            // The new data's id is read before copying from the base size and written back
            // afterwards. This way the item ends with the new size's own id, whatever CopyTo
            // writes.
            Guid id = newShapeSizeData.Id;
            baseSize.ShapeSize.CopyTo(newShapeSizeData);
            referenceShapeSize.Id = id;
            referenceShapeSize.Name = newShapeSizeParameter.Name;
            referenceShapeSize.Description = string.Empty;
            referenceShapeSize.IsNew = true;
            // Both branches place the new size through MoveShapeSizeAfter, with source and target
            // swapped, so the final position follows that method's index rule.
            if (!newShapeSizeParameter.InsertBefore)
            {
                MoveShapeSizeAfter(referenceShapeSize, insertReferenceShapeSize);
            }
            else
            {
                MoveShapeSizeAfter(insertReferenceShapeSize, referenceShapeSize);
            }
            ITableMeasurementViewModel tableMeasurementViewModel = shapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel;
            ITableFormulaViewModel tableFormulaViewModel = shapeDataViewModel.GradingDataViewModel.TableFormulaViewModel;
            List<ITableItemRefMeasurementOrFormulaBaseViewModel> list = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
            list.AddRange(tableMeasurementViewModel.Items);
            list.AddRange(tableFormulaViewModel.Items);
            // Each measurement and formula row gets a copy of the insert-reference size's entry,
            // re-keyed to the new id. First throws if a row has no entry for that size.
            foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item in list)
            {
                ISizeSpecificMeasurementOrFormulaViewModel sizeSpecificMeasurementOrFormulaViewModel = item.SizeSpecificMeasurementOrFormulaCollection.First((ISizeSpecificMeasurementOrFormulaViewModel x) => x.ShapeSizeViewModel == insertReferenceShapeSize);
                Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData = item.CreateSizeSpecificMeasurementOrFormulaData();
                sizeSpecificMeasurementOrFormulaViewModel.SizeSpecificMeasurementOrFormulaData.CopyTo(sizeSpecificMeasurementOrFormulaData);
                sizeSpecificMeasurementOrFormulaData.ShapeSizeId = referenceShapeSize.Id;
                item.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            }
            // Dimensioning rows get the same copy-and-rekey step as the measurement and formula
            // rows.
            foreach (ITableItemDimensioningViewModel item2 in shapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
            {
                ISizeSpecificDimensioningViewModel sizeSpecificDimensioningViewModel = item2.SizeSpecificDimensioningCollection.First((ISizeSpecificDimensioningViewModel x) => x.ShapeSizeViewModel == insertReferenceShapeSize);
                ISizeSpecificDimensioningData sizeSpecificDimensioningData = item2.CreateSizeSpecificDimensioningData();
                sizeSpecificDimensioningViewModel.SizeSpecificDimensioningData.CopyTo(sizeSpecificDimensioningData);
                sizeSpecificDimensioningData.ShapeSizeId = referenceShapeSize.Id;
                item2.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            }
            // Control-dimensioning rows get the same copy-and-rekey step.
            foreach (ITableItemControlDimensioningViewModel item3 in shapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items)
            {
                ISizeSpecificControlDimensioningViewModel sizeSpecificControlDimensioningViewModel = item3.SizeSpecificControlDimensioningCollection.First((ISizeSpecificControlDimensioningViewModel x) => x.ShapeSizeViewModel == insertReferenceShapeSize);
                ISizeSpecificControlDimensioningData sizeSpecificControlDimensioningData = item3.CreateSizeSpecificControlDimensioningData();
                sizeSpecificControlDimensioningViewModel.SizeSpecificControlDimensioningData.CopyTo(sizeSpecificControlDimensioningData);
                sizeSpecificControlDimensioningData.ShapeSizeId = referenceShapeSize.Id;
                item3.AddSizeSpecificControlDimensioningData(sizeSpecificControlDimensioningData);
            }
            // The yarn numbers are snapshotted with ToList so that Remove does not change the
            // sequence being enumerated.
            foreach (Lanvemex.Components.Data.Key16 item4 in newShapeSizeData.YarnConsumption.YarnNumbers.ToList())
            {
                newShapeSizeData.YarnConsumption.Remove(item4);
            }
            // The copied yarn figures are cleared. StitchCount becomes zero, the weight is marked
            // as not set by the user, and the weight is set to negative infinity rather than to a
            // number.
            newShapeSizeData.YarnConsumption.StitchCount = 0;
            newShapeSizeData.YarnConsumption.IsWeightSetByUser = false;
            newShapeSizeData.YarnConsumption.Weight = double.NegativeInfinity;
            // The current ignore mode is saved and set to CalculationAndRasterize only for the
            // recalculation, then put back.
            Ignore ignore = factory.IgnoreMode;
            factory.IgnoreMode = Ignore.CalculationAndRasterize;
            CalculateShapeSize(referenceShapeSize, baseSize, newShapeSizeParameter.IsWithGrading, newShapeSizeParameter.UseIncreaseGrading, newShapeSizeParameter.UseFactor, newShapeSizeParameter.Factor);
            factory.IgnoreMode = ignore;
            // After recalculation, every shape line of the new size is updated. Geometry is
            // recomputed only for lines that have at least one knitting-range placement.
            foreach (ISingleShapeViewModel shape in referenceShapeSize.SingleShapeCollection)
            {
                factory.ShapesBusiness.UpdateShapeLine(shape, true, true, true, null);
                foreach (ITableItemShapeLineViewModel shapeLinePlacement in shape.TableShapeLineViewModel.Items.Where((ITableItemShapeLineViewModel x) => x.KnittingRangePlacementCollection.Any()).ToList())
                {
                    factory.ShapesBusiness.UpdateShapeLineGeometry(shapeLinePlacement, true);
                }
            }
            return referenceShapeSize;
        }

        /// <summary>
        /// Matches with ==, an ordinal, case-sensitive comparison. A null name matches only items
        /// whose Name is also null.
        /// </summary>
        public bool ExistsShapeSizeName(IShapeDataViewModel shapeDataViewModel, string name)
        {
            return shapeDataViewModel.Items.Any((IShapeSizeItemViewModel x) => x.Name == name);
        }

        /// <summary>
        /// Suggests names from the last size's list, starting just after the last size's name and
        /// taking every second entry. With names [a,b,c,d,e] and last size "b", it returns c and
        /// e. Throws if there are no sizes, and collects from every list that contains the name.
        /// </summary>
        public IEnumerable<string> GetSizeNamesAfterLastExisting(IShapeDataViewModel shapeDataViewModel)
        {
            List<string> list = new List<string>();
            IShapeSizeItemViewModel shapeSizeItemViewModel = shapeDataViewModel.Items.Last();
            // Looks up every SizeType value in sizeNames, so each enum value needs an entry or the
            // indexer throws KeyNotFoundException.
            foreach (SizeType value in Enum.GetValues(typeof(SizeType)))
            {
                if (sizeNames[value].Contains(shapeSizeItemViewModel.Name))
                {
                    List<string> list2 = sizeNames[value].ToList();
                    for (int num = list2.IndexOf(shapeSizeItemViewModel.Name) + 1; num < list2.Count(); num += 2)
                    {
                        list.Add(list2[num]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Mirrors GetSizeNamesAfterLastExisting for the first size, collecting from index 0 up to
        /// but not including its position. It throws if there are no sizes.
        /// </summary>
        public IEnumerable<string> GetSizeNamesBeforeFirstExisting(IShapeDataViewModel shapeDataViewModel)
        {
            List<string> list = new List<string>();
            IShapeSizeItemViewModel shapeSizeItemViewModel = shapeDataViewModel.Items.First();
            foreach (SizeType value in Enum.GetValues(typeof(SizeType)))
            {
                if (sizeNames[value].Contains(shapeSizeItemViewModel.Name))
                {
                    List<string> list2 = sizeNames[value].ToList();
                    int num = list2.IndexOf(shapeSizeItemViewModel.Name);
                    // Starts at index 0, not at the entry next to the name, and steps by two. With
                    // [a,b,c,d,e] and a first size "d" at index 3, it returns a and c. A name at
                    // index 0 gives nothing.
                    for (int i = 0; i < num; i += 2)
                    {
                        list.Add(list2[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Removes all table entries, placements and single shapes of the size, then the size
        /// itself, and renumbers the rest. It returns true on every path that does not throw.
        /// </summary>
        public bool RemoveShapeSize(IShapeSizeItemViewModel shapeSizeViewModel)
        {
            IShapeDataViewModel dataViewModel = shapeSizeViewModel.ShapeDataViewModel;
            List<ITableItemRefMeasurementOrFormulaBaseViewModel> list = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
            foreach (ITableItemDimensioningViewModel item in dataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
            {
                // Each inner Where result is copied with ToList before removing, because the
                // removals change the collection being filtered.
                foreach (ISizeSpecificDimensioningViewModel item2 in item.SizeSpecificDimensioningCollection.Where((ISizeSpecificDimensioningViewModel o) => o.ShapeSizeViewModel == shapeSizeViewModel).ToList())
                {
                    item.RemoveSizeSpecificDimensioningData(item2.SizeSpecificDimensioningData);
                }
            }
            list.AddRange(dataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Cast<ITableItemRefMeasurementOrFormulaBaseViewModel>());
            list.AddRange(dataViewModel.GradingDataViewModel.TableFormulaViewModel.Items);
            foreach (ITableItemRefMeasurementOrFormulaBaseViewModel item3 in list)
            {
                foreach (ISizeSpecificMeasurementOrFormulaViewModel item4 in item3.SizeSpecificMeasurementOrFormulaCollection.Where((ISizeSpecificMeasurementOrFormulaViewModel o) => o.ShapeSizeViewModel == shapeSizeViewModel).ToList())
                {
                    item3.RemoveSizeSpecificMeasurementOrFormulaData(item4.SizeSpecificMeasurementOrFormulaData);
                }
            }
            foreach (ITableItemControlDimensioningViewModel item5 in dataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items)
            {
                foreach (ISizeSpecificControlDimensioningViewModel item6 in item5.SizeSpecificControlDimensioningCollection.Where((ISizeSpecificControlDimensioningViewModel o) => o.ShapeSizeViewModel == shapeSizeViewModel).ToList())
                {
                    item5.RemoveSizeSpecificControlDimensioningData(item6.SizeSpecificControlDimensioningData);
                }
            }
            // The single shapes are snapshotted so that RemoveSingleShape can run while iterating.
            foreach (ISingleShapeViewModel shape in shapeSizeViewModel.SingleShapeCollection.ToList())
            {
                foreach (ITableItemShapeLineViewModel item7 in shape.TableShapeLineViewModel.Items.ToList())
                {
                    // Placements are removed only from lines with a non-zero size in X or Y. A
                    // line with both sizes at exactly 0 keeps its placements.
                    if (!(item7.LineSizeXInCm == 0d && item7.LineSizeYInCm == 0d) && item7.KnittingRangePlacementCollection.Any())
                    {
                        item7.KnittingRangePlacementCollection.ToList().ForEach(placement => item7.RemoveKnittingRangePlacementData(placement.KnittingRangePlacementData));
                    }
                }
                shapeSizeViewModel.ShapeSize.RemoveSingleShape(shape.SingleShape);
            }
            // If the removed size is selected, selection moves to the first other item in Items.
            // If it is the only size, First throws.
            if (dataViewModel.GradingDataViewModel.SelectedShapeSizeId.Equals(shapeSizeViewModel.Id))
            {
                dataViewModel.GradingDataViewModel.SelectedShapeSizeId = dataViewModel.Items.First((IShapeSizeItemViewModel x) => x != shapeSizeViewModel).Id;
            }
            dataViewModel.ShapeData.RemoveShapeSizeWithUnsedShapes(shapeSizeViewModel.ShapeSize);
            // Items are sorted by their old Index and renumbered 0..n-1. For example, old indices
            // 0,2,3 become 0,1,2, which closes the gap left by the removed size. The ushort
            // counter limits this to 65535 items.
            List<IShapeSizeItemViewModel> list2 = dataViewModel.Items.OrderBy((IShapeSizeItemViewModel o) => o.Index).ToList();
            for (ushort num = 0; num < list2.Count(); num = (ushort)(num + 1))
            {
                list2[num].Index = num;
            }
            return true;
        }

        /// <summary>
        /// Derives the target size's measurement lengths from the reference size, then recalculates
        /// every formula and the measurement data. Each measurement row must have an entry for the
        /// reference size, or First throws.
        /// </summary>
        public void CalculateShapeSize(IShapeSizeItemViewModel shapeSizeToCalculate, IShapeSizeItemViewModel referenceShapeSize, bool withGrading, bool increaseGrading, bool useFactor, double factor)
        {
            IShapeDataViewModel dataViewModel = shapeSizeToCalculate.ShapeDataViewModel;
            // Changed infos are reset before any update, so what follows records only the changes
            // made by this calculation.
            factory.Pattern.ResetChangedInfos();
            foreach (ITableItemMeasurementViewModel item in dataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items)
            {
                ISizeSpecificMeasurementOrFormulaViewModel sizeSpecificMeasurementOrFormulaViewModel = item.SizeSpecificMeasurementOrFormulaCollection.First((ISizeSpecificMeasurementOrFormulaViewModel o) => o.ShapeSizeViewModel == referenceShapeSize);
                double value;
                // Without grading, the reference length is copied unchanged.
                if (!withGrading)
                {
                    value = sizeSpecificMeasurementOrFormulaViewModel.LengthInCm;
                }
                else if (useFactor)
                {
                    // The factor is a percentage. With factor 5 and a reference of 40 cm,
                    // increasing gives 105 * 40 / 100 = 42 cm and decreasing gives 38 cm.
                    value = (increaseGrading ? 100.0 + factor : 100.0 - factor) * sizeSpecificMeasurementOrFormulaViewModel.LengthInCm / 100.0;
                }
                else
                {
                    // Without a factor, the row's fixed step is added or subtracted. A reference
                    // of 40 cm with a step of 2 cm gives 42 cm or 38 cm.
                    double gradingIncrement = item.DifferenceToNextSizeInCm;
                    value = increaseGrading ? sizeSpecificMeasurementOrFormulaViewModel.LengthInCm + gradingIncrement : sizeSpecificMeasurementOrFormulaViewModel.LengthInCm - gradingIncrement;
                }
                factory.Pattern.UpdateLengthInCm(item, shapeSizeToCalculate, value);
            }
            // Formulas are updated only after every measurement length is set, so any formula that
            // reads a measurement sees the new values.
            foreach (ITableItemFormulaViewModel item2 in dataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
            {
                factory.Pattern.UpdateFormulaValue(item2, shapeSizeToCalculate);
            }
            factory.Pattern.UpdateMeasurement();
        }

        /// <summary>
        /// Rebuilds the order by Index, removes the source, and inserts it at the target's old
        /// Index, then renumbers. With [A0,B1,C2,N3], moving N with target B gives [A,N,B,C]. With
        /// [A0,N1,B2,C3], it gives [A,B,N,C].
        /// </summary>
        public void MoveShapeSizeAfter(IShapeSizeItemViewModel source, IShapeSizeItemViewModel target)
        {
            List<IShapeSizeItemViewModel> list = source.ShapeDataViewModel.Items.OrderBy((IShapeSizeItemViewModel o) => o.Index).ToList();
            list.Remove(source);
            list.Insert(target.Index, source);
            // The ushort loop renumbers to 0..n-1, so Index values stay dense after every move.
            for (ushort num = 0; num < list.Count(); num = (ushort)(num + 1))
            {
                list[num].Index = num;
            }
        }

        /// <summary>
        /// For each key, scans every single shape of every size. It stops at the first free shape
        /// mark or shape-element fill whose pattern element uses that key. An empty set does
        /// nothing.
        /// </summary>
        public void CheckAndDeletePatternElements(IShapeDataViewModel shapeDataViewModel, HashSet<Lanvemex.Components.Data.Key16> patternElementKeysToDelete)
        {
            foreach (Lanvemex.Components.Data.Key16 patternElementKey in patternElementKeysToDelete)
            {
                bool isElementInShape = false;
                // The break only leaves this shape loop. The outer loop still goes on to the next
                // key.
                foreach (ISingleShapeViewModel item in shapeDataViewModel.Items.SelectMany((IShapeSizeItemViewModel x) => x.SingleShapeCollection))
                {
                    if (item.FreeTableItemShapeMarkCollection.Any((ITableItemShapeMarkViewModel x) => x.PatternElement.IsKey && x.PatternElement.Key.Key == patternElementKey.Key))
                    {
                        isElementInShape = true;
                        break;
                    }
                    if (item.SingleShape.AllShapeElements.Any((IShapeElement x) => x.FillOptionsRef.FillPatternElement.IsKey && x.FillOptionsRef.FillPatternElement.Key.Key == patternElementKey.Key))
                    {
                        isElementInShape = true;
                        break;
                    }
                }
                // An element is removed from the shape data only when no shape in any size refers
                // to its key.
                if (!isElementInShape)
                {
                    shapeDataViewModel.ShapeData.RemovePatternElement(shapeDataViewModel.ShapeData.GetPatternElement(patternElementKey));
                }
            }
        }

        /// <summary>
        /// Recomputes stitch counts and yarn shares for every size, then fills in weights that were
        /// not set by the user, in proportion to stitch count.
        /// </summary>
        public void UpdateYarnConsumptionForAllSizes(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (IShapeSizeItemViewModel item3 in shapeDataViewModel.Items)
            {
                UpdateYarnConsumptionForShapeSize(item3);
            }
            // The reference is the first size, in Items order, whose weight is set by the user,
            // whose stitch count is non-zero and whose weight is above 100. The starting value of
            // 200 is never used, because the method returns when no reference is found.
            double num = 200.0;
            int num2 = 0;
            foreach (IShapeSizeItemViewModel item4 in shapeDataViewModel.Items)
            {
                if (item4.ShapeSize.YarnConsumption.IsWeightSetByUser && item4.ShapeSize.YarnConsumption.StitchCount != 0 && item4.ShapeSize.YarnConsumption.Weight > 100.0)
                {
                    num = item4.ShapeSize.YarnConsumption.Weight;
                    num2 = item4.ShapeSize.YarnConsumption.StitchCount;
                    break;
                }
            }
            // Without a reference size, all weights keep their current values.
            if (num2 <= 0)
            {
                return;
            }
            foreach (IShapeSizeItemViewModel item5 in shapeDataViewModel.Items)
            {
                if (!item5.ShapeSize.YarnConsumption.IsWeightSetByUser)
                {
                    // Weight scales linearly with stitches. With a reference of 300 for 6000
                    // stitches, a size with 5000 stitches gets 300 * 5000 / 6000 = 250.
                    item5.ShapeSize.YarnConsumption.Weight = num * item5.ShapeSize.YarnConsumption.StitchCount / num2;
                }
            }
        }

        /// <summary>
        /// Sums stitches and per-yarn consumption over all shapes of one size, weighted by the
        /// number of pieces to knit. It then stores each yarn's share as a percentage of the total.
        /// </summary>
        private void UpdateYarnConsumptionForShapeSize(IShapeSizeItemViewModel shapeSizeToUpdate)
        {
            IDictionary<Lanvemex.Components.Data.Key16, double> dictionary = new Dictionary<Lanvemex.Components.Data.Key16, double>();
            shapeSizeToUpdate.YarnConsumption.StitchCount = 0;
            // The total starts at 0.1, so the division below never divides by zero. Shares
            // therefore add up to slightly under 100: yarns of 30 and 70 give 30 / 100.1 * 100 ≈
            // 29.97 and 69.93.
            double num = 0.1;
            foreach (ISingleShapeViewModel shape in shapeSizeToUpdate.SingleShapeCollection)
            {
                IDictionary<Lanvemex.Components.Data.Key16, double> dictionary2 = factory.ShapeViewModelService.GetPatternElementYarnConsumptions(shape);
                IYarnConsumption yarnConsumption = shapeSizeToUpdate.YarnConsumption;
                // Stitch count is the consumption of each shape multiplied by how many pieces of
                // it are knitted, summed over all shapes.
                yarnConsumption.StitchCount = yarnConsumption.StitchCount + factory.ShapeViewModelService.GetYarnConsumption(shape) * shape.FabricPieceViewModel.CountOfPiecesToKnit;
                foreach (KeyValuePair<Lanvemex.Components.Data.Key16, double> item in dictionary2)
                {
                    // A yarn's amount in a shape is scaled by the piece count before being merged
                    // into the per-key totals and the overall total.
                    double num2 = item.Value * shape.FabricPieceViewModel.CountOfPiecesToKnit;
                    if (!dictionary.ContainsKey(item.Key))
                    {
                        dictionary.Add(item.Key, num2);
                    }
                    else
                    {
                        dictionary[item.Key] += num2;
                    }
                    num += num2;
                }
            }
            // Yarn numbers that no longer appear in any shape are removed. A snapshot is taken
            // because Remove changes the collection.
            List<Lanvemex.Components.Data.Key16> list = shapeSizeToUpdate.YarnConsumption.YarnNumbers.ToList();
            foreach (Lanvemex.Components.Data.Key16 item2 in list)
            {
                if (!dictionary.ContainsKey(item2))
                {
                    shapeSizeToUpdate.YarnConsumption.Remove(item2);
                }
            }
            foreach (KeyValuePair<Lanvemex.Components.Data.Key16, double> item3 in dictionary)
            {
                // Each share is this yarn's total divided by the overall total, times 100.
                double value = item3.Value / num * 100.0;
                shapeSizeToUpdate.YarnConsumption.Add(item3.Key, value);
            }
        }

        /// <summary>
        /// Returns true only when both reference ids exist in Items and the new name is not used by
        /// any existing size.
        /// </summary>
        private bool CheckNewShapeSizeParameter(IShapeDataViewModel shapeDataViewModel, NewShapeSizeParameter newShapeSizeParameter)
        {
            if (shapeDataViewModel.Items.Any((IShapeSizeItemViewModel o) => o.Id.Equals(newShapeSizeParameter.ReferenceSizeIdForGrading)) && shapeDataViewModel.Items.Any((IShapeSizeItemViewModel o) => o.Id.Equals(newShapeSizeParameter.ReferenceSizeIdForInsert)) && !ExistsShapeSizeName(shapeDataViewModel, newShapeSizeParameter.Name))
            {
                return true;
            }
            return false;
        }
    }
}
