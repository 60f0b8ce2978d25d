/*
 * Prepares template data in two stages: a shape at index 1 with its line, figure rule and B mark,
 * then four input lines at positions 1 to 4. The shape stage runs only when no shape in any group
 * has index 1. Each input line is looked up by LinePos in the design view model and created only
 * when that position is empty. The stages share nothing but shapeData, so either one can be
 * skipped while the other still runs.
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
    /// MEF part exported as ITelrozoTemplateSetter, with a new instance for each import. It adds one
    /// sample shape with a blocked line and figure rule, plus four input lines.
    /// </summary>
    [Guid("FA4710A0-B835-49B4-92A6-9B33D6D6F7B4")]
    [Export(typeof(ITelrozoTemplateSetter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class TelrozoTemplateSetter102 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Looked up by Id with a fallback that creates it under the same GUID, so the size
            // exists after this line whether or not the data already had one.
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size", false, new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 1))
            {
                // The second argument, 1, is the index the guard above tests for.
                ISingleShape shape = shapeData.CreateShape(201102, 1);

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
                // Key 8051 also serves as the figure rule's DgLength below.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId((FKey16)8051);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;
                var shapeRule = shapeLine.FigureRule;

                // Type 2 rule with RefLength 10 and no fixed length; keys 8051, 8052 and 8054 for
                // DgLength, shrink and limit are the same ones the first shape in 111 uses.
                shapeRule.RuleType = 2;
                shapeRule.RefLength = 10;
                shapeRule.FixLength = 0;
                shapeRule.SectionNameMap = SectionNameMap.LeftVolume;
                shapeRule.IsDgLength = false;
                shapeRule.DgLength = new UnionKeyOrId((FKey16)8051);
                shapeRule.AdjustmentTypeValue = ShapeAdjustmentTypeValue.Variable;
                shapeRule.AdjustAmount = 0;
                shapeRule.Tolerance = 0.2;
                shapeRule.ShrinkDgRef = new UnionKeyOrId((FKey16)8052);
                shapeRule.ShrinkValue = 1000;
                shapeRule.ShrinkDoRounding = false;
                shapeRule.LimitDgRef = new UnionKeyOrId((FKey16)8054);
                shapeRule.LimitValue = 2;
                shapeRule.LimitDoRounding = false;
                var shapeMarkB = shape.ShapeMarkB;

                shapeMarkB.IsRight = false;
                shapeMarkB.LinePos = ShapeMarkLinePos.StartEnd;
                // The B mark uses FigureRule content, unlike the StandardText marks the sample
                // size gets in 101, with MarkIndex 4 at position (20, 20).
                shapeMarkB.ContentKind = MarkContentKind.FigureRule;
                shapeMarkB.Text = "Code Lazy";
                shapeMarkB.Position = new Position<int>(20, 20);
                shapeMarkB.MarkIndex = 4;
            }


            // Input lines are matched by LinePos alone; a line already at a position keeps its
            // type, text, default and rule, whatever they are.
            ISingleInputLine inputLine = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 1 /*Code*/);
            if (inputLine == null)
            {
                inputLine = shapeData.CreateInputLine();
                inputLine.InputLineType = ShapeInputType.String;
                inputLine.LinePos = 1;
                inputLine.MarkText = "Code";
                // Defaults are stored as strings for every input type, so the Float lines below
                // carry "1", "2" and "90" as text.
                inputLine.Default = "100";
                // Each input line points at its own rule key: 8001, 8015, 8030 and 8045 for
                // positions 1 to 4.
                inputLine.InputRuleRef = new UnionKeyOrId((FKey16)8001);
            }

            ISingleInputLine inputLine1 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 2 /*Length*/);
            if (inputLine1 == null)
            {
                inputLine1 = shapeData.CreateInputLine();
                inputLine1.InputLineType = ShapeInputType.Float;
                inputLine1.LinePos = 2;
                inputLine1.MarkText = "Length";
                inputLine1.Default = "1";
                inputLine1.InputRuleRef = new UnionKeyOrId((FKey16)8015);
            }

            // A further line needs its own lookup-and-create block with an unused LinePos; reusing
            // a position would make the lookup find the earlier line, and the create branch would
            // be skipped.
            ISingleInputLine inputLine2 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 3 /*Width*/);
            if (inputLine2 == null)
            {
                inputLine2 = shapeData.CreateInputLine();
                inputLine2.InputLineType = ShapeInputType.Float;
                inputLine2.LinePos = 3;
                inputLine2.MarkText = "Width";
                inputLine2.Default = "2";
                inputLine2.InputRuleRef = new UnionKeyOrId((FKey16)8030);
            }

            ISingleInputLine inputLine3 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 4/*Angle*/);
            if (inputLine3 == null)
            {
                inputLine3 = shapeData.CreateInputLine();
                inputLine3.InputLineType = ShapeInputType.Float;
                inputLine3.LinePos = 4;
                inputLine3.MarkText = "Angle";
                inputLine3.Default = "90";
                inputLine3.InputRuleRef = new UnionKeyOrId((FKey16)8045);
            }

        }
    }
}
