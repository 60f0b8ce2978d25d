/*
 * Fills template data with one shape at index 1, carrying a type 3 figure rule and a B mark, and
 * with three input lines at positions 1 to 3. Each part is looked up first and created only when
 * absent: the shape by index across all groups, the input lines by LinePos. The rule's WgRuleVort
 * and the Width input line share key 8606, and the Code default repeats the number passed to
 * CreateShape.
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
    /// shape with a rule type 3 figure rule and three input lines.
    /// </summary>
    [Guid("D44899E8-F31F-4248-9AE6-13AAB2F877B0")]
    [Export(typeof(ITelrozoTemplateSetter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class TelrozoTemplateSetter114 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            var tables = shapeData.GetTables();

            // The size is reused when its Id matches the fixed GUID; otherwise it is created under
            // that GUID with the name "Sample Size".
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size",false, new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 1))
            {
                ISingleShape shape = shapeData.CreateShape(201114, 1);

                var shapeElement = shape.BaseShapeElement;

                shape.SetAreaLabels(1, 1);
                shape.AreaLabelText = "$SETUP";
                shape.SectionNameMap = SectionNameMap.Unknown;

                var shapeElement1 = shape.BaseShapeElement;


                shapeElement1.MirrorType = ShapeMirrorType.NotMirrored;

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
                // Tolerance domain key 8607 sits next to 8606, the key shared by the WgRuleVort
                // and the Width input line.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId((FKey16)8607);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;

                var shapeRule = shapeLine.FigureRule;
                // The rule gives ShrinkValue and LimitValue as plain values with no Dg references,
                // and RefLength 25 matches the Pastate default below.
                shapeRule.RuleType = 3;
                shapeRule.RefLength = 25;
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
                shapeRule.OgRuleVort = null;
                // WgRuleVort is the only Vort reference given a key; DuRuleVort, DlRuleVort and
                // OgRuleVort are nulled.
                shapeRule.WgRuleVort = new UnionKeyOrId((FKey16)8606);

                // HightValue 24 is the same value as the Width input line's default.
                shapeRule.HightValue = 24;
                shapeRule.HightDoRounding = false;
                var shapeMarkB = shape.ShapeMarkB;

                shapeMarkB.IsRight = false;
                shapeMarkB.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkB.ContentKind = MarkContentKind.FigureRule;
                shapeMarkB.Text = "Code Lazy";
                shapeMarkB.Position = new Position<int>(20,20);
                // MarkIndex 4 with FigureRule content at (20, 20) matches the B marks of 102, 103
                // and 104.
                shapeMarkB.MarkIndex = 4;
            }

            // A line already at LinePos 1 is kept as it is; only an empty position gets a new
            // line.
            ISingleInputLine inputLine = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 1 /*Code*/);
            if (inputLine == null)
            {
                inputLine = shapeData.CreateInputLine();
                inputLine.InputLineType = ShapeInputType.String;
                inputLine.LinePos = 1;
                inputLine.MarkText = "Code";
                // Default "201114" is the same number as the first argument of CreateShape above,
                // stored as text.
                inputLine.Default = "201114";
                inputLine.InputRuleRef = new UnionKeyOrId((FKey16)8584);
            }

            ISingleInputLine inputLine1 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 2 /*Pastate*/);
            if (inputLine1 == null)
            {
                inputLine1 = shapeData.CreateInputLine();
                inputLine1.InputLineType = ShapeInputType.Float;
                inputLine1.LinePos = 2;
                inputLine1.MarkText = "Pastate";
                inputLine1.Default = "25";
                // Rule keys 8584, 8591 and 8606 go to positions 1, 2 and 3.
                inputLine1.InputRuleRef = new UnionKeyOrId((FKey16)8591);
            }

            ISingleInputLine inputLine2 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 3 /*Width*/);
            if (inputLine2 == null)
            {
                inputLine2 = shapeData.CreateInputLine();
                inputLine2.InputLineType = ShapeInputType.Float;
                inputLine2.LinePos = 3;
                inputLine2.MarkText = "Width";
                inputLine2.Default = "24";
                // 8606 is the key the figure rule uses as WgRuleVort.
                inputLine2.InputRuleRef = new UnionKeyOrId((FKey16)8606);
            }


        }
    }
}
