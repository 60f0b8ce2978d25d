/*
 * Seeds a shape with five dimensioning tables. SetTemplateData writes the shape's metadata
 * description rather than a grading comment. It then builds each table in the same order: create
 * the item and set its flags, control id, comment and description. Next it attaches one
 * size-specific entry that carries only ShapeSizeId, creates, fills and attaches the concrete
 * rows, and finally adds the item to the dimensioning table. Tables are added in the order
 * TELROZO30, TELROZO, TELROZO-Carrier, TELROZO-CarrierEx, TELROZO-CarrierSG.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
    public sealed class TelrozoTemplateSetter130 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.MetaData.Description = "TELROZO";

            // Set initial dimensioning
            ITableRefDimensioning dimensions = shapeData.Grading.TableDimensioning;
            // Unlike the measurement and formula setters, CreateItem takes no key here, so no
            // GetNextFreeMainKey call precedes it.
            ITableItemRefDimensioning dimension1 = dimensions.CreateItem();
            dimension1.IsBasicInfoEditable = false;
            // DontAllowModifications is false on all five tables; only IsBasicInfoEditable and the
            // per-row flags vary.
            dimension1.DontAllowModifications = false;
            // ShapeTypeControlId and ShapeSizeId in every table reuse the class's Guid attribute
            // literal, so all copies must change together to stay equal.
            dimension1.ShapeTypeControlId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension1.Comment = "TELROZO";
            dimension1.Description = "TELROZO30";
            // The size-specific entry sets only ShapeSizeId; no length or other size value is
            // given.
            ISizeSpecificDimensioningData dimension1SizeSpecificData = dimension1.CreateSizeSpecificDimensioningData();
            dimension1SizeSpecificData.ShapeSizeId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension1.AddSizeSpecificDimensioningData(dimension1SizeSpecificData);
            // Each row is created by its own table item and attached to that same item before the
            // item is added to the dimensioning table.
            IConcreteDimensioningData dimension11 = dimension1.CreateConcreteDimensioningData();
            dimension11.NameOrFunction = "TELROZO";
            dimension11.Values = "TELROZO";
            // This first table's only row has CanBeAdded and CanBeRemoved false, so the row is
            // fixed.
            dimension11.CanBeAdded = false;
            dimension11.CanBeRemoved = false;
            dimension1.AddConcreteDimensioningData(dimension11);
            // The table is added only after its size entry and row are attached, the order used
            // for every table in this method.
            dimensions.Add(dimension1);

            ITableItemRefDimensioning dimension2 = dimensions.CreateItem();
            // This is the only table of the five with IsBasicInfoEditable set to true.
            dimension2.IsBasicInfoEditable = true;
            dimension2.DontAllowModifications = false;
            dimension2.ShapeTypeControlId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension2.Comment = "TELROZO";
            dimension2.Description = "TELROZO";
            ISizeSpecificDimensioningData dimension2SizeSpecificData = dimension2.CreateSizeSpecificDimensioningData();
            dimension2SizeSpecificData.ShapeSizeId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension2.AddSizeSpecificDimensioningData(dimension2SizeSpecificData);
            IConcreteDimensioningData dimension21 = dimension2.CreateConcreteDimensioningData();
            dimension21.NameOrFunction = "TELROZO1";
            dimension21.Values = "TELROZO1";
            // TELROZO1 is one of only two rows in this method with CanBeAdded and CanBeRemoved
            // true; the other is the last row of TELROZO-CarrierSG.
            dimension21.CanBeAdded = true;
            dimension21.CanBeRemoved = true;
            dimension2.AddConcreteDimensioningData(dimension21);
            dimensions.Add(dimension2);

            ITableItemRefDimensioning dimension3 = dimensions.CreateItem();
            dimension3.IsBasicInfoEditable = false;
            dimension3.DontAllowModifications = false;
            dimension3.ShapeTypeControlId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension3.Comment = "TELROZO";
            // The three rows TELROZO3, TELROZO4 and TELROZO5 are locked against being added or removed.
            dimension3.Description = "TELROZO-Carrier";
            // Each table gets exactly one size-specific entry, and in every table it is attached
            // before any row.
            ISizeSpecificDimensioningData dimension3SizeSpecificData = dimension3.CreateSizeSpecificDimensioningData();
            dimension3SizeSpecificData.ShapeSizeId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension3.AddSizeSpecificDimensioningData(dimension3SizeSpecificData);
            // Each row's NameOrFunction and Values are set to the same string, as in every row of
            // this method.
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
            dimensions.Add(dimension3);

            // Rows are never shared between tables: even a repeated name gets a fresh object from
            // CreateConcreteDimensioningData on the table item that holds it.
            ITableItemRefDimensioning dimension4 = dimensions.CreateItem();
            dimension4.IsBasicInfoEditable = false;
            dimension4.DontAllowModifications = false;
            dimension4.ShapeTypeControlId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension4.Comment = "TELROZO";
            // This table holds TELROZO3 alone, the first row of the TELROZO-Carrier table.
            dimension4.Description = "TELROZO-CarrierEx";
            ISizeSpecificDimensioningData dimension4SizeSpecificData = dimension4.CreateSizeSpecificDimensioningData();
            dimension4SizeSpecificData.ShapeSizeId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension4.AddSizeSpecificDimensioningData(dimension4SizeSpecificData);
            IConcreteDimensioningData dimension41 = dimension4.CreateConcreteDimensioningData();
            dimension41.NameOrFunction = "TELROZO3";
            dimension41.Values = "TELROZO3";
            dimension41.CanBeAdded = false;
            dimension41.CanBeRemoved = false;
            dimension4.AddConcreteDimensioningData(dimension41);
            dimensions.Add(dimension4);

            // The fifth table is the largest of the five, with four rows.
            ITableItemRefDimensioning dimension5 = dimensions.CreateItem();
            dimension5.IsBasicInfoEditable = false;
            dimension5.DontAllowModifications = false;
            dimension5.ShapeTypeControlId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension5.Comment = "TELROZO";
            // The first three rows repeat the locked TELROZO-Carrier rows; the fourth row repeats TELROZO4
            // but may be added or removed.
            dimension5.Description = "TELROZO-CarrierSG";
            ISizeSpecificDimensioningData dimension5SizeSpecificData = dimension5.CreateSizeSpecificDimensioningData();
            dimension5SizeSpecificData.ShapeSizeId = new Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc");
            dimension5.AddSizeSpecificDimensioningData(dimension5SizeSpecificData);
            // Each row is attached before the next is created, so the attach order is the row
            // order.
            IConcreteDimensioningData dimension51 = dimension5.CreateConcreteDimensioningData();
            dimension51.NameOrFunction = "TELROZO3";
            dimension51.Values = "TELROZO3";
            dimension51.CanBeAdded = false;
            dimension51.CanBeRemoved = false;
            dimension5.AddConcreteDimensioningData(dimension51);
            IConcreteDimensioningData dimension52 = dimension5.CreateConcreteDimensioningData();
            dimension52.NameOrFunction = "TELROZO4";
            dimension52.Values = "TELROZO4";
            dimension52.CanBeAdded = false;
            dimension52.CanBeRemoved = false;
            dimension5.AddConcreteDimensioningData(dimension52);
            IConcreteDimensioningData dimension53 = dimension5.CreateConcreteDimensioningData();
            dimension53.NameOrFunction = "TELROZO5";
            dimension53.Values = "TELROZO5";
            dimension53.CanBeAdded = false;
            dimension53.CanBeRemoved = false;
            dimension5.AddConcreteDimensioningData(dimension53);
            // The name TELROZO4 appears twice in this table, so row names are not unique here.
            IConcreteDimensioningData dimension54 = dimension5.CreateConcreteDimensioningData();
            dimension54.NameOrFunction = "TELROZO4";
            dimension54.Values = "TELROZO4";
            dimension54.CanBeAdded = true;
            dimension54.CanBeRemoved = true;
            dimension5.AddConcreteDimensioningData(dimension54);
            // With this Add the method has added five tables, one for each CreateItem call.
            dimensions.Add(dimension5);
        }
    }
}
