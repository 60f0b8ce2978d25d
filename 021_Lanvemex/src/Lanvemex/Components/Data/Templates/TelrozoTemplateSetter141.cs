using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using static Lanvemex.Components.Data.Templates.TemplateHelper;

namespace Lanvemex.Components.Data.Templates
{
	[Guid("8895bc17-bcd5-465c-a359-b4f0a646b83e")]
	public sealed class TelrozoTemplateSetter141 : ITelrozoTemplateSetter
	{
		public void SetTemplateData(IShapeData shapeData)
		{
			AssertRevision(shapeData, "2.0.3.0");

			ITableRefDimensioning table_Dimension = GetRefDataDimension(shapeData);
			ITableItemRefDimensioning tableItem_Dimension;

			// This matches the first item of TelrozoTemplateSetter140 except for Size 10009 and an
			// extra concrete entry with name 139224 and code 139222.
			tableItem_Dimension = CreateTableItemRef(table_Dimension);
			AddDimension(tableItem_Dimension, 45835, false, 0.500);
			AddDimension(tableItem_Dimension, 356.950, 0.500);
			AddDimension(tableItem_Dimension, 317.000, 0.700);
			tableItem_Dimension.VerticalMode = DimensioningVerticalMode.BelowTopOfRow;
			tableItem_Dimension.VerticalValue = 10;
			ISizeSpecificDimensioningData sizeSpecificData_Dimension = CreateSizeSpecificData(tableItem_Dimension);
			sizeSpecificData_Dimension.ShapeSizeId = new Guid("55c27fcb-4696-4040-914c-709ce14e0a73");
			sizeSpecificData_Dimension.Size = 10009;
			sizeSpecificData_Dimension.IsActive = true;
			tableItem_Dimension.AddSizeSpecificDimensioningData(sizeSpecificData_Dimension);
			IConcreteDimensioningData concreteData_Dimension;

			// All four concrete entries share Value 5 and Tolerance 1 and differ only in
			// ConcreteName and ConcreteCode. Each is added before the variable is reassigned.
			concreteData_Dimension = CreateConcreteData(tableItem_Dimension);
			concreteData_Dimension.Value = 5;
			concreteData_Dimension.Tolerance = 1;
			concreteData_Dimension.ConcreteName = 10002;
			concreteData_Dimension.ConcreteCode = 10001;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			concreteData_Dimension = CreateConcreteData(tableItem_Dimension);
			concreteData_Dimension.Value = 5;
			concreteData_Dimension.Tolerance = 1;
			concreteData_Dimension.ConcreteName = 10004;
			concreteData_Dimension.ConcreteCode = 10003;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			concreteData_Dimension = CreateConcreteData(tableItem_Dimension);
			concreteData_Dimension.Value = 5;
			concreteData_Dimension.Tolerance = 1;
			concreteData_Dimension.ConcreteName = 139224;
			concreteData_Dimension.ConcreteCode = 139222;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			concreteData_Dimension = CreateConcreteData(tableItem_Dimension);
			concreteData_Dimension.Value = 5;
			concreteData_Dimension.Tolerance = 1;
			concreteData_Dimension.ConcreteName = 30032;
			concreteData_Dimension.ConcreteCode = 30031;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			// Add is the last step, so the table receives the item with its size-specific and
			// concrete data already attached.
			table_Dimension.Add(tableItem_Dimension);
		}
	}
}
