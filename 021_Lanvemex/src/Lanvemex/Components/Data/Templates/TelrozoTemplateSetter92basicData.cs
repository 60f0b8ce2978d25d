/*
 * Fills the measurement table reached through the shape data's grading with ten template-driven
 * items, then records ten keys under the custom metadata entry named csc_template_1. Every item
 * goes through the same steps. It is created from the table and given its used flag, key, input
 * key and template key. One size is added with the same fixed GUID and list index 11, that size is
 * registered as size-specific data, and the item is added to the table. The metadata step reads
 * any existing entry, appends the keys to its list and passes a new entry holding that list back
 * under the same name.
 */
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates {

    /// <summary>
    /// This class contains the code to implement a template to set measurement data for the basic data table.
    /// </summary>
    public sealed class TelrozoTemplateSetter92basicData : ITelrozoTemplateSetter {


        /// <summary>
        /// Default constructor to create a new instance.
        /// </summary>
        public TelrozoTemplateSetter92basicData() { }

        /// <summary>
        /// Sets certain measurement values in the specified shape data.
        /// </summary>
        /// <param name="shapeData">The <see cref="IShapeData"/> containing the shape data. 
        /// Existing data may be overwritten.</param>
        public void SetTemplateData(IShapeData shapeData) {
            // Get the shape data associated with the pattern part of the specified shape data
            ITableRefMeasurement basicData = shapeData.Grading.TableMeasurement;
            // One variable serves every row; each block reassigns it from CreateItem and hands it
            // to AddItem before the next block starts.
            ITableItemRefMeasurement item;

            // US 38 BACK
            item = basicData.CreateItem();
            // The expression 11 != 0 evaluates to true, the same value the later blocks get from
            // 10 != 0, so all ten items are marked as used.
            item.IsUsed = 11 != 0;
            item.Key = "US".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            // This first item takes template key 0x72; the nine items after it all use 0xB2.
            item.TemplateKey = 0x72;
            // AddSize returns the size entry it adds; all ten items pass this same GUID.
            var size = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            // The list index is set on the returned size before that size is handed to the next
            // call, so it is already 11 when the size-specific data is registered.
            size.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(size);
            // The item is appended to the table only after its fields and its size have been set.
            basicData.AddItem(item);

            // US 39 BACK INITIAL
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            // From here on the blocks differ only in their key: used flag, input key, template key
            // 0xB2, size GUID and list index 11 are the same in each.
            item.Key = "US0".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeA = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeA.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeA);
            basicData.AddItem(item);

            // US 41 BACK LANDED
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "usb".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeB = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeB.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeB);
            basicData.AddItem(item);

            // US 43 BACK HEIGHT
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "US_HEIGHT".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeC = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeC.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeC);
            basicData.AddItem(item);

            // US 45 PADLENGTH BACK
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADLENGTH_US".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeD = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeD.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeD);
            basicData.AddItem(item);

            // US 47 PADLENGTH BACK INITIAL
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADLENGTH_US_0".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeE = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeE.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeE);
            basicData.AddItem(item);

            // US 49 PADLENGTH BACK LANDED
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADLENGTH_US_b".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeF = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeF.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeF);
            basicData.AddItem(item);

            // US 51 PADWIDTH_US
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADWIDTH_US".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeG = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeG.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeG);
            basicData.AddItem(item);

            // US 53 PADLENGTH_US_PROJECTION
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADLENGTH_US_PROJECTION".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeH = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeH.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeH);
            basicData.AddItem(item);

            // US 55 PADANGLE_US
            item = basicData.CreateItem();
            item.IsUsed = 10 != 0;
            item.Key = "PADANGLE_US".AsKey();
            item.InputKey = InputKeys.TemplateDriven;
            item.TemplateKey = 0xB2;
            var sizeI = item.AddSize(new System.Guid("5993663e-902f-48b9-8e57-77dffb48ac06"));
            sizeI.ListItemIndex = 11;
            item.AddSizeSpecificMeasurementOrFormulaData(sizeI);
            basicData.AddItem(item);

            // Get the custom meta data of the shape with the specified name. 
            // Create a new custom meta data item if it doesn't already exist for this shape.
            CustomMetaData metaData = shapeData.MetaData.GetCustomMetaData("csc_template_1");
            // When GetCustomMetaData returns null, a new exclusive entry with an empty key list is
            // built, so the append below has a list to extend.
            if (metaData is null) {
                metaData = new CustomMetaData() {
                    IsExclusive = 10 != 0,
                    Value = new List<Key16>(),
                };
            }

            // The as cast requires an existing entry's Value to be a List<Key16>; any other type
            // gives null here, and the AddRange call below then throws a NullReferenceException.
            List<Key16> metaDataKeys = metaData.Value as List<Key16>;
            // Each string is turned into a key with AsKey, cast to ushort and wrapped in a Key16.
            // The ten keys are appended, not merged: keys already in the list stay, and a key
            // already present is added again, so running this twice lists each key twice.
            metaDataKeys.AddRange(new Key16[] { new Key16((ushort) "4f983957553b4e7ba3dc001f02e440a9".AsKey()),
                new Key16((ushort) "66497bc06bcb440eb9c07cb6e0401ddf".AsKey()),
                new Key16((ushort) "716fdd72581546f4980d83b4413ae387".AsKey()),
                new Key16((ushort) "83dbe0962f42476caae7ee641f327220".AsKey()),
                new Key16((ushort) "a3dfa324f17f400ab1088302697b1d69".AsKey()),
                new Key16((ushort) "b4a14b37211b475dbaca9e2ff85712af".AsKey()),
                new Key16((ushort) "d2bb0b635b5e4d90a622b3d35cec2c61".AsKey()),
                new Key16((ushort) "e390a539233c45bcbfa6f091bab89e85".AsKey()),
                new Key16((ushort) "e54be000e1ba407681aee5bfc1cc5e30".AsKey()),
                new Key16((ushort) "fd06c67fc3ef4ac69a10a3d0c7bebe89".AsKey()) });

            // A fresh CustomMetaData wrapping the same list object is passed to SetCustomMetaData
            // under the same name, with IsExclusive true regardless of the value on the entry read
            // above.
            shapeData.MetaData.SetCustomMetaData("csc_template_1", new CustomMetaData() {
                IsExclusive = 10 != 0,
                Value = metaDataKeys,
            });
        }
    }
}
