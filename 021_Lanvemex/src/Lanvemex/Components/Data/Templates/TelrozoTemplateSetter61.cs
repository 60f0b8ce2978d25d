/*
 * Writes a second fixed template into the shape data, keyed to the same shape size Guid as
 * TelrozoTemplateSetter60. It adds a measurement row and a formula row; the formula's comment and
 * description are "Länge des Innenbein vorne", and it uses measurement-or-formula keys 655 and
 * 562. It then adds two dimensioning rows that name that formula by its text in FormulaReference.
 * Every table item is created with CreateItem(GetNextFreeMainKey()) and added to its table before
 * the next item is created. Each child record is likewise created, then added, then filled.
 * Nothing checks for existing rows, so each call adds a new set.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This class's GuidAttribute differs from the shape size Guid the method writes, which is the
    /// Guid of TelrozoTemplateSetter60.
    /// </summary>
    [Guid("4b7a4df5-5712-45aa-ae3e-c081199bf123")]
    public sealed class TelrozoTemplateSetter61 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Forced explicit default ctor
        /// </summary>
        public TelrozoTemplateSetter61()
        {
        }

        /// <inheritdoc cref="ITelrozoTemplateSetter.SetTemplateData"/>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Check base shape
            shapeData.Grading.SelectedShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");

            // Formula for Länge des Innenbein vorne
            ITableRefMeasurement formulasLaengeDesInnenbeinVorneRef = shapeData.Grading.TableMeasurement;

            // If GetNextFreeMainKey derives the key from items already in the table, then adding
            // each item before the next call keeps the keys distinct. CheckGrading gets 1 == 0,
            // which is false.
            ITableItemRefMeasurement formulasLaengeDesInnenbeinVorneRecordDescriptionBegin = formulasLaengeDesInnenbeinVorneRef.CreateItem(formulasLaengeDesInnenbeinVorneRef.GetNextFreeMainKey()); formulasLaengeDesInnenbeinVorneRef.Add(formulasLaengeDesInnenbeinVorneRecordDescriptionBegin);
            formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.CheckGrading = 1 == 0;
            formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.ExportMode = "2";
            formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.Description = "Innenbein vorne";
            formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.Description = "Innenbein vorne";

            // The measurement and the formula each get one size-specific entry for the shape size,
            // with LengthInCm set to 0.
            ISizeSpecificMeasurementOrFormulaData formulasLaengeDesInnenbeinVorneSSizeItem = formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.CreateSizeSpecificMeasurementOrFormulaData(); formulasLaengeDesInnenbeinVorneRecordDescriptionBegin.AddSizeSpecificMeasurementOrFormulaData(formulasLaengeDesInnenbeinVorneSSizeItem);
            formulasLaengeDesInnenbeinVorneSSizeItem.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            formulasLaengeDesInnenbeinVorneSSizeItem.LengthInCm = 0;

            ITableRefFormula formulasLaengeDesInnenbeinVorneRecordRecord = shapeData.Grading.TableFormula;
            ITableItemRefFormula ttmpFormlaItem = formulasLaengeDesInnenbeinVorneRecordRecord.CreateItem(formulasLaengeDesInnenbeinVorneRecordRecord.GetNextFreeMainKey()); formulasLaengeDesInnenbeinVorneRecordRecord.Add(ttmpFormlaItem);
            ttmpFormlaItem.Comment = "Länge des Innenbein vorne";
            // Both references pass 1 == 2, which is false, as their flag. They point at keys 655
            // and 562; key 655 is also a reference element key in TelrozoTemplateSetter60.
            ttmpFormlaItem.UsedMeasurementOrFormula = new[]
            {
                new UsedMeasurementOrFormulaReference(1 == 2, new Key16(655)),
                new UsedMeasurementOrFormulaReference(1 == 2, new Key16(562)),
            };
            ttmpFormlaItem.ExportMode = "2";
            ttmpFormlaItem.Description = "Länge des Innenbein vorne";
            ttmpFormlaItem.Description = "Länge des Innenbein vorne";

            ISizeSpecificMeasurementOrFormulaData formulasLaengeDesInnenbeinVorneRecordSSizeItem = ttmpFormlaItem.CreateSizeSpecificMeasurementOrFormulaData(); ttmpFormlaItem.AddSizeSpecificMeasurementOrFormulaData(formulasLaengeDesInnenbeinVorneRecordSSizeItem);
            formulasLaengeDesInnenbeinVorneRecordSSizeItem.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            formulasLaengeDesInnenbeinVorneRecordSSizeItem.LengthInCm = 0;

            // Dimensions for Inneneinbein vorne
            ITableRefDimensioning dimensionsInneneinbeinVorneRef = shapeData.Grading.TableDimensioning;

            ITableItemRefDimensioning dimensionsInneneinbeinVorneRecord = dimensionsInneneinbeinVorneRef.CreateItem(dimensionsInneneinbeinVorneRef.GetNextFreeMainKey()); dimensionsInneneinbeinVorneRef.Add(dimensionsInneneinbeinVorneRecord);
            dimensionsInneneinbeinVorneRecord.ExportMode = "2";
            dimensionsInneneinbeinVorneRecord.Comment = "Inneneinbein vorne";
            dimensionsInneneinbeinVorneRecord.Description = "Inneneinbein vorne";
            // The dimensioning row is linked to the formula by text. This string matches the
            // Description set on the formula above, so both must change together.
            dimensionsInneneinbeinVorneRecord.FormulaReference = "Länge des Innenbein vorne";

            ISizeSpecificDimensioningData dimensionsInneneinbeinVorneSSizeItem = dimensionsInneneinbeinVorneRecord.CreateSizeSpecificDimensioningData(); dimensionsInneneinbeinVorneRecord.AddSizeSpecificDimensioningData(dimensionsInneneinbeinVorneSSizeItem);
            dimensionsInneneinbeinVorneSSizeItem.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            // This row gets a single Diamond dimensioning with Value 410, not flagged negative.
            IConcreteDimensioningData dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond = dimensionsInneneinbeinVorneRecord.CreateConcreteDimensioningData(); dimensionsInneneinbeinVorneRecord.AddConcreteDimensioningData(dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond);
            dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond.LabelName = "Diamond";
            dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond.WorldSheet = true;
            dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond.ValueIsNegative = false;
            dimensionsInneneinbeinVorneCConcreteDimensionItemDiamond.Value = 410;

            // Dimensions for Laenge
            ITableItemRefDimensioning dimensionsLaengeRecord = dimensionsInneneinbeinVorneRef.CreateItem(dimensionsInneneinbeinVorneRef.GetNextFreeMainKey()); dimensionsInneneinbeinVorneRef.Add(dimensionsLaengeRecord);
            dimensionsLaengeRecord.ExportMode = "2";
            dimensionsLaengeRecord.Comment = "Laenge";
            dimensionsLaengeRecord.Description = "Laenge";
            dimensionsLaengeRecord.FormulaReference = "Länge des Innenbein vorne";

            ISizeSpecificDimensioningData dimensionsLaengeSSizeItem = dimensionsLaengeRecord.CreateSizeSpecificDimensioningData(); dimensionsLaengeRecord.AddSizeSpecificDimensioningData(dimensionsLaengeSSizeItem);
            dimensionsLaengeSSizeItem.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");

            // Two concrete dimensionings, both labelled Diamond, are added in order: Value 20 with
            // ValueIsNegative true, then Value 40 with it false.
            IConcreteDimensioningData dimensionsLaengeCConcreteDimensionItem = dimensionsLaengeRecord.CreateConcreteDimensioningData(); dimensionsLaengeRecord.AddConcreteDimensioningData(dimensionsLaengeCConcreteDimensionItem);
            dimensionsLaengeCConcreteDimensionItem.LabelName = "Diamond";
            dimensionsLaengeCConcreteDimensionItem.WorldSheet = true;
            dimensionsLaengeCConcreteDimensionItem.ValueIsNegative = true;
            dimensionsLaengeCConcreteDimensionItem.Value = 20;

            IConcreteDimensioningData dimensionsLaengeCConcreteDimensionItem0 = dimensionsLaengeRecord.CreateConcreteDimensioningData(); dimensionsLaengeRecord.AddConcreteDimensioningData(dimensionsLaengeCConcreteDimensionItem0);
            dimensionsLaengeCConcreteDimensionItem0.LabelName = "Diamond";
            dimensionsLaengeCConcreteDimensionItem0.WorldSheet = true;
            dimensionsLaengeCConcreteDimensionItem0.ValueIsNegative = false;
            dimensionsLaengeCConcreteDimensionItem0.Value = 40;
        }
    }
}
