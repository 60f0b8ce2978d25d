/*
 * Fills a shape's parameter-dimensioning table with five prepared rows and sets the table's Pitch
 * text. SetTemplateData is the only entry point, and the class holds no fields. It writes Pitch
 * first. For each row it asks the table's Item collection to Create an item and fills the key,
 * label, description and type. It then attaches one size-specific object and two concrete-data
 * objects through the item's own create and set methods. Only after that does it add the finished
 * item. The rows cover reference-dimension segment length (twice, under the same key), height,
 * body count and offset distance.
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
    [Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192")]
    public sealed class TelrozoTemplateSetter106 : ITelrozoTemplateSetter
    {

        /// <summary>
        /// Initializes a new instance of the TelrozoTemplateSetter106 class
        /// </summary>
        public TelrozoTemplateSetter106()
        {
            
        }

        /// <summary>
        /// Sets template data on the given shape data item.
        /// </summary>
        /// <param name="shapeData">The base shape to apply the table data changes to.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Pitch is assigned before any row is built, and a null shapeData throws a
            // NullReferenceException here, before the table is touched.
            shapeData.ParDimensioning.Pitch = "Left-Content-Limit.L1.0";

            var par_dim = shapeData.ParDimensioning;
            // temp_data serves only as the factory for new rows; finished rows are handed to
            // par_dim.Item.Add below.
            var temp_data = par_dim.Item;

            // Every row follows the same order: Create, set header fields, attach size-specific
            // and concrete data, then Add. The variables are reused for the next row, so a row
            // must be added before they are reassigned or its reference is lost.
            var item_ref_dim = temp_data.Create();
            // Convert.ToBoolean returns true for any non-zero integer, so 21 sets RotateRow to
            // true; only 0 would give false.
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_REF_DIM_LEN_SEG";
            item_ref_dim.Value = "Ref. Dim. Line Segment";
            item_ref_dim.Description = "The length of the segment measured along reference dimension leader line";
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            var table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            // Each row gets two concrete-data objects, and both are passed to SetSizeNormalData in
            // this order. Every concrete entry in this method uses ReferenceItemKey "VALUE".
            var item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_REF_DIM_LEN_SEG";
            item_size_norm.Sign = "+ ";
            // With string.Format, "{0:0.0}" gives one decimal and no group separator: 1234.56
            // becomes 1234.6.
            item_size_norm.Format = "{0:0.0}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);

            var item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_REF_DIM_LEN_SEG_NUM";
            item_size_num.Sign = "* ";
            // "{0:n1}" adds group separators plus one decimal, so 1234.56 becomes 1,234.6 in an
            // en-US culture; this entry also uses the "* " sign instead of "+ ".
            item_size_num.Format = "{0:n1}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);

            // The row is added only after all its sub-data is attached, so it enters the table
            // already filled.
            par_dim.Item.Add(item_ref_dim);


            // This row repeats the first row's Key, Value and Description and differs only in its
            // concrete data. The normal entry uses "* " with n1, and the numeric entry is keyed
            // PAR_DIM_DIST_FW_NUM, the same key the last row's numeric entry uses.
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
            item_size_norm.Sign = "* ";
            item_size_norm.Format = "{0:n1}";
            item_size_norm.Unit = "mm";
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);

            item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_DIM_DIST_FW_NUM";
            item_size_num.Sign = "+";
            item_size_num.Format = "{0:n1}";
            item_size_num.Unit = "mm";
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);

            par_dim.Item.Add(item_ref_dim);


            // The row key is PAR_REF_DIM_HEIGHT while its concrete entries use PAR_HEIGHT and
            // PAR_HEIGHT_NUM, so row keys and concrete keys are independent of each other.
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


            // Body count is a bare number: both concrete entries have an empty Sign, a null Format
            // and a null Unit, and both reuse the row key PAR_BODY_COUNT.
            item_ref_dim = temp_data.Create();
            item_ref_dim.RotateRow = System.Convert.ToBoolean(21);
            item_ref_dim.Key = "PAR_BODY_COUNT";
            item_ref_dim.Value = "Body Count";
            item_ref_dim.Description = "The number of units per hole";
            item_ref_dim.Type = Key16.TEXT_CONC;
            
            table_item_size = item_ref_dim.CreateSizeSpecificData();
            table_item_size.PatternID = new System.Guid("Left-Content-Limit.L1.0");
            item_ref_dim.SetSizeSpecificData(table_item_size);

            item_size_norm = item_ref_dim.CreateConcreteData();
            item_size_norm.Key = "PAR_BODY_COUNT";
            item_size_norm.Sign = "";
            item_size_norm.Format = null;
            item_size_norm.Unit = null;
            item_size_norm.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_norm);
            
            item_size_num = item_ref_dim.CreateConcreteData();
            item_size_num.Key = "PAR_BODY_COUNT";
            item_size_num.Sign = "";
            item_size_num.Format = null;
            item_size_num.Unit = null;
            item_size_num.ReferenceItemKey = "VALUE";
            item_ref_dim.SetSizeNormalData(item_size_num);

            par_dim.Item.Add(item_ref_dim);


            // The offset row uses minus signs: "- " with "{0:0.0}" for the normal entry and "-"
            // with n1 for the numeric one, so 3.14 would render as 3.1 under either format.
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
            
            // This is the fifth and last Add of the call; nothing is removed from the table first,
            // so the rows follow whatever it already held.
            par_dim.Item.Add(item_ref_dim);
        }
    }
}
