/*
 * Pushes grading-property changes out to every single shape reached through the sizes of the
 * grading data, walking size items, then single shapes, then shape elements. Each public method
 * writes the new values first and then asks the factory's shape-line logic to recompute each
 * affected shape, so values are never left changed without a refresh. The factory passed in is the
 * only state held, and every method reads it afresh rather than caching what it returns.
 */
namespace A {
    using Lanvemex.Components.Business;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Components.Data.PatternData.Tables;
    sealed class GradingPropertiesBusiness : IGradingPropertiesBusiness {
        /// <summary>
        /// Source of the calculation, shape-line and table updaters; it is kept for the object's
        /// lifetime and read on each call.
        /// </summary>
        readonly PatternBusiness factory;

        public GradingPropertiesBusiness(PatternBusiness factory) {
            this.factory = factory;
        }
        public void UpdateUserInputUnit(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel) {
            TNE.J(factory).UpdateCalculation(UDF.J(ODF.J(gradingPropertiesDataViewModel)));
        }

        /// <summary>
        /// Copies a single default property, chosen by changedValue, from the grading defaults into
        /// every shape element, and leaves the element's other values as they are.
        /// </summary>
        public void UpdateDefaultShapeLineData(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, DefaultShapeLineValuesProperties changedValue) {
            IShapeDataViewModel shapeData = UDF.J(ODF.J(gradingPropertiesDataViewModel));
            IDefaultShapeLineValues defaults = FME.J(gradingPropertiesDataViewModel);
            foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in JVE.J(shapeData)) {
                foreach (ISingleShapeViewModel singleShapeViewModel in NJF.J(shapeSizeItemViewModel)) {
                    foreach (IShapeElementViewModel shapeElementViewModel in SBT.J(singleShapeViewModel)) {
                        IDefaultShapeLineValues elementValues = TJF.J(shapeElementViewModel);
                        // A changedValue with no matching case writes nothing, but the shape is
                        // still refreshed after its elements.
                        switch (changedValue) {
                            case DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId:
                                YBX.J(elementValues, BQX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.NarrowingWidth:
                                RJF.J(elementValues, BIZ.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook:
                                YJF.J(elementValues, HQZ.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId:
                                TBX.J(elementValues, UQX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId:
                                JBX.J(elementValues, OQX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.WideningWidth:
                                JJF.J(elementValues, BLZ.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId:
                                XBX.J(elementValues, WMX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.FadeOutWidth:
                                // When the value read from the single shape equals AXV.ask, the
                                // element is given ushort.MaxValue rather than the default width,
                                // so that shape keeps the marker and the new default is not
                                // applied to it.
                                if (SHX.J(OBT.J(singleShapeViewModel)) != A.AXV.ask) {
                                    IME.J(elementValues, JLZ.J(defaults));
                                } else {
                                    IME.J(elementValues, ushort.MaxValue);
                                }

                                break;
                            case DefaultShapeLineValuesProperties.BindOffKnittingElement:
                                NBX.J(elementValues, HMX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.NarrowingIncrease:
                                VJF.J(elementValues, DJF.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening:
                                AJF.J(elementValues, HIZ.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.WideningIncrease:
                                CJF.J(elementValues, PJF.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId:
                                RBX.J(elementValues, KQX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.BindingOffFromStepWidth:
                                WJF.J(elementValues, HJF.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.RangeAttributeTableItemKey:
                                BDF.J(elementValues, PMX.J(defaults));
                                break;
                            case DefaultShapeLineValuesProperties.RibType:
                                // RibType is written to each table item line of the element rather
                                // than to the element's own values.
                                foreach (ITableItemShapeLineViewModel tableItemShapeLineViewModel in AHX.J(shapeElementViewModel)) {
                                    ZME.J(SME.J(tableItemShapeLineViewModel), EME.J(defaults));
                                }
                                break;
                        }
                    }
                    // Runs once per single shape, after all of its elements are written, so each
                    // shape is recomputed only once and with every element already updated; all
                    // three flags are false here, unlike the other refreshes.
                    VTE.J(factory).UpdateShapeLine(singleShapeViewModel, false, false, false, null);
                }
            }
        }

        public void SetStitchDensityTo(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, double newValue) {
            var num = VDT.J(gradingPropertiesDataViewModel);
            // When LJF.J is false, the input is scaled by 254.0 before storing, so an input of 2
            // is stored as 508.
            newValue = LJF.J(gradingPropertiesDataViewModel) ? newValue : newValue * 254.0;
            double num2 = VDT.J(gradingPropertiesDataViewModel);
            // The store and every refresh below run only when NNE.J returns false for the current
            // value and the new one.
            if (!NNE.J(ref num2, newValue)) {
                SJF.J(gradingPropertiesDataViewModel, newValue);
                // VDT.J is read again after SJF.J, so each single shape receives the value as it
                // stands after the store.
                foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in JVE.J(UDF.J(ODF.J(gradingPropertiesDataViewModel)))) {
                    foreach (ISingleShapeViewModel singleShapeViewModel in NJF.J(shapeSizeItemViewModel)) {
                        WKE.J(singleShapeViewModel, VDT.J(gradingPropertiesDataViewModel));
                    }
                }

                // Each table item's two values are scaled by the new stored value over num, the
                // value read before the store; going from 10 to 20 gives a factor of 2, so an item
                // holding 5 and 8 ends with 10 and 16.
                foreach (ITableItemStitchDensityViewModel tableItemStitchDensityViewModel in RBJ.J(TBJ.J(XBJ.J(UDF.J(ODF.J(gradingPropertiesDataViewModel)))))) {
                    JBJ.J(tableItemStitchDensityViewModel, YKE.J(tableItemStitchDensityViewModel) * (VDT.J(gradingPropertiesDataViewModel) / num));
                    YBJ.J(tableItemStitchDensityViewModel, XKE.J(tableItemStitchDensityViewModel) * (VDT.J(gradingPropertiesDataViewModel) / num));
                    // Called once per table item, right after both of its values are rescaled.
                    ZJF.J(factory).updateSecondarys(tableItemStitchDensityViewModel, false);
                }

                // The full refresh runs only after every shape and table item holds its new value,
                // so no recomputation sees a half-updated density.
                foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in JVE.J(UDF.J(ODF.J(gradingPropertiesDataViewModel)))) {
                    foreach (ISingleShapeViewModel singleShapeViewModel in NJF.J(shapeSizeItemViewModel)) {
                        VTE.J(factory).UpdateShapeLine(singleShapeViewModel, true, true, true, null);
                    }
                }
            }
        }

        /// <summary>
        /// Passes newValue to ConvertStepSublines for each single shape in turn, with no refresh
        /// afterward.
        /// </summary>
        public void ConvertShapeToHandKnittingMethod(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel, bool newValue) {
            foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in JVE.J(UDF.J(ODF.J(gradingPropertiesDataViewModel)))) {
                foreach (ISingleShapeViewModel singleShapeViewModel in NJF.J(shapeSizeItemViewModel)) {
                    VTE.J(factory).ConvertStepSublines(singleShapeViewModel, newValue);
                }
            }
        }

        /// <summary>
        /// Recomputes each single shape with all three flags set, the same refresh that a stitch
        /// density change ends with.
        /// </summary>
        public void UpdatePropertiesToAllSingleShapes(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel) {
            foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in JVE.J(UDF.J(ODF.J(gradingPropertiesDataViewModel)))) {
                foreach (ISingleShapeViewModel singleShapeViewModel in NJF.J(shapeSizeItemViewModel)) {
                    VTE.J(factory).UpdateShapeLine(singleShapeViewModel, true, true, true, null);
                }
            }
        }
    }
}
