/*
 * Sets up template data with one shape at index 1, whose figure rule is of type 3, and three input
 * lines at positions 1 to 3. The shape is created only when no shape in any group has index 1.
 * Each input line is created only when no line already sits at its LinePos, so repeated calls add
 * nothing new. The rule and the Width input line share key 8085.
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
    [Guid("34FAD7C6-8AFF-4CD9-8648-493D07FF96EF")]
    [Export(typeof(ITelrozoTemplateSetter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class TelrozoTemplateSetter103 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            var tables = shapeData.GetTables();

            // Reuses the size whose Id is the fixed GUID, or creates it with that GUID and the
            // name "Sample Size".
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size",false, new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 1))
            {
                ISingleShape shape = shapeData.CreateShape(20103, 1);

                var shapeElement = shape.BaseShapeElement;

                shape.SetAreaLabels(1, 2);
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
                // Tolerance domain key 8086 sits next to 8085, which the rule's WgRuleVort and the
                // Width input line use.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId((FKey16)8086);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;

                var shapeRule = shapeLine.FigureRule;
                // This type 3 rule gives ShrinkValue and LimitValue as plain values without Dg
                // references, and it adds the four Vort references and a height value.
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
                // Of the four Vort references, only WgRuleVort gets a key; the other three are set
                // to null explicitly.
                shapeRule.DuRuleVort = null;
                shapeRule.DlRuleVort = null;
                shapeRule.WgRuleVort = new UnionKeyOrId((FKey16)8085);
                shapeRule.OgRuleVort = null;
                // HightValue 24 equals the default of the Width input line at position 3, and
                // RefLength 25 above equals the Pastate default.
                shapeRule.HightValue = 24;
                shapeRule.HightDoRounding = false;
                var shapeMarkB = shape.ShapeMarkB;

                shapeMarkB.IsRight = false;
                shapeMarkB.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkB.ContentKind = MarkContentKind.FigureRule;
                shapeMarkB.Text = "Code Lazy";
                shapeMarkB.Position = new Position<int>(20,20);
                shapeMarkB.MarkIndex = 4;

            }

            // Each input line is found by LinePos and created only if absent; a line already at
            // that position keeps its existing settings.
            ISingleInputLine inputLine = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 1 /*Code*/);
            if (inputLine == null)
            {
                inputLine = shapeData.CreateInputLine();
                inputLine.InputLineType = ShapeInputType.String;
                inputLine.LinePos = 1;
                inputLine.MarkText = "Code";
                // Default is text even for numeric content, as with "201103" here and "25" and
                // "24" on the Float lines.
                inputLine.Default = "201103";
                inputLine.InputRuleRef = new UnionKeyOrId((FKey16)8063);
            }

            ISingleInputLine inputLine1 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 2 /*Pastate*/);
            if (inputLine1 == null)
            {
                inputLine1 = shapeData.CreateInputLine();
                inputLine1.InputLineType = ShapeInputType.Float;
                inputLine1.LinePos = 2;
                inputLine1.MarkText = "Pastate";
                inputLine1.Default = "25";
                // Rule keys for positions 1 to 3 are 8063, 8070 and 8085.
                inputLine1.InputRuleRef = new UnionKeyOrId((FKey16)8070);
            }

            ISingleInputLine inputLine2 = shapeData.DesignViewModel.InputLines.FirstOrDefault(d => d.LinePos == 3 /*Width*/);
            if (inputLine2 == null)
            {
                inputLine2 = shapeData.CreateInputLine();
                inputLine2.InputLineType = ShapeInputType.Float;
                inputLine2.LinePos = 3;
                inputLine2.MarkText = "Width";
                inputLine2.Default = "24";
                // Key 8085 is the same key given to the figure rule's WgRuleVort above.
                inputLine2.InputRuleRef = new UnionKeyOrId((FKey16)8085);
            }


        }
    }
}
