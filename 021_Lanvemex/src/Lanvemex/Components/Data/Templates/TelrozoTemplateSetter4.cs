/*
 * Writes a fixed dimensioning template into the shape data it is given. It sets the table
 * category, appends twelve dimensioning rows and sixteen grading points, then makes sure a shape
 * size with a fixed Id exists and holds two single shapes described as "std_laengenmas_links" and
 * "std_laengenmas_rechts". Rows and shapes are tied together by that shape size Guid and by Key16
 * point keys: the grading point names, and many dimension start and end points, reuse the keys
 * that the shape lines set as PointId. Table rows are appended on every call. Each single shape is
 * either created with eight line styles and eight lines, or, when found, adjusted and given eight
 * more lines.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The Guid attribute fixes the value that Type.GUID and COM interop report for this class, so
    /// that value stays the same when the class is renamed or moved.
    /// </summary>
    [Guid("354e1283-d72b-4725-a406-380192c1ab52")]
    public sealed class TelrozoTemplateSetter4 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Fills shapeData in three stages that run in this order: dimensioning rows, grading point
        /// rows, then the shape size with its two single shapes. Nothing written to the tables is
        /// read back, so the two table stages do not depend on each other. The shape stage reads
        /// shapeData.ShapeSizes and SingleShapes to choose between creating and adjusting. A null
        /// shapeData throws at the first member access.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Every table created below is added to this one container, and its Category is set
            // before anything else.
            var tableData = shapeData.GetTableData();

            // Category is overwritten with a fixed Guid, so any category the container held before
            // this call is replaced rather than combined.
            tableData.Category = new Guid("73248931-ece5-4109-8c85-f8e671733f02");

            // AddNew<T> on the container creates the dimensioning table. Each of its twelve rows
            // is made with shapeTable.AddNew(), filled in, and then passed to shapeTable.Add. Rows
            // keep the order written here. The child, swd, dd0 and dd1 variables are reused for
            // each row only after the previous row has been added.
            var shapeTable = tableData.AddNew<ITableRefDimensioning>();

            // First row. ShowOnlyFirstValidDimension is true, because 1 != 0 evaluates to true,
            // and the significance is 3. Its two dimension pairs use points 1–2 and 3–4, which are
            // keys that the lines of the "std_laengenmas_links" shape set as PointId.
            var child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 1 != 0;
            // In rows 1 to 4 and 7 to 10, rows with this long description measure points of the
            // "std_laengenmas_links" shape (keys 1–4 and 17–20). The rows with "dim" measure the
            // matching points of the "std_laengenmas_rechts" shape (keys 5–8 and 21–24). When
            // changing one side, keep its counterpart in step.
            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            // The same Guid is used as ManualPointId here, as ShapeSizeId on each specific
            // dimension, and as the Id of the shape size found or created at the end of the
            // method. Its text form is also each shape line's Name.
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Sonderlänge";
            // SignificanceValue is nullable, and the cast wraps the key so the property gets a
            // value rather than null. Rows 1–4 and 9–10 use 3, and rows 5–8 use 2. Rows 11–12 set
            // SecondarySignificanceValue instead and leave this property untouched.
            child.SignificanceValue = (Key16?)(new Key16(3));

            // Each row gets exactly one size-specific dimension. Its ShapeSizeId is written with
            // the same Guid that the shape size lookup below searches for, which links the
            // dimension to that size.
            var swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            // Rows 1, 3, 5 and 7 to 10 attach the specific dimension with only ShapeSizeId set.
            // Rows 2, 4, 6, 11 and 12 also set Length to 10.0 and Decimals to 1 before attaching
            // it.
            child.AddSizeSpecificDimension(swd);

            // A dimension data entry joins a StartPoint key to an EndPoint key, and Line1 and
            // Line2 are stored as given. Rows 1–6 carry two entries each and rows 7–12 one each,
            // so the table ends up with eighteen entries.
            var dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(1);
            dd0.EndPoint = new Key16(2);
            dd0.Line1 = 1922.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);


            // The second pair of the first row continues with the next two keys, 3 to 4. Both
            // pairs have the same Line1 and Line2 values.
            var dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(3);
            dd1.EndPoint = new Key16(4);
            dd1.Line1 = 1922.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Second row, the counterpart of the first for the "std_laengenmas_rechts" shape.
            // ShowOnlyFirstValidDimension is false, because 0 != 0 is false, and the Name is "aa".
            // Its pairs use points 5–6 and 7–8, which are PointId keys of that shape's lines.
            child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 0 != 0;
            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "aa";
            child.SignificanceValue = (Key16?)(new Key16(3));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");
            // Length and Decimals go onto the specific dimension after ShapeSizeId and before
            // AddSizeSpecificDimension, so both values are set when the dimension is attached to
            // the row.
            swd.Length = 10.0;
            swd.Decimals = 1;

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(5);
            dd0.EndPoint = new Key16(6);
            dd0.Line1 = 1922.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);


            dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(7);
            dd1.EndPoint = new Key16(8);
            dd1.Line1 = 1922.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Third row. It measures from 17 to 18 and from 19 to 20. Both pairs also appear in
            // the grading point table, where each point's Distance dependency names the other
            // point of its pair.
            child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 1 != 0;
            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(3));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(17);
            dd0.EndPoint = new Key16(18);
            dd0.Line1 = 768.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(19);
            dd1.EndPoint = new Key16(20);
            dd1.Line1 = 1792.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Fourth row, the counterpart of the third, over points 21–22 and 23–24. Its Name
            // repeats the third row's Name, and nothing here requires row names to be unique.
            child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 0 != 0;
            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(3));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");
            swd.Length = 10.0;
            swd.Decimals = 1;

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(21);
            dd0.EndPoint = new Key16(22);
            dd0.Line1 = 768.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(23);
            dd1.EndPoint = new Key16(24);
            dd1.Line1 = 1792.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Fifth row. It has the long description but the Name "aa" and significance 2, and it
            // measures points 9–10 and 11–12. Keys 9 to 16 are used only in dimension data in this
            // method, never as a grading point name or a shape line PointId.
            child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 1 != 0;
            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "aa";
            child.SignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(9);
            dd0.EndPoint = new Key16(10);
            dd0.Line1 = 1922.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(11);
            dd1.EndPoint = new Key16(12);
            dd1.Line1 = 1922.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Sixth row. ShowOnlyFirstValidDimension is true even though the description is "dim",
            // and the row covers points 13–14 and 15–16. Its second entry has a Line1 of 6.0,
            // unlike its first entry.
            child = shapeTable.AddNew();

            child.ShowOnlyFirstValidDimension = 1 != 0;
            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");
            swd.Length = 10.0;
            swd.Decimals = 1;

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(13);
            dd0.EndPoint = new Key16(14);
            dd0.Line1 = 768.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            dd1 = child.NewDimensionData();
            dd1.StartPoint = new Key16(15);
            dd1.EndPoint = new Key16(16);
            dd1.Line1 = 6.0;
            dd1.Line2 = 0.0;
            child.AddDimensionData(dd1);

            shapeTable.Add(child);

            // Rows 7 to 12 do not set ShowOnlyFirstValidDimension, so it keeps whatever value
            // AddNew gives a new row. Each of these rows has a single dimension entry; this one
            // goes from 18 to 20 on the "std_laengenmas_links" shape.
            child = shapeTable.AddNew();

            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(18);
            dd0.EndPoint = new Key16(20);
            dd0.Line1 = 768.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Eighth row, the counterpart of the seventh, from 22 to 24 on the
            // "std_laengenmas_rechts" shape.
            child = shapeTable.AddNew();

            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "aa";
            child.SignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(22);
            dd0.EndPoint = new Key16(24);
            dd0.Line1 = 65424.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Ninth row. Its start key 4 is larger than its end key 2. The order is stored as
            // given, with no sorting of the points.
            child = shapeTable.AddNew();

            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(3));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(4);
            dd0.EndPoint = new Key16(2);
            dd0.Line1 = 65535.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Tenth row, the counterpart of the ninth, from 8 back to 6 in the same reversed
            // order.
            child = shapeTable.AddNew();

            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SignificanceValue = (Key16?)(new Key16(3));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(8);
            dd0.EndPoint = new Key16(6);
            dd0.Line1 = 65424.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Rows 11 and 12 set SecondarySignificanceValue to 2 instead of SignificanceValue, and
            // their specific dimensions set Length and Decimals. Each joins a key from the 9–16
            // range to a shape line point: 9 to 19 here, 13 to 23 in the next row.
            child = shapeTable.AddNew();

            child.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SecondarySignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");
            swd.Length = 10.0;
            swd.Decimals = 1;

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(9);
            dd0.EndPoint = new Key16(19);
            dd0.Line1 = 65535.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Twelfth and last dimension row, from 13 to 23. After it is added, the dimensioning
            // table is complete.
            child = shapeTable.AddNew();

            child.Description = "dim";
            child.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            child.Name = "Mindestlänge";
            child.SecondarySignificanceValue = (Key16?)(new Key16(2));

            swd = child.NewSpecificDimension();

            swd.ShapeSizeId = new Guid("e5546b00-9274-11ec-b59a-3cecef01d053");
            swd.Length = 10.0;
            swd.Decimals = 1;

            child.AddSizeSpecificDimension(swd);

            dd0 = child.NewDimensionData();
            dd0.StartPoint = new Key16(13);
            dd0.EndPoint = new Key16(23);
            dd0.Line1 = 65535.0;
            dd0.Line2 = 0.0;
            child.AddDimensionData(dd0);

            shapeTable.Add(child);

            // Second table: sixteen grading points. Each has one Distance dependency whose
            // KindPositionGradingPoint names its partner, and the partners form pairs that point
            // at each other. With the long description the pairs are 19 with 20, 17 with 18, 3
            // with 4 and 1 with 2. With "dim" they are 23 with 24, 21 with 22, 7 with 8 and 5 with
            // 6.
            var gradingPointTable = tableData.AddNew<ITableRefGradingPoint>();

            // Unlike a dimension row, a grading point's Name is a Key16. The sixteen names used
            // here are exactly the sixteen PointId keys set on the lines of the two single shapes.
            var gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            // The dependency is created from the row, given its Orientation and partner key, and
            // only then attached with AddDependency. ManualPointId and Name follow, and all are
            // set before the row is passed to Add.
            var dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            // Orientation does not have to match within a pair. Point 19 uses the vertical axis
            // while its partner 20 uses the horizontal one, and 17 is horizontal while 18 is
            // vertical.
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(20));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(19);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            // Point 17 is the only one of the first four grading points that is tied to its
            // partner along the horizontal axis.
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(18));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(17);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(4));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(3);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(2));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(1);

            gradingPointTable.Add(gradingChild);

            // Point 20 points back at 19, which closes the pair begun by the first grading point.
            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(19));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(20);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(17));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(18);

            gradingPointTable.Add(gradingChild);

            // Points 4 and 2, and every "dim" point below, use Orientation None. Only the first
            // six grading points choose an axis.
            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(3));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(4);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "Funktionskoten Variable bis mV S-Schlag e < 1078";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(1));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(2);

            gradingPointTable.Add(gradingChild);

            // From here on the grading points use the keys of the "std_laengenmas_rechts" shape
            // (5–8 and 21–24), all with the description "dim".
            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(24));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(23);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(22));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(21);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(8));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(7);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(6));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(5);

            gradingPointTable.Add(gradingChild);

            // The second half of the "dim" points reverses the first half: 24 points at 23, 22 at
            // 21, 8 at 7 and 6 at 5.
            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(23));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(24);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(21));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(22);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(7));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(8);

            gradingPointTable.Add(gradingChild);

            gradingChild = gradingPointTable.AddNew();
            gradingChild.Description = "dim";
            dependency = gradingChild.NewDependency(GradingPointDependendyKind.Distance);
            dependency.Orientation = GradingPointDependencyOrientation.None;
            dependency.KindPositionGradingPoint = (Key16?)(new Key16(5));
            gradingChild.AddDependency(dependency);
            gradingChild.ManualPointId = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            gradingChild.Name = new Key16(6);

            gradingPointTable.Add(gradingChild);

            // Looks up the shape size by the same Guid used throughout. FirstOrDefault returns
            // null when no size matches, and that triggers creation. Because the new size gets
            // this Id, a later call finds and reuses it.
            IShapeSize sizeChild = shapeData.ShapeSizes.FirstOrDefault(shapeSize => shapeSize.Id == (new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"))));
            if (sizeChild == null)
            {                
                // AddShapeSize takes a fixed string. GlobalInvalidation is turned on and the Id is
                // assigned right after creation, which is what lets the lookup above match this
                // size next time.
                sizeChild = shapeData.AddShapeSize("telrozo.gkt");

                sizeChild.GlobalInvalidation = 1 != 0;
                sizeChild.Id = new Guid(("e5546b00-9274-11ec-b59a-3cecef01d053"));
            }

            // The "std_laengenmas_links" shape is created only when no single shape of this size
            // has that Description; otherwise the else branch adjusts the existing shape. The
            // check matches on the Description set below, so changing one without the other makes
            // every call create a new shape.
            if (!sizeChild.SingleShapes.Any(singleShape => singleShape.MetaData.Description == ("std_laengenmas_links")))
            {
                // AddSingleShape attaches the new shape to sizeChild. AddShapeElement runs before
                // BaseShapeElement is read a few steps later.
                ISingleShape singleShape = shapeData.AddSingleShape(sizeChild);

                singleShape.AddShapeElement();
                // SetSize is given 1 as its second argument here and -1 for the
                // "std_laengenmas_rechts" shape. The first line's Y1 follows the same sign: 1
                // here, -1 there.
                singleShape.SetSize(26, 1);
                singleShape.ShapeInputType = ShapeInputType.Standard;
                singleShape.MetaData.Description = "std_laengenmas_links";

                IShapeElement shapeChild = singleShape.BaseShapeElement;

                // Horizontal mirroring comes first, then line styles keyed 1 through 8 in
                // ascending order. A shape found by description later receives styles 10, 15, 21
                // and 26 in the else branch.
                shapeChild.MirrorType = ShapeMirrorType.Horizontal;
                shapeChild.AddLineStyle(new Key16(1));
                shapeChild.AddLineStyle(new Key16(2));
                shapeChild.AddLineStyle(new Key16(3));
                shapeChild.AddLineStyle(new Key16(4));
                shapeChild.AddLineStyle(new Key16(5));
                shapeChild.AddLineStyle(new Key16(6));
                shapeChild.AddLineStyle(new Key16(7));
                shapeChild.AddLineStyle(new Key16(8));

                // Eight lines follow in a fixed order: one Line, three Arcs, then four Labels in
                // Start/End pairs. Lines in odd positions set Anchor to MainLine and a W2 value,
                // and lines in even positions leave both as AddNew provides. The third and seventh
                // lines also set Width to 1.
                var shapeLines = singleShape.TableShapeLine;

                // The first line is a straight Line anchored to the main line at point 19, with X1
                // 0, Y1 1 and W2 1. Its PointId matches the grading point named 19.
                ITableItemRefShapeLine shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLineChild.X1 = 0;
                shapeLineChild.Y1 = 1;
                shapeLineChild.W2 = 1;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(19);
                // Name holds the text of the shape size Guid, and FormulaMoY holds another fixed
                // Guid string. Every line in both shapes uses these same two values.
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Arc at point 17 with X1 3. Like every even-position line, it sets neither Anchor
                // nor W2.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 3;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(17);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Arc at point 3 with X1 2. It is anchored to the main line and is the first line
                // here with Width 1.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(3);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Arc at point 1. Together with the arcs at 17 and 3, it gives PointIds to three
                // of the four grading pairs' first members.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(1);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Label lines come in pairs, a Start followed by an End. Point 20 starts and 18
                // ends the first pair; 4 starts and 2 ends the second. The Start label of each
                // pair is the anchored one.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(20);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // End label at point 18. It closes the first label pair and sets neither Anchor
                // nor W2.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(18);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Second Start label at point 4, anchored and with Width 1, matching the third
                // line's settings.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(4);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // The last line is the End label at point 2. After it is added, all eight keys 1–4
                // and 17–20 are used as PointId on this shape.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(2);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);
            }
            else
            {
                // Found with the same predicate the Any check used. Nothing runs between the check
                // and this call, so the result is the first shape with that Description.
                ISingleShape singleShape = sizeChild.SingleShapes.FirstOrDefault(singleShapeItem => singleShapeItem.MetaData.Description == ("std_laengenmas_links"));

                IShapeElement shapeChild = singleShape.BaseShapeElement;
                
                // Picks the first internal data entry whose Key is 19. When there is none,
                // FirstOrDefault yields the default Key16 value, and that value is passed on as
                // is.
                Key16 lineStyle = shapeChild.GetShapeElementInternalData().FirstOrDefault(lineStyleItem => lineStyleItem.Key == 19);

                // Styles keyed 20, 24, 28 and 32 are marked not valid against that entry, since 0
                // != 0 is false. This happens before styles 10, 15, 21 and 26 are added.
                shapeChild.SetLineStyleValid(new Key16(20), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(24), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(28), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(32), lineStyle, 0 != 0);

                shapeChild.AddLineStyle(new Key16(10));
                shapeChild.AddLineStyle(new Key16(15));
                shapeChild.AddLineStyle(new Key16(21));
                shapeChild.AddLineStyle(new Key16(26));

                // The same eight lines as in the creation branch are appended to the existing line
                // table. Lines already in the table are neither removed nor compared here.
                var shapeLines = singleShape.TableShapeLine;
                ITableItemRefShapeLine shapeLineChild = shapeLines.AddNew();

                // Same values as the first created line: a straight Line at point 19 with X1 0, Y1
                // 1 and W2 1, anchored to the main line.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLineChild.X1 = 0;
                shapeLineChild.Y1 = 1;
                shapeLineChild.W2 = 1;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(19);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 3;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(17);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(3);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(1);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // The label pairs repeat the creation branch exactly: Start at 20, End at 18,
                // Start at 4, End at 2.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(20);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(18);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(4);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 2;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(2);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);
            }

            // Same create-or-adjust decision for the "std_laengenmas_rechts" shape. It runs after
            // the first shape is settled, so both single shapes hang off the same sizeChild.
            if (!sizeChild.SingleShapes.Any(singleShape => singleShape.MetaData.Description == ("std_laengenmas_rechts")))
            {
                var singleShape = shapeData.AddSingleShape(sizeChild);

                singleShape.AddShapeElement();
                // The second argument is -1 here, the opposite sign of the "std_laengenmas_links"
                // shape's SetSize call.
                singleShape.SetSize(26, -1);
                singleShape.ShapeInputType = ShapeInputType.Standard;
                singleShape.MetaData.Description = "std_laengenmas_rechts";

                var shapeChild = singleShape.BaseShapeElement;

                // Same mirroring and the same style keys 1 through 8 as the other shape.
                shapeChild.MirrorType = ShapeMirrorType.Horizontal;
                shapeChild.AddLineStyle(new Key16(1));
                shapeChild.AddLineStyle(new Key16(2));
                shapeChild.AddLineStyle(new Key16(3));
                shapeChild.AddLineStyle(new Key16(4));
                shapeChild.AddLineStyle(new Key16(5));
                shapeChild.AddLineStyle(new Key16(6));
                shapeChild.AddLineStyle(new Key16(7));
                shapeChild.AddLineStyle(new Key16(8));

                var shapeLines = singleShape.TableShapeLine;

                // The first line is a straight Line at point 23 with Y1 -1, the sign opposite to
                // the other shape's first line.
                var shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLineChild.X1 = 0;
                shapeLineChild.Y1 = -1;
                shapeLineChild.W2 = 1;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(23);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // X1 values differ from the other shape's. This arc uses 4, the next two arcs use
                // 5, and the label pairs use 6 and then 7, where the "std_laengenmas_links" shape
                // uses 3 and then 2 throughout.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 4;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(21);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Arc at point 7 with X1 5, anchored and with Width 1. This is the third-position
                // line, like the arc at point 3 on the other shape.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 5;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(7);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 5;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(5);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Label pairs here are Start at 24 / End at 22 and Start at 8 / End at 6. They
                // mirror the other shape's pairs 20/18 and 4/2.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 6;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(24);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 6;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(22);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 7;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(8);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // The last created line is the End label at point 6. With it, all keys 5–8 and
                // 21–24 are used as PointId on this shape.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 7;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(6);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);
            }
            else
            {
                // Found with the same predicate as the Any check just before, so this is the first
                // shape described as "std_laengenmas_rechts".
                ISingleShape singleShape = sizeChild.SingleShapes.FirstOrDefault(singleShapeItem => singleShapeItem.MetaData.Description == ("std_laengenmas_rechts"));

                IShapeElement shapeChild = singleShape.BaseShapeElement;

                // Same key-19 lookup as for the other shape. It yields the default Key16 value
                // when no entry has Key 19.
                Key16 lineStyle = shapeChild.GetShapeElementInternalData().FirstOrDefault(lineStyleItem => lineStyleItem.Key == 19);

                // The same four style keys are marked not valid, and then the same four keys are
                // added, as in the matching branch for the other shape.
                shapeChild.SetLineStyleValid(new Key16(20), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(24), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(28), lineStyle, 0 != 0);
                shapeChild.SetLineStyleValid(new Key16(32), lineStyle, 0 != 0);

                shapeChild.AddLineStyle(new Key16(10));
                shapeChild.AddLineStyle(new Key16(15));
                shapeChild.AddLineStyle(new Key16(21));
                shapeChild.AddLineStyle(new Key16(26));

                // The eight right-side lines are appended to the existing table, with values
                // identical to this shape's creation branch.
                var shapeLines = singleShape.TableShapeLine;
                ITableItemRefShapeLine shapeLineChild = shapeLines.AddNew();

                // A straight Line at point 23 with Y1 -1 and W2 1, anchored to the main line, as
                // when the shape is first created.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLineChild.X1 = 0;
                shapeLineChild.Y1 = -1;
                shapeLineChild.W2 = 1;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(23);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 4;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(21);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 5;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(7);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                shapeLineChild.X1 = 5;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(5);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 6;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(24);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 6;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(22);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Second Start label at point 8, X1 7, anchored and with Width 1.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.Start;
                shapeLineChild.X1 = 7;
                shapeLineChild.Y1 = 0;
                shapeLineChild.W2 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.Anchor = ShapeMainLineType.MainLine;
                shapeLineChild.PointId = new Key16(8);
                shapeLineChild.Width = 1;
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);

                shapeLineChild = shapeLines.AddNew();

                // Final End label at point 6. After it is added the method returns, and nothing
                // further reads the tables or shapes it has written.
                shapeLineChild.ShapeCurveTypeForMainLine = ShapeCurveType.Label;
                shapeLineChild.LineLocationForMainLine = LineLocation.End;
                shapeLineChild.X1 = 7;
                shapeLineChild.Y1 = 0;
                shapeLineChild.X2 = 0;
                shapeLineChild.Y2 = 0;
                shapeLineChild.FixLength = 0.0;
                shapeLineChild.FixAngle = 0.0;
                shapeLineChild.W1 = 0;
                shapeLineChild.PointId = new Key16(6);
                shapeLineChild.Name = "e5546b00-9274-11ec-b59a-3cecef01d053";
                shapeLineChild.FormulaMoY = "f0db1207-719c-5bac-9db4-184bc97f3544";

                shapeLines.Add(shapeLineChild);
            }
        }
    }
}
