/*
 * Fills a shape-data object with a fixed template. It first converts the object's machine setting,
 * then appends six dimensioning items and eight grading-point items to its grading tables. It then
 * makes sure the shape size keyed by ModelTypes.Basic.Size carries an artwork shape and a
 * perspective shape. Control runs straight through in that order, and both shape sections branch
 * on whether a shape with the matching user value already exists under that size. A missing shape
 * is built with four aspects and four lines; an existing one has one jack removed, two aspects
 * added and four more lines appended.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates;

/// <summary>
/// GuidAttribute fixes the GUID the runtime reports for this class (Type.GUID, COM interop) instead
/// of one being generated. Changing the string gives the class a different identity to anything
/// that looks it up by that GUID.
/// </summary>
[Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576")]
public sealed class TelrozoTemplateSetter32 : ITelrozoTemplateSetter
{
    #region constructor

    /// <summary>
    /// The class has no fields, so construction sets nothing up, and SetTemplateData can run on any
    /// instance any number of times.
    /// </summary>
    public TelrozoTemplateSetter32()
    {
    }

    #endregion

    #region methods

    /// <summary>
    /// Writes the whole template into shapeData in a fixed order: machine conversion, dimensioning
    /// table, grading-point table, then the artwork and perspective shapes of the Basic.Size shape
    /// size. This method does not check whether the tables already hold these items, so whether a
    /// second call duplicates the six dimensioning and eight grading-point items depends on
    /// AddItem. In the shape section, a second call takes the else branches, which append four more
    /// lines to each existing shape's line table every time.
    /// </summary>
    public void SetTemplateData(IShapeData shapeData)
    {
        // comp is the reference used for the grading tables. From the shape-size lookup onward the
        // code reads shapeData directly, so a change to how the argument is checked has to cover
        // both names.
        var comp = shapeData.NotNull(nameof(shapeData));

        // This runs before any table is read, so the dimensioning and grading-point tables fetched
        // below are taken from the object after ConvertMachine(1) has been applied.
        comp.ConvertMachine(1);
        // The same table reference is kept for all six items. Each item is built from it with
        // NewItem and only becomes part of it through AddItem.
        var tableRefDimensioning = comp.Grading.TableDimensioning;

        // First of six dimensioning items, which all follow one sequence: configure the item,
        // create and add one size-data entry, create and add one or two concrete entries, then
        // AddItem. The first, third and fifth items use ModelTypes.Basic.Size as variable and
        // leave the size data without a value. The second, fourth and sixth items use 74527, and
        // only the second and fourth give their size data a value.
        var tableItemRefDimensioning = tableRefDimensioning.NewItem();
        // Items one and three are marked drafted and items two and four are not. Items five and
        // six never call IsDrafted, so they keep the flag as NewItem left it.
        tableItemRefDimensioning.IsDrafted(true);
        tableItemRefDimensioning.SetVariable(ModelTypes.Basic.Size);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        // Only this first item uses Visualizer 1. The other five each pass a different value
        // (135477, 135522, 135576, 135621, 135639), rising from item to item.
        tableItemRefDimensioning.Visualizer(1);
        // The size id is cast to Key16 here, while SizeId on the size data takes it uncast. All
        // six items pass the same ModelTypes.Basic.Size id to both.
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            // Size data is created from the item but stays detached until AddSizeData. Here it
            // only gets a SizeId, with no Value.
            var sizeSpecificDimensioningData1 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData1.SizeId(ModelTypes.Basic.Size);
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData1);

            // A concrete entry pairs an aspect (ForVariantOf) with a type kind and a value. Every
            // concrete entry in this table uses GarmentAspectIds.Height as aspect and
            // CalculationOperationKind(0), so only the type kind and the value change between
            // entries.
            var concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Height);
            // The first item is the only one with two-digit values: Height 126 and Low_to_Cp 140.
            // The other items carry values between 1510 and 1685.
            concreteDimensioningData.Value = 126;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

            // The second entry of the pair uses type kind Low_to_Cp. In the first four items the
            // Height entry is always added first and the second kind after it.
            var concreteDimensioningData2 = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData2.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData2.ForTypeKind(ModelTypes.Basic.Low_to_Cp);
            concreteDimensioningData2.Value = 140;
            concreteDimensioningData2.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData2);

        // AddItem is called only after all size and concrete data are attached, so the item is
        // complete when it enters the table.
        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // The item variable is reassigned for each new item after the previous one is already in
        // the table. The two concrete-entry variables declared in the first item are reused by
        // later items, while each size-data entry gets its own numbered variable.
        tableItemRefDimensioning = tableRefDimensioning.NewItem();
        tableItemRefDimensioning.IsDrafted(false);
        // 74527 is passed as a literal where the odd items pass ModelTypes.Basic.Size. The same
        // literal appears again in the last four grading points and in the perspective shape's
        // ShapeUseLanguage, so keep all uses in step if it changes.
        tableItemRefDimensioning.SetVariable(74527);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        tableItemRefDimensioning.Visualizer(135477);
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            var sizeSpecificDimensioningData2 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData2.SizeId(ModelTypes.Basic.Size);
            // Of the three items that pass 74527, only this one and the fourth set the size data's
            // Value to 10 and call SizeVariantValueDrawFormat. The sixth does neither.
            sizeSpecificDimensioningData2.Value = 10;
            sizeSpecificDimensioningData2.SizeVariantValueDrawFormat();
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData2);

            concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Height);
            // This item carries Height 1660 and Low_to_Cp 1510. The sixth item repeats the
            // Low_to_Cp value 1510 on its own.
            concreteDimensioningData.Value = 1660;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

            concreteDimensioningData2 = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData2.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData2.ForTypeKind(ModelTypes.Basic.Low_to_Cp);
            concreteDimensioningData2.Value = 1510;
            concreteDimensioningData2.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData2);

        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // The third item has the same shape as the first (drafted, variable ModelTypes.Basic.Size,
        // size data without value) but with Visualizer 135522 and four-digit values.
        tableItemRefDimensioning = tableRefDimensioning.NewItem();
        tableItemRefDimensioning.IsDrafted(true);
        tableItemRefDimensioning.SetVariable(ModelTypes.Basic.Size);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        tableItemRefDimensioning.Visualizer(135522);
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            var sizeSpecificDimensioningData3 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData3.SizeId(ModelTypes.Basic.Size);
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData3);

            concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Height);
            concreteDimensioningData.Value = 1515;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

            concreteDimensioningData2 = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData2.ForVariantOf(GarmentAspectIds.Height);
            // This is the only second concrete entry in the table that uses type kind High instead
            // of Low_to_Cp, so this item carries Height 1515 and High 1545.
            concreteDimensioningData2.ForTypeKind(ModelTypes.Basic.High);
            concreteDimensioningData2.Value = 1545;
            concreteDimensioningData2.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData2);

        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // The fourth item mirrors the second (74527, not drafted, size value 10) with Height 1685
        // and Low_to_Cp 1535.
        tableItemRefDimensioning = tableRefDimensioning.NewItem();
        tableItemRefDimensioning.IsDrafted(false);
        tableItemRefDimensioning.SetVariable(74527);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        tableItemRefDimensioning.Visualizer(135576);
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            var sizeSpecificDimensioningData4 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData4.SizeId(ModelTypes.Basic.Size);
            sizeSpecificDimensioningData4.Value = 10;
            sizeSpecificDimensioningData4.SizeVariantValueDrawFormat();
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData4);

            concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Height);
            concreteDimensioningData.Value = 1685;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

            concreteDimensioningData2 = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData2.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData2.ForTypeKind(ModelTypes.Basic.Low_to_Cp);
            concreteDimensioningData2.Value = 1535;
            concreteDimensioningData2.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData2);

        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // The fifth item has no IsDrafted call and a single concrete entry, Low_to_Cp 1535, the
        // same value as the fourth item's Low_to_Cp.
        tableItemRefDimensioning = tableRefDimensioning.NewItem();
        tableItemRefDimensioning.SetVariable(ModelTypes.Basic.Size);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        tableItemRefDimensioning.Visualizer(135621);
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            var sizeSpecificDimensioningData5 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData5.SizeId(ModelTypes.Basic.Size);
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData5);

            // This item has no Height entry; its only concrete value is for Low_to_Cp.
            concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Low_to_Cp);
            concreteDimensioningData.Value = 1535;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // The sixth and last item uses 74527 as variable, makes no IsDrafted call, leaves the size
        // data without a value, and has one concrete entry, Low_to_Cp 1510, matching the second
        // item's Low_to_Cp.
        tableItemRefDimensioning = tableRefDimensioning.NewItem();
        tableItemRefDimensioning.SetVariable(74527);
        tableItemRefDimensioning.Position(GarmentAspectIds.Height);
        tableItemRefDimensioning.Visualizer(135639);
        tableItemRefDimensioning.SizeSchetchSchemeId((Key16)ModelTypes.Basic.Size);

            var sizeSpecificDimensioningData6 = tableItemRefDimensioning.NewSizeData();
            sizeSpecificDimensioningData6.SizeId(ModelTypes.Basic.Size);
            tableItemRefDimensioning.AddSizeData(sizeSpecificDimensioningData6);

            concreteDimensioningData = tableItemRefDimensioning.NewConcreteData();
            concreteDimensioningData.ForVariantOf(GarmentAspectIds.Height);
            concreteDimensioningData.ForTypeKind(ModelTypes.Basic.Low_to_Cp);
            concreteDimensioningData.Value = 1510;
            concreteDimensioningData.CalculationOperationKind(0);
            tableItemRefDimensioning.AddConcreteData(concreteDimensioningData);

        tableRefDimensioning.AddItem(tableItemRefDimensioning);

        // Grading points are written after all dimensioning items. Each of the eight items holds
        // one Coordinate vector, Visualizer 1 and a structure id, and enters the table through
        // AddItem.
        var tableRefGradingPoint = comp.Grading.TableGradingPoint;

        // The first four points form a chain on the vertical axis, all variable on
        // ModelTypes.Basic.Height. Each point's structure id is the aspect the previous point's
        // vector aims at: Height to Low2Cp, Low2Cp to Nape2Cp, Nape2Cp to Front2Cp, Front2Cp to
        // Hip.
        var tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(ModelTypes.Basic.Height);
        // NewVector builds the vector from kind, axis and target aspect. It joins the item only
        // through AddVector, after which Visualizer and the structure id are set, and only then is
        // the item added to the table.
        var vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                        GradingPointDependencyOrientation.OnVerticalAxis, 
                                                        GarmentAspectIds.Low2Cp);
        tableItemRefGradingPoint.AddVector(vector);
        // Every grading point passes Visualizer 1, unlike the dimensioning items, most of which
        // use distinct values.
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Height);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);   
        
        // Second link of the chain: structure Low2Cp, vector aimed at Nape2Cp.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(ModelTypes.Basic.Height);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnVerticalAxis, 
                                                    GarmentAspectIds.Nape2Cp);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Low2Cp);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);  
        
        // Third link: structure Nape2Cp, vector aimed at Front2Cp.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(ModelTypes.Basic.Height);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnVerticalAxis, 
                                                    GarmentAspectIds.Front2Cp);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Nape2Cp);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint); 

        // Fourth link: structure Front2Cp, vector aimed at Hip, which ends the vertical chain.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(ModelTypes.Basic.Height);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnVerticalAxis, 
                                                    GarmentAspectIds.Hip);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Front2Cp);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);  
        
        // The last four points are variable on 74527 instead of Height. This one stays on the
        // vertical axis, with structure High2Cp and a vector aimed at Back2Cp, which the next
        // point uses as its structure id.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(74527);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnVerticalAxis, 
                                                    GarmentAspectIds.Back2Cp);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.High2Cp);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint); 

        // From here on, the vectors run on the horizontal axis. This point has structure Back2Cp
        // and aims at High.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(74527);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnHorizontalAxis, 
                                                    GarmentAspectIds.High);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Back2Cp);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);  
        
        // The last two points refer to each other: this one has structure Back and aims at Hip,
        // and the next has structure Hip and aims at Back. Hip is also the target of the fourth
        // point in the vertical chain.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(74527);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnHorizontalAxis, 
                                                    GarmentAspectIds.Hip);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Back);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);   

        tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
        tableItemRefGradingPoint.IsVariable(74527);
        vector = tableItemRefGradingPoint.NewVector(GradingPointDependendyKind.Coordinate, 
                                                    GradingPointDependencyOrientation.OnHorizontalAxis, 
                                                    GarmentAspectIds.Back);
        tableItemRefGradingPoint.AddVector(vector);
        tableItemRefGradingPoint.Visualizer(1);
        tableItemRefGradingPoint.NewStructureId(GarmentAspectIds.Hip);
        tableRefGradingPoint.AddItem(tableItemRefGradingPoint);   
        
        // The shape section works on one shape size, the one whose SizeId equals
        // ModelTypes.Basic.Size. Both the artwork shape and the perspective shape are looked up
        // and created under it.
        var shapeDataShapeSizes = shapeData.ShapeSizes;
        // FirstOrDefault returns the first match in ShapeSizes order, so if several sizes share
        // this id, only the first is used. If none does, the result is null and the branch below
        // creates one.
        var shapeSize = shapeDataShapeSizes.FirstOrDefault(_ => _.SizeId().Equals(ModelTypes.Basic.Size));
        if (shapeSize == null)
        {
            // A new size is created through shapeData with the name LanvemexShaperData, then given
            // SizeValuePresentation(false) and ForMaster(ModelTypes.Basic.Size). These two
            // settings are applied only to a newly created size; an existing size found above
            // keeps its own.
            shapeSize = shapeData.CreateShapeSize(
                                                            "LanvemexShaperData");
            shapeSize.SizeValuePresentation(false);
            shapeSize.ForMaster(ModelTypes.Basic.Size);
        }

        // The artwork shape is recognised only by its user value equalling
        // UserDefinedValues.Artworks. If no shape under this size has it, a new shape is built;
        // otherwise the first such shape is adjusted.
        var isArtwork = shapeSize.ShapeSingleShapes().Any(_ => _.GetUserValue() == UserDefinedValues.Artworks);
        if (isArtwork is false)
        {
            // The new single shape is created for shapeSize. NewShapeElement is called before
            // ShapeElement() is read, and all shape-level settings are made before the line table
            // is filled.
            var artwork = shapeData.CreateSingleShape(shapeSize);

            artwork.NewShapeElement();
            // The artwork shape passes TimeConstants.RoundNumber4 as a second argument to
            // CalculateType. The perspective shape calls it with only its calculate value.
            artwork.CalculateType(UserDefinedValues.ArtworkCalculate,
                                  TimeConstants.RoundNumber4);
            artwork.ArtworkInputValueType((ShapeInputType)UserDefinedValues.InputValueType);
            // The artwork uses ModelTypes.Basic.Height here, where the perspective shape passes
            // 74527.
            artwork.ShapeUseLanguage(ModelTypes.Basic.Height);
            var shapeElement1 = artwork.ShapeElement();
            // The artwork element uses mirror type MirrorAcross; the perspective element uses
            // MirrorOnLength instead.
            shapeElement1.Mirror((ShapeMirrorType)UserDefinedValues.MirrorAcross);
            // Four aspects are attached in order: BL, BR, A101, A102. BR is the key the else
            // branch matches when it removes a jack, and that branch adds A117 and A118 without
            // taking these off.
            shapeElement1.ToAspect((Key16)ShapeKeys.BL);
            shapeElement1.ToAspect((Key16)ShapeKeys.BR);
            shapeElement1.ToAspect((Key16)ShapeKeys.A101);
            shapeElement1.ToAspect((Key16)ShapeKeys.A102);

            // Four lines go into the shape's line table, each built with NewShapeLine and added
            // with AddShapeLine, with tissue colors Size, Low_to_Cp, Cp_to_Hip and Hip in that
            // order. All four set curve type Normal, every start and end curve point to Invisible
            // with curvature 0, PuroArtworks, PlotBlack and NoTransform.
            var tableItemRefShapeLine = artwork.ShapeLineTable();
            var shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            // Only the first and third lines set corrections and LineJackAssembly MainCollar. The
            // first line uses ZeroValueOne on both sides and the third uses Zero. The second and
            // fourth lines leave corrections and jack assembly unset.
            shapeLine.SetCorrectionLeft(UserDefinedValues.ZeroValueOne);
            shapeLine.CorrectionRight(UserDefinedValues.ZeroValueOne);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Size);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The second line sets only the shared curve, function, visibility and plotter
            // settings, plus tissue color Low_to_Cp.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Low_to_Cp);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            // The third and fourth lines also set LineLocation Three; the first two leave it
            // unset.
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.Zero);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.CorrectionRight(UserDefinedValues.Zero);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Cp_to_Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The fourth line has LineLocation Three but no corrections, with tissue color Hip.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
        }
        else
        {
            // This branch is reached only when the Any check found an artwork shape, so
            // FirstOrDefault with the same predicate returns that shape, the first in
            // ShapeSingleShapes order, rather than null.
            var artwork = shapeSize.ShapeSingleShapes()
                                   .FirstOrDefault(_ => _.GetUserValue() == UserDefinedValues.Artworks);
            // ShapeElement() here reads the shape's existing element; this branch creates no new
            // element.
            var singleShapeElement1 = artwork.ShapeElement();
            var numbers = singleShapeElement1.ShapeJackIds();
            // This picks the first jack id whose Key leaves the remainder BR when divided by
            // ShapeKeys.JackRange. For example, if JackRange were 100 and BR were 7, keys 7, 107
            // and 207 would all match, and the first of them in ShapeJackIds order is taken. If
            // none matches, FirstOrDefault yields the element type's default, which is passed on
            // unchanged.
            var key16 = numbers.FirstOrDefault(_ => _.Key % ShapeKeys.JackRange == ShapeKeys.BR);
            // The selected jack is removed twice, once with Front and once with Back cast to
            // Key16, so the same key is taken off both sides.
            singleShapeElement1.RemoveShapeJack((Key16)UserDefinedValues.Front, key16);
            singleShapeElement1.RemoveShapeJack((Key16)UserDefinedValues.Back, key16);

            // A117 and A118 are added on top of the aspects the shape already has. The ones set at
            // creation are left in place.
            singleShapeElement1.ToAspect((Key16)ShapeKeys.A117);
            singleShapeElement1.ToAspect((Key16)ShapeKeys.A118);
            // The same four lines as in the creation branch, in the same order and with the same
            // settings, are appended to the existing line table. Because this branch runs on every
            // call after the first, each call adds another four lines. Edit the two branches
            // together so they stay identical.
            var tableItemRefShapeLine = artwork.ShapeLineTable();
            var shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.ZeroValueOne);
            shapeLine.CorrectionRight(UserDefinedValues.ZeroValueOne);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Size);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The second appended line has tissue color Low_to_Cp and no corrections, as in the
            // creation branch.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Low_to_Cp);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The third appended line has LineLocation Three, Zero corrections on both sides and
            // MainCollar.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.Zero);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.CorrectionRight(UserDefinedValues.Zero);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Cp_to_Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The fourth appended line has LineLocation Three and tissue color Hip, with no
            // corrections.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
        }
        
        // The perspective check runs after the artwork section on the same shapeSize and works the
        // same way, keyed on UserDefinedValues.Perspectives. The two checks are independent, so
        // one shape can be created while the other is adjusted in the same call.
        var isPerspective = shapeSize.ShapeSingleShapes().Any(_ => _.GetUserValue() == UserDefinedValues.Perspectives);
        if (isPerspective is false)
        {
            // The perspective is built like the artwork shape but with PerspectivesCalculate,
            // input type StartPoints, language 74527 and mirror MirrorOnLength.
            var perspective = shapeData.CreateSingleShape(shapeSize);

            perspective.NewShapeElement();
            perspective.CalculateType(UserDefinedValues.PerspectivesCalculate);
            perspective.ArtworkInputValueType((ShapeInputType)UserDefinedValues.StartPoints);
            perspective.ShapeUseLanguage(74527);
            var shapeElement2 = perspective.ShapeElement();
            shapeElement2.Mirror((ShapeMirrorType)UserDefinedValues.MirrorOnLength);
            shapeElement2.ToAspect((Key16)ShapeKeys.BL);
            // The aspects are BL, BRend, A103 and A104. BRend, not BR, is the jack key the
            // perspective else branch later matches.
            shapeElement2.ToAspect((Key16)ShapeKeys.BRend);
            shapeElement2.ToAspect((Key16)ShapeKeys.A103);
            shapeElement2.ToAspect((Key16)ShapeKeys.A104);

            var tableItemRefShapeLine = perspective.ShapeLineTable();
            // The perspective lines repeat the artwork lines setting for setting, except the first
            // line's tissue color, which is Hip instead of Size, so Hip is set on both the first
            // and the last line.
            var shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.ZeroValueOne);
            shapeLine.CorrectionRight(UserDefinedValues.ZeroValueOne);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The second perspective line has tissue color Low_to_Cp and leaves corrections and
            // jack assembly unset.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Low_to_Cp);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The third perspective line sets LineLocation Three, Zero corrections and MainCollar,
            // with tissue color Cp_to_Hip.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.Zero);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.CorrectionRight(UserDefinedValues.Zero);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Cp_to_Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            // The fourth perspective line sets LineLocation Three and tissue color Hip, without
            // corrections.
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
        }
        else
        {
            // As with the artwork, this branch runs only when the Any check found a perspective
            // shape, so the lookup returns the first such shape and not null.
            var perspective = shapeSize.ShapeSingleShapes()
                                       .FirstOrDefault(_ => _.GetUserValue() == UserDefinedValues.Perspectives);
            var singleShapeElement2 = perspective.ShapeElement();
            var numbers = singleShapeElement2.ShapeJackIds();
            // This uses the same remainder test as the artwork branch, but matched against
            // ShapeKeys.BRend, the key this shape received at creation.
            var key16 = numbers.FirstOrDefault(_ => _.Key % ShapeKeys.JackRange == ShapeKeys.BRend);
            // As in the artwork branch, the jack is removed from Front and Back.
            singleShapeElement2.RemoveShapeJack((Key16)UserDefinedValues.Front, key16);
            singleShapeElement2.RemoveShapeJack((Key16)UserDefinedValues.Back, key16);

            // A119 and A120 are added alongside the aspects set at creation; none of those is
            // removed.
            singleShapeElement2.ToAspect((Key16)ShapeKeys.A119);
            singleShapeElement2.ToAspect((Key16)ShapeKeys.A120);
            // Each call through this branch appends four more lines to the existing perspective
            // line table.
            var tableItemRefShapeLine = perspective.ShapeLineTable();
            // These lines match the new-perspective branch in the same order: Hip, Low_to_Cp,
            // Cp_to_Hip, Hip. If one branch changes, the other has to be edited together.
            var shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.ZeroValueOne);
            shapeLine.CorrectionRight(UserDefinedValues.ZeroValueOne);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Low_to_Cp);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.SetCorrectionLeft(UserDefinedValues.Zero);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.CorrectionRight(UserDefinedValues.Zero);
            shapeLine.LineJackAssembly((ShapeMainLineType)UserDefinedValues.MainCollar);
            shapeLine.ColorTissue(ModelTypes.Basic.Cp_to_Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
                
            shapeLine = tableItemRefShapeLine.NewShapeLine();
            shapeLine.CurveType((ShapeCurveType)UserDefinedValues.Normal);
            shapeLine.LineLocation((LineLocation)UserDefinedValues.Three);
            shapeLine.CurvePointAStart(UserDefinedValues.Invisible);
            shapeLine.CurvePointBStart(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueLeft(0);
            shapeLine.CurvePointAEnd(UserDefinedValues.Invisible);
            shapeLine.CurvePointBEnd(UserDefinedValues.Invisible);
            shapeLine.CurvatureValueRight(0);
            shapeLine.ColorTissue(ModelTypes.Basic.Hip);
            shapeLine.SpecialFuncInLive(UserDefinedValues.PuroArtworks);
            shapeLine.LineVisible(UserDefinedValues.PlotBlack);
            shapeLine.OutputPlotter(UserDefinedValues.NoTransform);
            tableItemRefShapeLine.AddShapeLine(shapeLine);
        }
    }
    #endregion
}
