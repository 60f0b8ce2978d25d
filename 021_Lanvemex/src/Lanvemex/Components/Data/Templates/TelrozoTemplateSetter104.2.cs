/*
 * Builds template data made of a shape with a type 3 figure rule and four input lines at positions
 * 1 to 4. The sample size with the fixed GUID is reused or created first. The shape block runs
 * only when no entry in shapeData.Shapes has a size whose RefKey.Key is 1, a different test from
 * the group index check the other setters use. Each input line is created only when its LinePos is
 * free.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// MEF part exported as ITelrozoTemplateSetter, with a new instance per import. It adds one sample
    /// shape with a rule type 3 figure rule and four input lines.
    /// </summary>
    [Guid("0B844804-29A8-466E-8B13-72E8B809BFE6")]
    [Export(typeof(ITelrozoTemplateSetter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class TelrozoTemplateSetter104 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size",false, new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            // The test reads s.Size.RefKey.Key on every shape, so each shape needs a non-null Size
            // with a RefKey for the scan to finish. A shape with index 1 but another size key does
            // not stop a new shape from being created.
            if (!shapeData.Shapes.Any(s => s.Size.RefKey.Key == 1))
            {
                ISingleShape shape = shapeData.CreateShape(20104, 1);

                var shapeElement = shape.Element;

                shape.SetAreaLabels(1, 1);
                shape.AreaLabelText = "$SETUP";
                shape.SectionNameMap = SectionNameMap.Unknown;

                var shapeElement1 = shape.Element;


                // Element is used here rather than the BaseShapeElement the other setters read.
                shapeElement1.MirrorType = ShapeMirrorType.MirrorNone;

                var shapeLine = shape.ShapeLine;

                shapeLine.Type = 100;
                shapeLine.LineChar = 49;
                shapeLine.Color = 7;
                shapeLine.Thickness = 1;
                shapeLine.LineOffset = 0;
                shapeLine.Intransparency = 100;
                shapeLine.Curvature = 0;
                shapeLine.LineWidth = 0;
                shapeLine.ToleranceMode = ShapeLineToleranceMode.Domain;
                // Keys in this file go to UnionKeyOrId as plain int values, without the FKey16
                // cast that 102, 103 and 114 use.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId(8159);
                // MainLineType is Blocked here, while the other template shapes that set it use
                // untouchable.
                shapeLine.MainLineType = ShapeMainLineType.Blocked;

                var shapeRule = shapeLine.FigureRule;
                shapeRule.RuleType = 3;
                shapeRule.RefLength = 24;
                shapeRule.FixLength = 0;
                shapeRule.SectionNameMap = SectionNameMap.LeftVolume;
                shapeRule.AdjustmentTypeValue = ShapeAdjustmentTypeValue.Variable;
                shapeRule.AdjustAmount = 0;
                shapeRule.Tolerance = 0.2;
                shapeRule.ShrinkValue = 1000;
                shapeRule.ShrinkDoRounding = false;
                shapeRule.LimitValue = 2;
                shapeRule.LimitDoRounding = false;
                shapeRule.DuRuleVort = null;
                shapeRule.DlRuleVort = null;
                shapeRule.WgRuleVort = null;
                // Only OgRuleVort carries a key (8157), and the other three Vort references are
                // null; 103 and 114 do the reverse, with WgRuleVort as the one set.
                shapeRule.OgRuleVort = new UnionKeyOrId(8157);

                // RefLength 24 and HightValue 19 differ from the 25 and 24 used by the type 3
                // rules in 103 and 114.
                shapeRule.HightValue = 19;
                shapeRule.HightDoRounding = false;
                var shapeMarkB = shape.ShapeMarkB;

                shapeMarkB.IsRight = false;
                shapeMarkB.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkB.ContentKind = MarkContentKind.FigureRule;
                shapeMarkB.Text = "Code Lazy";
                shapeMarkB.Position = new Position<int>(20,20);
                shapeMarkB.MarkIndex = 4;
            }

            // Input lines are matched by LinePos only; an existing line at a position is left as
            // found, whatever its type or default.
            ISingleInputLine inputLine = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 1 /*Code*/);
            if (inputLine == null)
            {
                inputLine = shapeData.CreateInputLine();
                inputLine.InputLineType = ShapeInputType.String;
                inputLine.LinePos = 1;
                inputLine.MarkText = "Code";
                inputLine.Default = "201104";
                // The four input lines point at rule keys 8134, 8145, 8160 and 8175 for positions
                // 1 to 4.
                inputLine.InputRuleRef = new UnionKeyOrId(8134);
            }

            ISingleInputLine inputLine1 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 2 /*Pastaten*/);
            if (inputLine1 == null)
            {
                inputLine1 = shapeData.CreateInputLine();
                inputLine1.InputLineType = ShapeInputType.Float;
                inputLine1.LinePos = 2;
                inputLine1.MarkText = "Pastaten";
                inputLine1.Default = "25";
                inputLine1.InputRuleRef = new UnionKeyOrId(8145);
            }

            ISingleInputLine inputLine2 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 3 /*Pastatendoppelneigung*/);
            if (inputLine2 == null)
            {
                inputLine2 = shapeData.CreateInputLine();
                inputLine2.InputLineType = ShapeInputType.Float;
                inputLine2.LinePos = 3;
                inputLine2.MarkText = "Pastatendoppelneigung";
                // Defaults are stored as text; this Float line starts at "20", while positions 2
                // and 4 start at "25".
                inputLine2.Default = "20";
                inputLine2.InputRuleRef = new UnionKeyOrId(8160);
            }

            ISingleInputLine inputLine3 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 4 /*Breite*/);
            if (inputLine3 == null)
            {
                inputLine3 = shapeData.CreateInputLine();
                inputLine3.InputLineType = ShapeInputType.Float;
                inputLine3.LinePos = 4;
                inputLine3.MarkText = "Breite";
                inputLine3.Default = "25";
                inputLine3.InputRuleRef = new UnionKeyOrId(8175);
            }


        }

    }
}
