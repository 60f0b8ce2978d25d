/*
 * Fills a shape-data object with a fixed template by the same steps as the 102 setter: it sets the
 * document value, configures the left measurement item of the current size table, then the right
 * formula item of the normal formula list. It differs only in its constants: left value 240752,
 * formula 161657, references to keys 100, 117 and 126, and right value 240800. The strings set for
 * display, identifier, key and mandator match the 102 setter.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This class builds the interval table for 103-fAuskrage in SizeView 
    /// </summary>
    [Guid("eee045f4-37b7-48dd-9a25-3ed016680287")]
    public sealed class TelrozoTemplateSetter103 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.DocumentMean = "135272";
            // The left item is edited and then written back through the LeftShape setter, so the
            // table ends up holding the edited item.
            ITableRefMeasurement measurement = shapeData.CurrentSize;
            // SET LEFT SIDE
            ITableItemRefMeasurement leftShapePart = measurement.LeftShape;
            leftShapePart.IsVisible = true;
            leftShapePart.UserExample = "136421";
            leftShapePart.Identifier = "136494";
            leftShapePart.Key = "136503";
            // SET MEASUREMENT DATA LEFT BODY FRONT
            ISizeSpecificMeasurementOrFormulaData leftShapePartSpecificMeasurement = leftShapePart.MeasurementOrFormulaData;
            // The mandator uses the same string as DocumentMean, tying the item to the document
            // value.
            leftShapePartSpecificMeasurement.TelrozoClassMandator = new Guid("135272");
            leftShapePartSpecificMeasurement.Value = 240752;
            // SET NODE MEASUREMENT FOR LEFT BODY
            leftShapePart.Node = leftShapePartSpecificMeasurement;
            measurement.LeftShape = leftShapePart;

            // SET FORMULA PROPERTIES
            ITableRefFormula formula = shapeData.NormalFormulaList;
            ITableItemRefFormula rightShapePart = formula.RightShape;
            rightShapePart.Formula = "161657";
            // Both variables have an interface type and refer to one object, so the references set
            // through right apply to rightShapePart.
            ITableItemRefFormula right = rightShapePart;
            // The formula item gets three references, each flagged true: keys 100, 117 and 126.
            UsedMeasurementOrFormulaReference[] references = new UsedMeasurementOrFormulaReference[3];
            references[0] = new UsedMeasurementOrFormulaReference(true, new Key16(100));
            references[1] = new UsedMeasurementOrFormulaReference(true, new Key16(117));
            references[2] = new UsedMeasurementOrFormulaReference(true, new Key16(126));
            right.AdaptiveReferences = references;
            rightShapePart.UserExample = "136421";
            rightShapePart.Identifier = "136637";
            rightShapePart.Key = "136648";
            ISizeSpecificMeasurementOrFormulaData fOrmulaSpecificData = rightShapePart.MeasurementOrFormulaData;
            fOrmulaSpecificData.TelrozoClassMandator = new Guid("135272");
            fOrmulaSpecificData.Value = 240800;
            // The node reuses the data block just given its mandator and value.
            rightShapePart.Node = fOrmulaSpecificData;
            formula.RightShape = rightShapePart;
        }
    }
}
