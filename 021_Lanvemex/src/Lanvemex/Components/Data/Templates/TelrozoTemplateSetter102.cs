/*
 * Fills a shape-data object with a fixed template for one size-view entry: it sets the document
 * value, then configures the left measurement item of the current size table and the right formula
 * item of the normal formula list. Each item receives display strings, a measurement-or-formula
 * data block with a class mandator and a numeric value, and that same block as its node. Nothing
 * is read from the input except the objects being edited; every value written is a constant.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This class builds the interval table for 102-fAuskrage in SizeView 
    /// </summary>
    [Guid("89363914-5582-45e2-a170-0534c9687521")]
    public sealed class TelrozoTemplateSetter102 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.DocumentMean = "135272";
            // The left item is fetched, edited and then written back through the LeftShape setter,
            // so the table holds the edited item whether or not the getter hands out a shared
            // object.
            ITableRefMeasurement measurement = shapeData.CurrentSize;
            // SET LEFT SIDE
            ITableItemRefMeasurement leftShapePart = measurement.LeftShape;
            leftShapePart.IsVisible = true;
            leftShapePart.UserExample = "136421";
            leftShapePart.Identifier = "136494";
            leftShapePart.Key = "136503";
            // SET MEASUREMENT DATA LEFT BODY FRONT
            ISizeSpecificMeasurementOrFormulaData leftShapePartSpecificMeasurement = leftShapePart.MeasurementOrFormulaData;
            // The mandator is parsed from the same string assigned to DocumentMean, so the item
            // and the document carry one matching value.
            leftShapePartSpecificMeasurement.TelrozoClassMandator = new Guid("135272");
            leftShapePartSpecificMeasurement.Value = 240692;
            // SET NODE MEASUREMENT FOR LEFT BODY
            leftShapePart.Node = leftShapePartSpecificMeasurement;
            measurement.LeftShape = leftShapePart;

            // SET FORMULA PROPERTIES
            ITableRefFormula formula = shapeData.NormalFormulaList;
            // The right formula item follows the same fetch, edit and write-back order as the left
            // measurement item.
            ITableItemRefFormula rightShapePart = formula.RightShape;
            rightShapePart.Formula = "161584";
            // Both variables have an interface type, so they refer to the same object, and
            // AdaptiveReferences set through right lands on rightShapePart.
            ITableItemRefFormula right = rightShapePart;
            // Three references, each flagged true, point to keys 100, 116 and 117, and become the
            // formula item's adaptive references.
            UsedMeasurementOrFormulaReference[] references = new UsedMeasurementOrFormulaReference[3];
            references[0] = new UsedMeasurementOrFormulaReference(true, new Key16(100));
            references[1] = new UsedMeasurementOrFormulaReference(true, new Key16(116));
            references[2] = new UsedMeasurementOrFormulaReference(true, new Key16(117));
            right.AdaptiveReferences = references;
            rightShapePart.UserExample = "136421";
            rightShapePart.Identifier = "136637";
            rightShapePart.Key = "136648";
            ISizeSpecificMeasurementOrFormulaData fOrmulaSpecificData = rightShapePart.MeasurementOrFormulaData;
            fOrmulaSpecificData.TelrozoClassMandator = new Guid("135272");
            fOrmulaSpecificData.Value = 240740;
            // The node is the same data block edited just above, not a new one.
            rightShapePart.Node = fOrmulaSpecificData;
            formula.RightShape = rightShapePart;
        }
    }
}
