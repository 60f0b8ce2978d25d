/*
 * Sets the Pitch text of a shape's parameter-dimensioning table and appends four rows, built in
 * the same create, fill, attach and add order as TelrozoTemplateSetter106. SetTemplateData is the
 * only method and keeps no state. The first row, keyed PAR_REF_DIM_LEN_SEG_NUM2, has no
 * Description and pairs a PAR_REF_DIM_LEN_SEG entry with a PAR_REF_DIM_LEN_END entry. The other
 * three rows match the segment, height and offset rows of TelrozoTemplateSetter106 field for
 * field.
 */
using System;
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Provides an implementation of the interface ITelrozoTemplateSetter, setting several table item settings
    /// on the dimensioning table.
    /// </summary>
    [Guid("ecba72d1-4cab-45d6-92f7-ee859b8a89f4")]
    public sealed class TelrozoTemplateSetter107 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Initializes a new instance of the TelrozoTemplateSetter107 class
        /// </summary>
        public TelrozoTemplateSetter107()
        {
            
        }

        /// <summary>
        /// Sets template data on the given shape data item.
        /// </summary>
        /// <param name="shapeData">The base shape to apply the table data changes to.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Pitch is written before any row is built; a null shapeData throws a
            // NullReferenceException at this line.
            shapeData.ParDimensioning.Pitch = "Left-Content-Limit.L1.0";

            var par_dim = shapeData.ParDimensioning;
            var temp_data = par_dim.Item;

            var item_ref_dim = temp_data.Create();
            // Any non-zero integer passed to Convert.ToBoolean yields true, so RotateRow becomes
            // true.
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_REF_DIM_LEN_SEG_NUM2";
            item_ref_dim.Value = "Ref. Dim. Line Segment 2";
            // No Description is assigned to this row, so it keeps whatever value Create gave it.
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            var table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            // Both concrete entries of this row use the "+ " sign and "{0:0.0}", so 40.24 would
            // print as 40.2 under either key.
            var item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_REF_DIM_LEN_SEG";
            item_size_norm.Sign = "+ ";
            item_size_norm.Format = "{0:0.0}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);

            var item_size_num = item_ref_dim.CreateConcreteData();
            // PAR_REF_DIM_LEN_END is used only here; the second concrete entry carries a different
            // key from the first even though both share sign, format and unit.
            item_size_num.Key = "PAR_REF_DIM_LEN_END";
            item_size_num.Sign = "+ ";
            item_size_num.Format = "{0:0.0}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);

            // The first row is added only after both concrete entries are attached, and only then
            // are the variables reused for the next row.
            par_dim.Item.Add(item_ref_dim);


            // This segment row is identical to the first row of TelrozoTemplateSetter106,
            // including its "* " numeric entry keyed PAR_REF_DIM_LEN_SEG_NUM.
            item_ref_dim = temp_data.Create();
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_REF_DIM_LEN_SEG";
            item_ref_dim.Value = "Ref. Dim. Line Segment";
            item_ref_dim.Description = "The length of the segment measured along reference dimension leader line";
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_REF_DIM_LEN_SEG";
            item_size_norm.Sign = "+ ";
            item_size_norm.Format = "{0:0.0}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);

            item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_REF_DIM_LEN_SEG_NUM";
            // "{0:n1}" groups thousands, so 1234.56 shows as 1,234.6 in en-US, where the normal
            // entry's "{0:0.0}" would give 1234.6.
            item_size_num.Sign = "* ";
            item_size_num.Format = "{0:n1}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);

            par_dim.Item.Add(item_ref_dim);
            // Height row: its key is PAR_REF_DIM_HEIGHT while its concrete entries are keyed
            // PAR_HEIGHT and PAR_HEIGHT_NUM.
            item_ref_dim = temp_data.Create();
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_REF_DIM_HEIGHT";
            item_ref_dim.Value = "Ref. Dim. Line Height";
            item_ref_dim.Description = "The length of the segment measured along reference dimension leader line";
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_HEIGHT";
            item_size_norm.Sign = "+ ";
            item_size_norm.Format = "{0:0.0}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);
            
            item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_HEIGHT_NUM";
            item_size_num.Sign = "+";
            item_size_num.Format = "{0:n1}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);
            
            par_dim.Item.Add(item_ref_dim);


            // Offset row with minus signs, "- " for the one-decimal entry and "-" for the n1
            // entry, matching the last row of TelrozoTemplateSetter106.
            item_ref_dim = temp_data.Create();
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_DIM_DIST_FW";
            item_ref_dim.Value = "Dim. Distance Offset";
            item_ref_dim.Description = "Gap length measured along the reference dimension leader between hole and height segment";
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_DIM_DIST_FW";
            item_size_norm.Sign = "- ";
            item_size_norm.Format = "{0:0.0}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);
            
            item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_DIM_DIST_FW_NUM";
            item_size_num.Sign = "-";
            item_size_num.Format = "{0:n1}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);
            
            // This is the fourth and final Add; the method makes no other change to the table
            // after it.
            par_dim.Item.Add(item_ref_dim);
        }
    }
}
