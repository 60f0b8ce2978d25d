using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This fixed class identifier exposes the setter through COM. Changing it gives the type a new
    /// identity for any caller that looks it up by this value.
    /// </summary>
    [Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5")]
    public sealed class TelrozoTemplateSetter1 : ITelrozoTemplateSetter
    {

        public TelrozoTemplateSetter1()
        {
        }

        /// <summary>
        /// Writes a fixed set of dimensionings and grading points into the pattern, then makes sure
        /// the template size exists and carries the chest and hip single shapes. Each run appends
        /// rows with NewItem/Add without checking for earlier rows, so calling it twice on the same
        /// pattern adds the dimensioning and grading rows twice.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
                // This text is the same as the SizeIndependentId given to every dimensioning and
                // to the shape size below. The size lookup compares against this exact string, so
                // all copies must change together.
                shapeData.Pattern.ActionTypeId="94fc0e31-0da5-4cac-a57d-5f82f68aa288";
                ITableRefDimensioning dimensioningTable=shapeData.Pattern.Dimensionings;
                ITableItemRefDimensioning dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.PropertyName="Brust";
                dimensioningItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                dimensioningItem.Key="5d012cbf-985a-447c-9ba2-86e3123d891a";
                dimensioningItem.EntryKeyFrom="16";
                ITableItemRefGradingPoint gradingItem;
                IShapeSize shapeSize;
                // SizeSpecific is read, changed and then assigned back to the item. The assignment
                // is what makes the item hold the new id, so keep it after the changes.
                ISizeSpecificDimensioningData sizeSpecific=dimensioningItem.SizeSpecific;
                sizeSpecific.SizeIndependentId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.SizeSpecific=sizeSpecific;
                // ConcreteData follows the same read, change and assign-back pattern as
                // SizeSpecific. The RelatedKey values set here match keys used by the grading
                // points added further down.
                IConcreteDimensioningData concreteData=dimensioningItem.ConcreteData;
                concreteData.Value3="DI";
                concreteData.RelatedKey="A201";
                concreteData.ObjectType=1;
                concreteData.SubObjectType=1;
                dimensioningItem.ConcreteData=concreteData;
                dimensioningTable.Add(dimensioningItem);
                // The dimensioning variable is reused for each new row. Every row must be fully
                // set and added before NewItem is called again, or the earlier row's settings are
                // lost.
                dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.PropertyName="Hüft";
                dimensioningItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                dimensioningItem.Key="db152746-1a85-480b-8844-a5456ff8e55f";
                dimensioningItem.EntryKeyFrom="65536";
                sizeSpecific=dimensioningItem.SizeSpecific;
                sizeSpecific.SizeIndependentId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.SizeSpecific=sizeSpecific;
                concreteData=dimensioningItem.ConcreteData;
                concreteData.Value3="DB";
                concreteData.RelatedKey="AA02";
                concreteData.ObjectType=1;
                concreteData.SubObjectType=2;
                dimensioningItem.ConcreteData=concreteData;
                dimensioningTable.Add(dimensioningItem);
                // This second hip row has the same Key and EntryKeyFrom as the chest row but a
                // different RelatedKey and object type. It is separate from the hip row added just
                // before it.
                dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.PropertyName="Hüft";
                dimensioningItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                dimensioningItem.Key="5d012cbf-985a-447c-9ba2-86e3123d891a";
                dimensioningItem.EntryKeyFrom="16";
                sizeSpecific=dimensioningItem.SizeSpecific;
                sizeSpecific.SizeIndependentId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.SizeSpecific=sizeSpecific;
                concreteData=dimensioningItem.ConcreteData;
                concreteData.Value3="DA";
                concreteData.RelatedKey="A2A2";
                concreteData.ObjectType=2;
                concreteData.SubObjectType=1;
                dimensioningItem.ConcreteData=concreteData;
                dimensioningTable.Add(dimensioningItem);
                // Only this row is marked as a grading point. It sets EntryKeyTo where the other
                // rows set EntryKeyFrom, and it is the only one that gives SizeSpecific a Value
                // and DecimalPlaces.
                dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.GradingPoint=true;
                dimensioningItem.PropertyName="Hüft";
                dimensioningItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                dimensioningItem.Key="f049be37-6b8b-4856-9b1d-eab67b540b82";
                dimensioningItem.EntryKeyTo="16";
                sizeSpecific=dimensioningItem.SizeSpecific;
                sizeSpecific.SizeIndependentId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                sizeSpecific.Value=10;
                sizeSpecific.DecimalPlaces=1;
                dimensioningItem.SizeSpecific=sizeSpecific;
                concreteData=dimensioningItem.ConcreteData;
                concreteData.Value3="HP";
                concreteData.RelatedKey="AA77";
                concreteData.ObjectType=3;
                concreteData.SubObjectType=1;
                dimensioningItem.ConcreteData=concreteData;
                dimensioningTable.Add(dimensioningItem);
                // Grading points come in pairs that refer to each other. A201 is horizontal
                // against A001 and A001 is vertical against A201; DA and AA02, and HP and AA77,
                // follow the same pattern. Removing one row of a pair leaves the other pointing at
                // a key that is no longer in the table.
                ITableRefGradingPoint gradingTable=shapeData.Pattern.GradingPoints;
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Brust";
                // AddDependency returns the dependency object. It is set up and then assigned back
                // to gradingItem.Dependency before the row is added.
                IGradingPointDependencyRef dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.RelatedKey="A001";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="A201";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Brust";
                dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.RelatedKey="A201";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="A001";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Hüft";
                dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.RelatedKey="AA02";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="DA";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Hüft";
                dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.RelatedKey="DA";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="AA02";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Hüft";
                dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.RelatedKey="AA77";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="HP";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.PropertyName="Hüft";
                dependency=gradingItem.AddDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.RelatedKey="HP";
                gradingItem.Dependency=dependency;
                gradingItem.IdNameMapTo="f277c4c5-576e-4367-ab69-38bdb3d04fdf";
                gradingItem.Key="AA77";
                gradingTable.Add(gradingItem);
                // Finds the size whose SizeIndependentId matches the text used above.
                // FirstOrDefault returns null when there is none, and the block below then creates
                // it.
                IEnumerable<IShapeSize> shapeSizes=shapeData.ShapeSizes;
                Func<IShapeSize,bool> evaluator = delegate(IShapeSize s){return s.SizeIndependentId=="94fc0e31-0da5-4cac-a57d-5f82f68aa288";};
                shapeSize=shapeSizes.FirstOrDefault(evaluator);
                // declare new shape size
                if(shapeSize==null)
                {
                // The new size gets an empty name. It is marked as not being a template and gets
                // the shared id, so a later run finds it instead of adding another.
                shapeSize=shapeData.AddShapeSize("");
                shapeSize.IsTemplate=false;
                shapeSize.SizeIndependentId="94fc0e31-0da5-4cac-a57d-5f82f68aa288";
                }
                ITableItemRefShapeLine shapeLine;
                Key16 anchorKey;
                // The chest shape is looked up by its Key16 value. When it is absent, a new one is
                // built with two keys and two matching shape lines.
                Func<ISingleShape,bool> evaluator1 = delegate(ISingleShape ss){Key16 k=ss.Key;return k.Key==27039;};
                if (!shapeSize.SingleShapes.Any(evaluator1))
                {
                ISingleShape singleShape=shapeData.AddSingleShape(shapeSize);
                singleShape.CreateElement();
                singleShape.SetKind(0, 0);
                singleShape.ShapeInputType=ShapeInputType.Manual;
                singleShape.FirstHalfOrigin="Brust";
                IShapeElement shapeElement=singleShape.Element;
                shapeElement.MirrorType=ShapeMirrorType.NotMirrored;
                // Two keys are added, matching the two shape lines added below.
                shapeElement.AddKey(new Key16((ushort)10));
                shapeElement.AddKey(new Key16((ushort)10));
                // Both chest lines start from grading keys defined above: A201 for the secondary
                // line and A001 for the main line. Those grading rows must keep their keys for the
                // lines to resolve.
                ITableRefShapeLine shapeLineTable=singleShape.ShapeLines;
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=-1.57;
                shapeLine.EndRatio=0.9018;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.StartKey="A201";
                shapeLine.Rotation.Direction=1;
                shapeLine.Rotation.Shift=1;
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.CurveDepth=90;
                shapeLine.Width=2;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=0;
                shapeLine.EndRatio=-1;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Main;
                shapeLine.StartKey="A001";
                shapeLine.Rotation.Direction=0;
                shapeLine.Rotation.Shift=0;
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                }
                else
                {
                // This branch updates a shape that is already there. It adds the same two lines as
                // the new-shape branch, so both paths end with the same chest lines.
                ISingleShape existingShape=shapeSize.SingleShapes.FirstOrDefault(delegate(ISingleShape ss){Key16 k=ss.Key;return k.Key==27034;});
                IShapeElement existingElement=existingShape.Element;
                // The anchor is the first existing key whose value modulo 4 is 3. For keys 10, 7
                // and 14 the anchor is 7, because 7 % 4 = 3. The new key 7 is inserted relative to
                // that anchor, and key 14 is appended at the end.
                anchorKey=existingElement.Keys.FirstOrDefault(delegate(Key16 k){return k.Key%4==3;});
                existingElement.InsertKey(new Key16((ushort)7), anchorKey, false);
                existingElement.AddKey(new Key16((ushort)14));
                ITableRefShapeLine existingLineTable=existingShape.ShapeLines;
                shapeLine=existingLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=-1.57;
                shapeLine.EndRatio=0.9018;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.StartKey="A201";
                shapeLine.Rotation.Direction=1;
                shapeLine.Rotation.Shift=1;
                shapeLine.Key="";
                shapeLine.Reference="";
                existingLineTable.Add(shapeLine);
                shapeLine=existingLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.CurveDepth=90;
                shapeLine.Width=2;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=0;
                shapeLine.EndRatio=-1;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Main;
                shapeLine.StartKey="A001";
                shapeLine.Rotation.Direction=0;
                shapeLine.Rotation.Shift=0;
                shapeLine.Key="";
                shapeLine.Reference="";
                existingLineTable.Add(shapeLine);
                }
                // The hip shape has four keys and four lines, with one line starting from each of
                // DA, HP, AA02 and AA77.
                Func<ISingleShape,bool> evaluator2 = delegate(ISingleShape ss){Key16 k=ss.Key;return k.Key==27035;};
                if (!shapeSize.SingleShapes.Any(evaluator2))
                {
                ISingleShape singleShape=shapeData.AddSingleShape(shapeSize);
                singleShape.CreateElement();
                singleShape.SetKind(0, 0);
                singleShape.ShapeInputType=ShapeInputType.Manual;
                singleShape.FirstHalfOrigin="Hüft";
                IShapeElement shapeElement=singleShape.Element;
                shapeElement.MirrorType=ShapeMirrorType.NotMirrored;
                shapeElement.AddKey(new Key16((ushort)10));
                shapeElement.AddKey(new Key16((ushort)10));
                shapeElement.AddKey(new Key16((ushort)10));
                shapeElement.AddKey(new Key16((ushort)10));
                ITableRefShapeLine shapeLineTable=singleShape.ShapeLines;
                // Some ratios carry over from one line to the next. Line one ends at 0.9018 and
                // line two starts at 0.9018. Line three ends at 1.57 and line four starts at 1.57.
                // Line four ends at -1, which is where line one starts. If one of these values
                // changes, its partner value may need to change as well.
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=-1;
                shapeLine.EndRatio=0.9018;
                shapeLine.Angle=(ushort)0;
                shapeLine.StartKey="DA";
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                // Only the second and fourth hip lines set Steps to 1 and clear EndReference. The
                // first and third lines leave both as NewItem provides them.
                shapeLine.Steps=(ushort)1;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=0.9018;
                shapeLine.EndRatio=-1.57;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Main;
                shapeLine.StartKey="HP";
                shapeLine.EndReference="";
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=0;
                shapeLine.EndRatio=1.57;
                shapeLine.Angle=(ushort)0;
                shapeLine.StartKey="AA02";
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.CurveDepth=90;
                shapeLine.Width=0;
                shapeLine.Steps=(ushort)1;
                shapeLine.Height=0;
                shapeLine.Repeats=0;
                shapeLine.StartRatio=1.57;
                shapeLine.EndRatio=-1;
                shapeLine.Angle=(ushort)0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.StartKey="AA77";
                shapeLine.EndReference="";
                shapeLine.Key="";
                shapeLine.Reference="";
                shapeLineTable.Add(shapeLine);
                // Returning here skips the update path below. That code therefore runs only when a
                // hip shape already exists in the size.
                return;
                }
                // This path mirrors the creation branch for an existing shape: it adds keys first,
                // then the same four hip lines.
                ISingleShape lastShape=shapeSize.SingleShapes.FirstOrDefault(delegate(ISingleShape ss){Key16 k=ss.Key;return k.Key==27031;});
                IShapeElement lastElement=lastShape.Element;
                Key16 lastAnchorKey=lastElement.Keys.FirstOrDefault(delegate(Key16 k){return k.Key%4==3;});
                // Both new keys are inserted using the same anchor, which is the first key with
                // value % 4 == 3. Because they are inserted one after the other, the order of
                // these two calls sets their relative order. The two keys of value 10 are then
                // appended at the end.
                lastElement.InsertKey(new Key16((ushort)7), lastAnchorKey, false);
                lastElement.InsertKey(new Key16((ushort)14), lastAnchorKey, false);
                lastElement.AddKey(new Key16((ushort)10));
                lastElement.AddKey(new Key16((ushort)10));
                ITableRefShapeLine lastLineTable=lastShape.ShapeLines;
                // These four lines repeat the new-shape hip lines value for value. An existing hip
                // shape ends with the same lines as a newly created one.
                ITableItemRefShapeLine lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.CurveDepth=90;
                lastLine.Width=0;
                lastLine.Height=0;
                lastLine.Repeats=0;
                lastLine.StartRatio=-1;
                lastLine.EndRatio=0.9018;
                lastLine.Angle=(ushort)0;
                lastLine.StartKey="DA";
                lastLine.Key="";
                lastLine.Reference="";
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.CurveDepth=90;
                lastLine.Width=0;
                lastLine.Steps=(ushort)1;
                lastLine.Height=0;
                lastLine.Repeats=0;
                lastLine.StartRatio=0.9018;
                lastLine.EndRatio=-1.57;
                lastLine.Angle=(ushort)0;
                lastLine.ShapeMainLineType=ShapeMainLineType.Main;
                lastLine.StartKey="HP";
                lastLine.EndReference="";
                lastLine.Key="";
                lastLine.Reference="";
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.LineLocationForMainLine=LineLocation.Inside;
                lastLine.CurveDepth=90;
                lastLine.Width=0;
                lastLine.Height=0;
                lastLine.Repeats=0;
                lastLine.StartRatio=0;
                lastLine.EndRatio=1.57;
                lastLine.Angle=(ushort)0;
                lastLine.StartKey="AA02";
                lastLine.Key="";
                lastLine.Reference="";
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.LineLocationForMainLine=LineLocation.Inside;
                lastLine.CurveDepth=90;
                lastLine.Width=0;
                lastLine.Steps=(ushort)1;
                lastLine.Height=0;
                lastLine.Repeats=0;
                lastLine.StartRatio=1.57;
                lastLine.EndRatio=-1;
                lastLine.Angle=(ushort)0;
                lastLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                lastLine.StartKey="AA77";
                lastLine.EndReference="";
                lastLine.Key="";
                lastLine.Reference="";
                lastLineTable.Add(lastLine);
        }
    }
}
