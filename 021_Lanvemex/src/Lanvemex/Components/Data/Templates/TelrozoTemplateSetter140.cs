using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using static Lanvemex.Components.Data.Templates.TemplateHelper;

namespace Lanvemex.Components.Data.Templates
{
	[Guid("583c4123-a389-413c-8f71-7e63eecb51ba")]
	public sealed class TelrozoTemplateSetter140 : ITelrozoTemplateSetter
	{
		public void SetTemplateData(IShapeData shapeData)
		{
			// The revision check runs before the table is read or changed.
			AssertRevision(shapeData, "2.0.3.0");

			ITableRefDimensioning table_Dimension = GetRefDataDimension(shapeData);
			ITableItemRefDimensioning tableItem_Dimension;

			// First item: it uses the four-argument AddDimension overload with false, an active
			// size-specific entry with Size 10005, and three concrete entries.
			tableItem_Dimension = CreateTableItemRef(table_Dimension);
			AddDimension(tableItem_Dimension, 45835, false, 0.500);
			AddDimension(tableItem_Dimension, 356.950, 0.500);
			AddDimension(tableItem_Dimension, 317.000, 0.700);
			tableItem_Dimension.VerticalMode = DimensioningVerticalMode.BelowTopOfRow;
			tableItem_Dimension.VerticalValue = 10;
			ISizeSpecificDimensioningData sizeSpecificData_Dimension = CreateSizeSpecificData(tableItem_Dimension);
			sizeSpecificData_Dimension.ShapeSizeId = new Guid("55c27fcb-4696-4040-914c-709ce14e0a73");
			sizeSpecificData_Dimension.Size = 10005;
			sizeSpecificData_Dimension.IsActive = true;
			tableItem_Dimension.AddSizeSpecificDimensioningData(sizeSpecificData_Dimension);
			IConcreteDimensioningData concreteData_Dimension;

			// concreteData_Dimension is reused, and each entry is added to the item before the
			// next CreateConcreteData call replaces the reference.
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
			concreteData_Dimension.ConcreteName = 30032;
			concreteData_Dimension.ConcreteCode = 30031;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			table_Dimension.Add(tableItem_Dimension);

			tableItem_Dimension = CreateTableItemRef(table_Dimension);
			// Second item: it has the same dimensions and vertical setting as the first, but
			// passes true in the first AddDimension call and has a single concrete entry.
			AddDimension(tableItem_Dimension, 96090, true, 0.500);
			AddDimension(tableItem_Dimension, 356.950, 0.500);
			AddDimension(tableItem_Dimension, 317.000, 0.700);
			tableItem_Dimension.VerticalMode = DimensioningVerticalMode.BelowTopOfRow;
			tableItem_Dimension.VerticalValue = 10;
			// Only ShapeSizeId is set here, so Size and IsActive stay as CreateSizeSpecificData
			// left them, unlike the first item.
			sizeSpecificData_Dimension = CreateSizeSpecificData(tableItem_Dimension);
			sizeSpecificData_Dimension.ShapeSizeId = new Guid("55c27fcb-4696-4040-914c-709ce14e0a73");
			tableItem_Dimension.AddSizeSpecificDimensioningData(sizeSpecificData_Dimension);
			concreteData_Dimension = CreateConcreteData(tableItem_Dimension);
			concreteData_Dimension.Value = 5;
			concreteData_Dimension.Tolerance = 1;
			concreteData_Dimension.ConcreteName = 139224;
			concreteData_Dimension.ConcreteCode = 139222;
			tableItem_Dimension.AddConcreteDimensioningData(concreteData_Dimension);
			table_Dimension.Add(tableItem_Dimension);
		}
	}
}
