/*
 * Seeds a shape with five dimensioning tables in the same build order as setter 130. It writes the
 * metadata description, then for each table creates the item and sets its flags, control id,
 * comment and description. It attaches a size-specific entry holding only ShapeSizeId, creates,
 * fills and attaches the rows, and adds the item last. Tables are added as TELROZO30,
 * TELROZO-Double, TELROZO-Triple, TELROZO-Carrier and TELROZO-CarrierSG. Compared with setter 130,
 * the table with editable basic info moves to the end, and TELROZO-CarrierSG shrinks to one
 * addable row.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9")]
    public sealed class TelrozoTemplateSetter131 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.MetaData.Description = "TELROZO";

            // Set initial dimensioning
            ITableRefDimensioning dimensions = shapeData.Grading.TableDimensioning;
            // No key is requested before CreateItem, unlike the measurement and formula setters.
            ITableItemRefDimensioning dimension1 = dimensions.CreateItem();
            dimension1.IsBasicInfoEditable = false;
            // DontAllowModifications is false on every table in this method.
            dimension1.DontAllowModifications = false;
            // ShapeTypeControlId and ShapeSizeId use the same Guid literal as the class attribute,
            // so all copies must change together to stay equal.
            dimension1.ShapeTypeControlId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension1.Comment = "TELROZO";
            dimension1.Description = "TELROZO30";
            // The size entry carries only ShapeSizeId; no length is set.
            ISizeSpecificDimensioningData dimension1SizeSpecificData = dimension1.CreateSizeSpecificDimensioningData();
            dimension1SizeSpecificData.ShapeSizeId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension1.AddSizeSpecificDimensioningData(dimension1SizeSpecificData);
            IConcreteDimensioningData dimension11 = dimension1.CreateConcreteDimensioningData();
            dimension11.NameOrFunction = "TELROZO";
            dimension11.Values = "TELROZO";
            dimension11.CanBeAdded = false;
            // TELROZO30's only row cannot be added or removed.
            dimension11.CanBeRemoved = false;
            dimension1.AddConcreteDimensioningData(dimension11);
            // Each table is added only after its size entry and rows are attached.
            dimensions.Add(dimension1);

            ITableItemRefDimensioning dimension2 = dimensions.CreateItem();
            // TELROZO-Double keeps IsBasicInfoEditable false, as do the two tables after it.
            dimension2.IsBasicInfoEditable = false;
            dimension2.DontAllowModifications = false;
            dimension2.ShapeTypeControlId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension2.Comment = "TELROZO";
            // This table holds a single locked TELROZO3 row.
            dimension2.Description = "TELROZO-Double";
            // As in every table here, one size-specific entry is created and attached before any
            // row.
            ISizeSpecificDimensioningData dimension2SizeSpecificData = dimension2.CreateSizeSpecificDimensioningData();
            dimension2SizeSpecificData.ShapeSizeId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension2.AddSizeSpecificDimensioningData(dimension2SizeSpecificData);
            IConcreteDimensioningData dimension21 = dimension2.CreateConcreteDimensioningData();
            // NameOrFunction and Values hold the same string on every row in this method.
            dimension21.NameOrFunction = "TELROZO3";
            dimension21.Values = "TELROZO3";
            dimension21.CanBeAdded = false;
            dimension21.CanBeRemoved = false;
            dimension2.AddConcreteDimensioningData(dimension21);
            dimensions.Add(dimension2);

            // Of the five tables, TELROZO-Triple has the most rows.
            ITableItemRefDimensioning dimension3 = dimensions.CreateItem();
            dimension3.IsBasicInfoEditable = false;
            dimension3.DontAllowModifications = false;
            dimension3.ShapeTypeControlId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension3.Comment = "TELROZO";
            // The rows run TELROZO3, TELROZO4, TELROZO5 and then TELROZO3 again, so the name TELROZO3 appears twice,
            // and all four rows are locked.
            dimension3.Description = "TELROZO-Triple";
            ISizeSpecificDimensioningData dimension3SizeSpecificData = dimension3.CreateSizeSpecificDimensioningData();
            dimension3SizeSpecificData.ShapeSizeId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension3.AddSizeSpecificDimensioningData(dimension3SizeSpecificData);
            IConcreteDimensioningData dimension31 = dimension3.CreateConcreteDimensioningData();
            dimension31.NameOrFunction = "TELROZO3";
            dimension31.Values = "TELROZO3";
            dimension31.CanBeAdded = false;
            dimension31.CanBeRemoved = false;
            dimension3.AddConcreteDimensioningData(dimension31);
            IConcreteDimensioningData dimension32 = dimension3.CreateConcreteDimensioningData();
            dimension32.NameOrFunction = "TELROZO4";
            dimension32.Values = "TELROZO4";
            dimension32.CanBeAdded = false;
            dimension32.CanBeRemoved = false;
            dimension3.AddConcreteDimensioningData(dimension32);
            IConcreteDimensioningData dimension33 = dimension3.CreateConcreteDimensioningData();
            dimension33.NameOrFunction = "TELROZO5";
            dimension33.Values = "TELROZO5";
            dimension33.CanBeAdded = false;
            dimension33.CanBeRemoved = false;
            dimension3.AddConcreteDimensioningData(dimension33);
            // This row is a separate object from the first TELROZO3 row even though both carry the
            // same name, since each comes from its own CreateConcreteDimensioningData call.
            IConcreteDimensioningData dimension34 = dimension3.CreateConcreteDimensioningData();
            dimension34.NameOrFunction = "TELROZO3";
            dimension34.Values = "TELROZO3";
            dimension34.CanBeAdded = false;
            dimension34.CanBeRemoved = false;
            dimension3.AddConcreteDimensioningData(dimension34);
            dimensions.Add(dimension3);

            // TELROZO-Carrier here has the same three rows as in setter 130, each created fresh
            // for this table.
            ITableItemRefDimensioning dimension4 = dimensions.CreateItem();
            dimension4.IsBasicInfoEditable = false;
            dimension4.DontAllowModifications = false;
            dimension4.ShapeTypeControlId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension4.Comment = "TELROZO";
            // The rows are the same three locked rows as the first three of TELROZO-Triple.
            dimension4.Description = "TELROZO-Carrier";
            ISizeSpecificDimensioningData dimension4SizeSpecificData = dimension4.CreateSizeSpecificDimensioningData();
            dimension4SizeSpecificData.ShapeSizeId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension4.AddSizeSpecificDimensioningData(dimension4SizeSpecificData);
            // Each row is attached before the next is created, so TELROZO3, TELROZO4, TELROZO5 is
            // the stored row order.
            IConcreteDimensioningData dimension41 = dimension4.CreateConcreteDimensioningData();
            dimension41.NameOrFunction = "TELROZO3";
            dimension41.Values = "TELROZO3";
            dimension41.CanBeAdded = false;
            dimension41.CanBeRemoved = false;
            dimension4.AddConcreteDimensioningData(dimension41);
            IConcreteDimensioningData dimension42 = dimension4.CreateConcreteDimensioningData();
            dimension42.NameOrFunction = "TELROZO4";
            dimension42.Values = "TELROZO4";
            dimension42.CanBeAdded = false;
            dimension42.CanBeRemoved = false;
            dimension4.AddConcreteDimensioningData(dimension42);
            IConcreteDimensioningData dimension43 = dimension4.CreateConcreteDimensioningData();
            dimension43.NameOrFunction = "TELROZO5";
            dimension43.Values = "TELROZO5";
            dimension43.CanBeAdded = false;
            dimension43.CanBeRemoved = false;
            dimension4.AddConcreteDimensioningData(dimension43);
            dimensions.Add(dimension4);

            ITableItemRefDimensioning dimension5 = dimensions.CreateItem();
            // Only the last table has editable basic info, and its single TELROZO4 row may be added or
            // removed.
            dimension5.IsBasicInfoEditable = true;
            dimension5.DontAllowModifications = false;
            dimension5.ShapeTypeControlId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension5.Comment = "TELROZO";
            dimension5.Description = "TELROZO-CarrierSG";
            ISizeSpecificDimensioningData dimension5SizeSpecificData = dimension5.CreateSizeSpecificDimensioningData();
            dimension5SizeSpecificData.ShapeSizeId = new Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9");
            dimension5.AddSizeSpecificDimensioningData(dimension5SizeSpecificData);
            // In setter 130 TELROZO-CarrierSG held four rows; here it has just this one.
            IConcreteDimensioningData dimension51 = dimension5.CreateConcreteDimensioningData();
            dimension51.NameOrFunction = "TELROZO4";
            dimension51.Values = "TELROZO4";
            // This is the only row in the method with CanBeAdded and CanBeRemoved true.
            dimension51.CanBeAdded = true;
            dimension51.CanBeRemoved = true;
            dimension5.AddConcreteDimensioningData(dimension51);
            // This is the fifth and last Add, leaving five tables from five CreateItem calls.
            dimensions.Add(dimension5);
        }
    }
}
