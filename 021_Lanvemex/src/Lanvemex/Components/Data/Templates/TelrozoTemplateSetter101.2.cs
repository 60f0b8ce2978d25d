/*
 * Fills an IShapeData with starting template content. It first reuses or creates the shape size
 * identified by a fixed GUID. It then adds a shape at index 1 when no shape in any group has that
 * index, and gives the size a left and a right shape mark when that side has none. Each step looks
 * for what it would add before adding it, so calling this on data that already holds these parts
 * leaves them as they are.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
   /// <summary>
   /// MEF part exported as ITelrozoTemplateSetter. NonShared makes the container build a new instance
   /// for every import. The Guid attribute gives the type a fixed GUID.
   /// </summary>
   [Guid("D1163C18-0C66-4C19-B903-177C09912C52")]
    [Export(typeof(ITelrozoTemplateSetter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class TelrozoTemplateSetter101 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Finds the size by Id, not by name; only when no Id matches does CreateShapeSize add
            // one named "Sample Size" under the same GUID, so a second call finds the size the
            // first call made.
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size", false,new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            // The guard scans shapes across all groups, and the 1 passed to CreateShape below is
            // the same index it tests for.
            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 1))
            {
                ISingleShape shape =shapeData.CreateShape(100, 1);

                var shapeElement = shape.BaseShapeElement;

                // Area labels are (1, 2) here, where 102, 104 and 114 pass (1, 1).
                shape.SetAreaLabels(1, 2);
                shape.AreaLabelText = "$SETUP";
                shape.SectionNameMap = SectionNameMap.Unknown;

                var shapeElement1 = shape.BaseShapeElement;


                shapeElement1.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                // Seventeen protect line references, each with 75 as second argument, cover 2 to 8
                // and 10 to 19 in mixed order; 1 and 9 get none.
                shapeElement1.AddProtectLineRef(2, 75);
                shapeElement1.AddProtectLineRef(3, 75);
                shapeElement1.AddProtectLineRef(4, 75);
                shapeElement1.AddProtectLineRef(5, 75);
                shapeElement1.AddProtectLineRef(6, 75);
                shapeElement1.AddProtectLineRef(7, 75);
                shapeElement1.AddProtectLineRef(8, 75);
                shapeElement1.AddProtectLineRef(17, 75);
                shapeElement1.AddProtectLineRef(15, 75);
                shapeElement1.AddProtectLineRef(16, 75);
                shapeElement1.AddProtectLineRef(11, 75);
                shapeElement1.AddProtectLineRef(12, 75);
                shapeElement1.AddProtectLineRef(10, 75);
                shapeElement1.AddProtectLineRef(13, 75);
                shapeElement1.AddProtectLineRef(14, 75);
                shapeElement1.AddProtectLineRef(19, 75);
                shapeElement1.AddProtectLineRef(18, 75);


                var shapeLine = shape.ShapeLine;

                var shapeMarkX = shape.ShapeMarkX;

                var shapeMarkY = shape.ShapeMarkY;
            }

            // Marks are looked up on the size by side, not on the shape, so this block runs even
            // when the shape block above was skipped.
            var shapeMarkX1 = shapeSize.ShapeMarks.FirstOrDefault(m => m.ShapeSide == ShapeSide.Left);
            if (shapeMarkX1 == null)
            {
                shapeMarkX1 = shapeSize.CreateShapeMark(ShapeSide.Left);

                shapeMarkX1.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkX1.ContentKind = MarkContentKind.StandardText;
                shapeMarkX1.Text = "<LENGTH>";
                shapeMarkX1.Position = new Position<int>(60, 40);
                // Both components are ±√2/2, a unit vector on a 45 degree diagonal; the right mark
                // below uses the same direction and the same position (60, 40).
                shapeMarkX1.Direction = new Position<double>(0.7071067811865475, -0.7071067811865476);
            }

            var shapeMarkY1 = shapeSize.ShapeMarks.FirstOrDefault(m => m.ShapeSide == ShapeSide.Right);
            if (shapeMarkY1 == null)
            {
                shapeMarkY1 = shapeSize.CreateShapeMark(ShapeSide.Right);

                shapeMarkY1.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkY1.ContentKind = MarkContentKind.StandardText;
                shapeMarkY1.Text = "<WIDTH>";
                shapeMarkY1.Position = new Position<int>(60, 40);
                shapeMarkY1.Direction = new Position<double>(0.7071067811865475, -0.7071067811865476);
            }

        }
    }
}
