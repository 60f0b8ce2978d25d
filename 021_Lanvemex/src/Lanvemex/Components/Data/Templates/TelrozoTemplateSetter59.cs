/*
 * Fills a shape data object with one fixed template. It selects a shape size by GUID, appends
 * twelve dimensioning rows and sixteen grading points to the grading tables, and then makes sure
 * that size holds two manually entered outlines of eight segments each, one on layer 1 and one on
 * layer 2. Every table row is handled the same way: an Add call (AddItem, AddSizeSpecific,
 * AddConcrete, AddDependency) returns a row, the code fills it, and the matching Set call receives
 * it before the variable is reused for the next row. Keys link the three parts. The NodeId of each
 * outline segment equals the Key of a grading point, and the grading point keys are the Key and
 * DistKey values of the concrete rows of dimensions 1 to 4. An outline is built on a new line when
 * no line with its metadata key exists. Otherwise the existing line is rewired and receives the
 * same segments.
 */
namespace Lanvemex.Components.Data.Templates
{
	using PatternData.Shape;
	using PatternData.Tables;
    using System;
    using System.Linq;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This GUID string is repeated as the selected size id, in every size-specific row, in the
	/// shape size lookup, in AddSize and as the new size's Id. All of these occurrences are equal
	/// throughout the class, so changing the size means changing each one.
	/// </summary>
	[Guid("354E1283-D72B-4725-a406-380192C1AB52")]
	public sealed class TelrozoTemplateSetter59 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Appends to the tables that shapeData already holds. The two outline lines are looked up
		/// by metadata key before being built, but nothing here checks whether matching
		/// dimensioning rows or grading points are already present. A null shapeData, or a null
		/// Grading, throws NullReferenceException at the first statement.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Selects the same size that the shape size lookup near the end of the method searches
			// for and, if needed, creates.
			shapeData.Grading.SelectedShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");

			// refDims and dimTab are reused for all twelve dimensions. Each AddItem reassigns
			// dimTab, so every property set below applies only to the row most recently added.
			ITableRefDimensioning refDims = shapeData.Grading.TableDimensioning;
			ITableItemRefDimensioning dimTab;

			// DIMENSION 1
			dimTab = refDims.AddItem();
			// 1 == 1 evaluates to true. Dimensions 1 to 6 set Checked, while dimensions 7 to 12
			// never assign it and keep whatever value AddItem gives a new row.
			dimTab.Checked = 1 == 1;
			// Layers alternate: odd-numbered dimensions go on layer 1 and even-numbered ones on
			// layer 2, the same layers as the two outlines built at the end.
			dimTab.Layer = new Key16(1);
			// Every dimension, grading point and outline in this template carries this same
			// ModelId.
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(101);
			// Dimensions are grouped in pairs, one per layer: 1 and 2 share GroupKey 201, 3 and 4
			// share 202, 5 and 6 share 203, 7 and 8 share 204, and 9 and 10 share 205.
			dimTab.GroupKey = new Key16(201);

			// Only ShapeSizeId is filled here. GradingStart_Metric and GradingStop are set only
			// for dimensions 2, 4, 6, 11 and 12.
			ISizeSpecificDimensioningData sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			// Dimensions 1 to 6 each get two concrete rows whose keys are numbered from the
			// dimension key. Dimension 101 yields Key/DistKey 1011/1012 and 1013/1014, and
			// dimension 102 yields 1021/1022 and 1023/1024. Both rows of a dimension carry
			// identical default distances.
			IConcreteDimensioningData dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1011);
			dimData.DistKey = new Key16(1012);
			// The metric and English defaults are separate literals set as a pair, here 41 beside
			// 255. Neither is computed from the other, so editing one does not update the other.
			dimData.Default_DistMetric = 41.00000000m;
			dimData.Default_DistEnglish = 255.00000000m;
			// The first concrete row is passed to SetConcrete before dimData is reassigned by the
			// next AddConcrete.
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1013);
			dimData.DistKey = new Key16(1014);
			dimData.Default_DistMetric = 41.00000000m;
			dimData.Default_DistEnglish = 255.00000000m;
			dimTab.SetConcrete(dimData);

			// Commits the finished dimension with its size-specific row and both concrete rows.
			// The next AddItem then reassigns dimTab.
			refDims.SetItem(dimTab);

			// DIMENSION 2
			dimTab = refDims.AddItem();
			dimTab.Checked = 1 == 1;
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(102);
			dimTab.GroupKey = new Key16(201);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			// Grading runs from a metric start of 0 to a stop of 12 here and on dimensions 4 and
			// 11. Dimensions 6 and 12 use a stop of 13 instead.
			sizeDimData.GradingStart_Metric = 0.0m;
			sizeDimData.GradingStop = 12;
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Keys 1021 to 1024 return later. Dimension 10 spans 1024 to 1022, and all four become
			// layer-2 grading points and NodeIds of the layer-2 outline.
			dimData.Key = new Key16(1021);
			dimData.DistKey = new Key16(1022);
			dimData.Default_DistMetric = 14.00000000m;
			dimData.Default_DistEnglish = 115.00000000m;
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1023);
			dimData.DistKey = new Key16(1024);
			dimData.Default_DistMetric = 14.00000000m;
			dimData.Default_DistEnglish = 115.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 3
			dimTab = refDims.AddItem();
			dimTab.Checked = 1 == 1;
			dimTab.Layer = new Key16(1);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(103);
			// GroupKey 202 pairs this layer-1 dimension with dimension 4 on layer 2.
			dimTab.GroupKey = new Key16(202);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Keys 1031 to 1034 are reused later. Dimension 7 spans 1032 to 1034, dimension 11
			// uses 1033 as its DistKey, and all four are layer-1 grading point keys.
			dimData.Key = new Key16(1031);
			dimData.DistKey = new Key16(1032);
			dimData.Default_DistMetric = 50.00000000m;
			dimData.Default_DistEnglish = 350.00000000m;
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1033);
			dimData.DistKey = new Key16(1034);
			dimData.Default_DistMetric = 50.00000000m;
			dimData.Default_DistEnglish = 350.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 4
			dimTab = refDims.AddItem();
			dimTab.Checked = 1 == 1;
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(104);
			dimTab.GroupKey = new Key16(202);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			// This uses the same grading range as dimension 2, start 0 and stop 12.
			sizeDimData.GradingStart_Metric = 0.0m;
			sizeDimData.GradingStop = 12;
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Keys 1041 to 1044 feed dimension 8 (1042 to 1044) and dimension 12 (1043), and all
			// four are layer-2 grading point keys.
			dimData.Key = new Key16(1041);
			dimData.DistKey = new Key16(1042);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 60.00000000m;
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1043);
			dimData.DistKey = new Key16(1044);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 60.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 5
			dimTab = refDims.AddItem();
			dimTab.Checked = 1 == 1;
			dimTab.Layer = new Key16(1);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(105);
			// GroupKey 203 pairs dimensions 5 and 6. Their concrete keys get no grading points and
			// do not appear in the outlines.
			dimTab.GroupKey = new Key16(203);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Of keys 1051 to 1054, only 1051 is used again, as the Key of dimension 11's concrete
			// row.
			dimData.Key = new Key16(1051);
			dimData.DistKey = new Key16(1052);
			dimData.Default_DistMetric = 50.00000000m;
			dimData.Default_DistEnglish = 350.00000000m;
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1053);
			dimData.DistKey = new Key16(1054);
			dimData.Default_DistMetric = 50.00000000m;
			dimData.Default_DistEnglish = 350.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 6
			dimTab = refDims.AddItem();
			dimTab.Checked = 1 == 1;
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(106);
			dimTab.GroupKey = new Key16(203);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			sizeDimData.GradingStart_Metric = 0.0m;
			// The grading stop is 13, one more than on dimensions 2 and 4. Dimension 12 repeats
			// this value.
			sizeDimData.GradingStop = 13;
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1061);
			dimData.DistKey = new Key16(1062);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 63.00000000m;
			dimTab.SetConcrete(dimData);

			dimData = dimTab.AddConcrete();
			dimData.Key = new Key16(1063);
			dimData.DistKey = new Key16(1064);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 63.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 7
			dimTab = refDims.AddItem();
			// From dimension 7 on, Checked is not set, and each dimension gets a single concrete
			// row built from keys that earlier dimensions already defined, not new ones.
			dimTab.Layer = new Key16(1);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(107);
			dimTab.GroupKey = new Key16(204);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Key 1032 and DistKey 1034 are the DistKeys of dimension 3's two rows, so this row
			// spans between them. Its defaults of 20 and 150 are its own and are not copied from
			// dimension 3.
			dimData.Key = new Key16(1032);
			dimData.DistKey = new Key16(1034);
			dimData.Default_DistMetric = 20m;
			dimData.Default_DistEnglish = 150m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 8
			dimTab = refDims.AddItem();
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(108);
			dimTab.GroupKey = new Key16(204);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// 1042 and 1044 are the DistKeys of dimension 4's two rows. The English default here
			// is 61, while dimension 4 uses 60.
			dimData.Key = new Key16(1042);
			dimData.DistKey = new Key16(1044);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 61.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 9
			dimTab = refDims.AddItem();
			dimTab.Layer = new Key16(1);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(109);
			dimTab.GroupKey = new Key16(205);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// The order is reversed compared with dimension 7. Key 1014 is the DistKey of
			// dimension 1's second row, and DistKey 1012 is the DistKey of its first row.
			dimData.Key = new Key16(1014);
			dimData.DistKey = new Key16(1012);
			dimData.Default_DistMetric = 41.00000000m;
			dimData.Default_DistEnglish = 255.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 10
			dimTab = refDims.AddItem();
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(110);
			dimTab.GroupKey = new Key16(205);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// This is the layer-2 counterpart of dimension 9. It runs from 1024 back to 1022, both
			// DistKeys of dimension 2, with dimension 2's defaults of 14 and 115.
			dimData.Key = new Key16(1024);
			dimData.DistKey = new Key16(1022);
			dimData.Default_DistMetric = 14.00000000m;
			dimData.Default_DistEnglish = 115.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 11
			dimTab = refDims.AddItem();
			dimTab.Layer = new Key16(1);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(111);
			// Dimensions 11 and 12 set LinkKey 206 instead of a GroupKey, and both carry a grading
			// range.
			dimTab.LinkKey = new Key16(206);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			sizeDimData.GradingStart_Metric = 0.0m;
			sizeDimData.GradingStop = 12;
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// This row links two dimensions. Key 1051 is the first concrete Key of dimension 5,
			// and DistKey 1033 is the second concrete Key of dimension 3.
			dimData.Key = new Key16(1051);
			dimData.DistKey = new Key16(1033);
			dimData.Default_DistMetric = 50.00000000m;
			dimData.Default_DistEnglish = 350.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// DIMENSION 12
			dimTab = refDims.AddItem();
			dimTab.Layer = new Key16(2);
			dimTab.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			dimTab.Key = new Key16(112);
			dimTab.LinkKey = new Key16(206);

			sizeDimData = dimTab.AddSizeSpecific();
			sizeDimData.ShapeSizeId = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			sizeDimData.GradingStart_Metric = 0.0m;
			sizeDimData.GradingStop = 13;
			dimTab.SetSizeSpecific(sizeDimData);

			dimData = dimTab.AddConcrete();
			// Key 1061 comes from dimension 6 and DistKey 1043 from dimension 4. The defaults of
			// 10 and 60 match dimension 4, not dimension 6's 63.
			dimData.Key = new Key16(1061);
			dimData.DistKey = new Key16(1043);
			dimData.Default_DistMetric = 10.00000000m;
			dimData.Default_DistEnglish = 60.00000000m;
			dimTab.SetConcrete(dimData);

			refDims.SetItem(dimTab);

			// Grading points
			ITableRefGradingPoint gradingPoints = shapeData.Grading.TableGradingPoint;
			// gradingPoint and dependency are reused for every point, the same way dimTab is
			// reused above.
			ITableItemRefGradingPoint gradingPoint;
			IGradingPointDependencyRef dependency;

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			// Each point gets one Dimension-kind dependency. The dependency is filled and handed
			// to SetDependency before the point's ModelId and Key are set and the point is
			// committed with SetItem.
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			// KindPositionGradingPoint names the partner point by key. Here 1034 is the DistKey of
			// dimension 3's second concrete row.
			dependency.KindPositionGradingPoint = new Key16(1034);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1033);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1032);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1031);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1014);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1013);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1012);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1011);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			// The Backward half of the layer-1 pairs starts here. Each even key points back to the
			// odd key that was added earlier with a Forward dependency on it.
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1033);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1034);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1031);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1032);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1013);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1014);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(1);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1011);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1012);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			// Layer-2 points use the keys of dimensions 2 and 4 (1021 to 1024 and 1041 to 1044),
			// just as the layer-1 points use the keys of dimensions 1 and 3.
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1044);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1043);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1042);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1041);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1024);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1023);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Forward;
			dependency.KindPositionGradingPoint = new Key16(1022);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1021);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			// Backward layer-2 points: 1044, 1042, 1024 and 1022 each depend on their odd partner.
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1043);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1044);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1041);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1042);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1023);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1024);
			gradingPoints.SetItem(gradingPoint);

			gradingPoint = gradingPoints.AddItem();
			gradingPoint.Layer = new Key16(2);
			dependency = gradingPoint.AddDependency(GradingPointDependendyKind.Dimension);
			dependency.Orientation = GradingPointDependencyOrientation.Backward;
			dependency.KindPositionGradingPoint = new Key16(1021);
			gradingPoint.SetDependency(dependency);
			gradingPoint.ModelId = new Guid("00000000-0000-0000-0000-000000000001");
			gradingPoint.Key = new Key16(1022);
			gradingPoints.SetItem(gradingPoint);

			// Shape
			IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(s => s.Id == new Guid("354E1283-D72B-4725-a406-380192C1AB52"));

			if (shapeSize == null)
			{
				// When no size matches, one is created, flagged IsNew, and given an Id equal to
				// the GUID the lookup compares against. Both outline blocks below then work on
				// shapeSize.
				shapeSize = shapeData.AddSize("354E1283-D72B-4725-a406-380192C1AB52");
				shapeSize.IsNew = 1 == 1;
				shapeSize.Id = new Guid("354E1283-D72B-4725-a406-380192C1AB52");
			}

			// item is shared by both outline blocks and by both branches of each block.
			ITableItemRefShapeLine item;
			// The layer-1 outline is identified by metadata key 446824. If no single shape in the
			// size has that key, a new line is built. Otherwise the existing line is rewired and
			// receives the same eight segments. The segment data in both branches is identical
			// line for line.
			if (!shapeSize.SingleShapes.Any(l => l.MetaData.Key.Key == 446824))
			{
				// A new line gets manual input, layer 1 and an unmirrored shape element, and
				// enodes 11 to 18 are cleared before any segment is added.
				ISingleShape line = shapeData.AddLine(shapeSize);
				IShapeElement element = line.ShapeElement();
				line.Initialize(446856, 446860);
				line.ShapeInputType = ShapeInputType.Manual;
				line.Layer = new Key16(1);
				IShapeElement shape = line.AddIShapeElement;
				shape.MirrorType = ShapeMirrorType.NotMirrored;
				shape.ClearEnode(new Key16(11));
				shape.ClearEnode(new Key16(12));
				shape.ClearEnode(new Key16(13));
				shape.ClearEnode(new Key16(14));
				shape.ClearEnode(new Key16(15));
				shape.ClearEnode(new Key16(16));
				shape.ClearEnode(new Key16(17));
				shape.ClearEnode(new Key16(18));
				ITableRefShapeLine lineTable = line.TableShapeLine;
				// Segments are added in four Line/Bezier pairs. Each Line segment sets Enode, and
				// the Bezier after it uses that number as its Node. Segment 301 has Enode 2 and
				// 302 has Node 2, 303 has Enode 3 and 304 has Node 3, 305 has Enode 5 and 306 has
				// Node 5, and 307 has Enode 6 and 308 has Node 6.
				item = lineTable.AddItem();

				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 446908;
				item.CurveY = 446912;
				item.Enode = 2;
				// The coordinates chain. This segment runs from (721620, 308200) to (494300,
				// 202070). Segment 302 starts at (494300, 202070), and segment 303 ends back at
				// (721620, 308200).
				item.NodeX = 721620;
				item.NodeY = 308200;
				item.EnodeX = 494300m;
				item.EnodeY = 202070m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				// NodeId ties this segment to grading point 1033. Across the eight segments, each
				// of the eight layer-1 grading point keys is used exactly once.
				item.NodeId = new Key16(1033);
				item.Key = new Key16(301);
				// Keys 301 to 308 and Grain 401 to 408 are per-table numbers. The layer-2 outline
				// reuses the same values in its own table.
				item.Grain = new Key32(401);
				lineTable.SetItem(item);

				item = lineTable.AddItem();

				// Bezier segments set neither Enode nor ShapeMainLineType. These two properties
				// are set only on the Line segments.
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 446936;
				item.CurveY = 446940;
				item.NodeX = 494300;
				item.NodeY = 202070;
				item.EnodeX = 408140m;
				item.EnodeY = 307060m;
				item.Node = 2;
				item.NodeId = new Key16(1031);
				item.Key = new Key16(302);
				item.Grain = new Key32(402);
				lineTable.SetItem(item);

				item = lineTable.AddItem();

				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 446960;
				item.CurveY = 446964;
				item.Enode = 3;
				item.NodeX = 872060;
				item.NodeY = 408120;
				item.EnodeX = 721620m;
				item.EnodeY = 308200m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1013);
				// Width 2 is set only on segments 303 and 307. The other segments keep whatever
				// width AddItem gives them.
				item.Width = 2;
				item.Key = new Key16(303);
				item.Grain = new Key32(403);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 446984;
				item.CurveY = 446988;
				item.NodeX = 441840;
				item.NodeY = 734220;
				item.EnodeX = 194120m;
				item.EnodeY = 130990m;
				item.Node = 3;
				item.NodeId = new Key16(1011);
				item.Key = new Key16(304);
				item.Grain = new Key32(404);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				// Segments 305 and 306 are marked Lateral, and 307 and 308 are marked Medial.
				// Segments 301 to 304 leave LineLocationForMainLine unset.
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447012;
				item.CurveY = 447016;
				item.Enode = 5;
				// This segment starts at (184380, 371980), the same point where segment 308
				// starts.
				item.NodeX = 184380;
				item.NodeY = 371980;
				item.EnodeX = 193360m;
				item.EnodeY = 132990m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1034);
				item.Key = new Key16(305);
				item.Grain = new Key32(405);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447040;
				item.CurveY = 447044;
				// Segments 306 and 307 both start at (689060, 213950).
				item.NodeX = 689060;
				item.NodeY = 213950;
				item.EnodeX = 464300m;
				item.EnodeY = 132040m;
				item.Node = 5;
				item.NodeId = new Key16(1032);
				item.Key = new Key16(306);
				item.Grain = new Key32(406);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447064;
				item.CurveY = 447068;
				item.Enode = 6;
				item.NodeX = 689060;
				item.NodeY = 213950;
				item.EnodeX = 463280m;
				item.EnodeY = 132990m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1014);
				item.Width = 2;
				item.Key = new Key16(307);
				item.Grain = new Key32(407);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447092;
				item.CurveY = 447096;
				item.NodeX = 184380;
				item.NodeY = 371980;
				// Segment 308 ends at (194120, 130990), the same end point as segment 304.
				item.EnodeX = 194120m;
				item.EnodeY = 130990m;
				item.Node = 6;
				item.NodeId = new Key16(1012);
				item.Key = new Key16(308);
				item.Grain = new Key32(408);
				lineTable.SetItem(item);
			}
			else
			{
				// The Any check above guarantees that a line with key 446824 exists, so
				// FirstOrDefault finds one here.
				var line = shapeSize.SingleShapes.FirstOrDefault(l => l.MetaData.Key.Key == 446824);
				// On this path the line's layer, input type and mirror type are not touched. Only
				// the enodes are rewired and segments are added.
				var shape = line.AddIShapeElement;
				// Picks the first element item whose Key is odd. If no item is odd, FirstOrDefault
				// yields default(Key16), and that value is what gets connected below.
				Key16 key = shape.GetItems().FirstOrDefault(k => k.Key % 2 == 1);
				// Enodes 15 to 18 are connected to the chosen key with the flag true, and 11 to 14
				// are then cleared. The new-line branch instead clears all eight and connects
				// none.
				shape.SetEnodeConnection(new Key16(18), key, true);
				shape.SetEnodeConnection(new Key16(17), key, true);
				shape.SetEnodeConnection(new Key16(15), key, true);
				shape.SetEnodeConnection(new Key16(16), key, true);
				shape.ClearEnode(new Key16(13));
				shape.ClearEnode(new Key16(14));
				shape.ClearEnode(new Key16(11));
				shape.ClearEnode(new Key16(12));
				ITableRefShapeLine lineTable = line.TableShapeLine;
				// Adds the same eight segments as the new-line branch to the existing line's
				// table, with identical keys, coordinates, NodeIds and grains.
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 446908;
				item.CurveY = 446912;
				item.Enode = 2;
				item.NodeX = 721620;
				item.NodeY = 308200;
				item.EnodeX = 494300m;
				item.EnodeY = 202070m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1033);
				item.Key = new Key16(301);
				item.Grain = new Key32(401);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 446936;
				item.CurveY = 446940;
				item.NodeX = 494300;
				item.NodeY = 202070;
				item.EnodeX = 408140m;
				item.EnodeY = 307060m;
				item.Node = 2;
				item.NodeId = new Key16(1031);
				item.Key = new Key16(302);
				item.Grain = new Key32(402);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 446960;
				item.CurveY = 446964;
				item.Enode = 3;
				item.NodeX = 872060;
				item.NodeY = 408120;
				item.EnodeX = 721620m;
				item.EnodeY = 308200m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1013);
				item.Width = 2;
				item.Key = new Key16(303);
				item.Grain = new Key32(403);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 446984;
				item.CurveY = 446988;
				item.NodeX = 441840;
				item.NodeY = 734220;
				item.EnodeX = 194120m;
				item.EnodeY = 130990m;
				item.Node = 3;
				item.NodeId = new Key16(1011);
				item.Key = new Key16(304);
				item.Grain = new Key32(404);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447012;
				item.CurveY = 447016;
				item.Enode = 5;
				item.NodeX = 184380;
				item.NodeY = 371980;
				item.EnodeX = 193360m;
				item.EnodeY = 132990m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1034);
				item.Key = new Key16(305);
				item.Grain = new Key32(405);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447040;
				item.CurveY = 447044;
				item.NodeX = 689060;
				item.NodeY = 213950;
				item.EnodeX = 464300m;
				item.EnodeY = 132040m;
				item.Node = 5;
				item.NodeId = new Key16(1032);
				item.Key = new Key16(306);
				item.Grain = new Key32(406);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447064;
				item.CurveY = 447068;
				item.Enode = 6;
				item.NodeX = 689060;
				item.NodeY = 213950;
				item.EnodeX = 463280m;
				item.EnodeY = 132990m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1014);
				item.Width = 2;
				item.Key = new Key16(307);
				item.Grain = new Key32(407);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447092;
				item.CurveY = 447096;
				item.NodeX = 184380;
				item.NodeY = 371980;
				item.EnodeX = 194120m;
				item.EnodeY = 130990m;
				item.Node = 6;
				item.NodeId = new Key16(1012);
				item.Key = new Key16(308);
				item.Grain = new Key32(408);
				lineTable.SetItem(item);
			}

			// The second outline is on layer 2 and is found by metadata key 446828. It follows the
			// same structure and branch logic as the layer-1 outline, but uses enodes 21 to 28 and
			// the layer-2 grading point keys.
			if (!shapeSize.SingleShapes.Any(l => l.MetaData.Key.Key == 446828))
			{
				// A new layer-2 line is set up the same way as the layer-1 line, with its own
				// Initialize arguments and enodes 21 to 28 cleared.
				ISingleShape line = shapeData.AddLine(shapeSize);
				IShapeElement element = line.ShapeElement();
				line.Initialize(447168, 447172);
				line.ShapeInputType = ShapeInputType.Manual;
				line.Layer = new Key16(2);
				IShapeElement shape = line.AddIShapeElement;
				shape.MirrorType = ShapeMirrorType.NotMirrored;
				shape.ClearEnode(new Key16(21));
				shape.ClearEnode(new Key16(22));
				shape.ClearEnode(new Key16(23));
				shape.ClearEnode(new Key16(24));
				shape.ClearEnode(new Key16(25));
				shape.ClearEnode(new Key16(26));
				shape.ClearEnode(new Key16(27));
				shape.ClearEnode(new Key16(28));
				ITableRefShapeLine lineTable = line.TableShapeLine;
				item = lineTable.AddItem();

				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 447220;
				item.CurveY = 447224;
				item.Enode = 2;
				// Chaining as on layer 1: segment 301 runs from (972260, 285080) to (777820,
				// 183640), 302 starts there, and 303 ends back at (972260, 285080).
				item.NodeX = 972260;
				item.NodeY = 285080;
				item.EnodeX = 777820m;
				item.EnodeY = 183640m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				// NodeIds on this line are the eight layer-2 grading point keys, 1021 to 1024 and
				// 1041 to 1044, each used once.
				item.NodeId = new Key16(1043);
				item.Key = new Key16(301);
				item.Grain = new Key32(401);
				lineTable.SetItem(item);

				item = lineTable.AddItem();

				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 447244;
				item.CurveY = 447248;
				item.NodeX = 777820;
				item.NodeY = 183640;
				item.EnodeX = 483740m;
				item.EnodeY = 182710m;
				item.Node = 2;
				item.NodeId = new Key16(1041);
				item.Key = new Key16(302);
				item.Grain = new Key32(402);
				lineTable.SetItem(item);

				item = lineTable.AddItem();

				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 447268;
				item.CurveY = 447272;
				item.Enode = 3;
				item.NodeX = 1273640;
				item.NodeY = 316360;
				item.EnodeX = 972260m;
				item.EnodeY = 285080m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1023);
				item.Width = 2;
				item.Key = new Key16(303);
				item.Grain = new Key32(403);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 447292;
				item.CurveY = 447296;
				// Segment 304 starts at (365800, 208150), where 308 also starts, and ends at
				// (377160, 307710), where 307 ends.
				item.NodeX = 365800;
				item.NodeY = 208150;
				item.EnodeX = 377160m;
				item.EnodeY = 307710m;
				item.Node = 3;
				item.NodeId = new Key16(1021);
				item.Key = new Key16(304);
				item.Grain = new Key32(404);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447320;
				item.CurveY = 447324;
				item.Enode = 5;
				// Segments 305 and 307 share the start point (365780, 551310), and segments 305
				// and 308 share the end point (375980, 308190).
				item.NodeX = 365780;
				item.NodeY = 551310;
				item.EnodeX = 375980m;
				item.EnodeY = 308190m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1044);
				item.Key = new Key16(305);
				item.Grain = new Key32(405);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447348;
				item.CurveY = 447352;
				item.NodeX = 834930;
				item.NodeY = 406650;
				item.EnodeX = 620560m;
				item.EnodeY = 308170m;
				item.Node = 5;
				item.NodeId = new Key16(1042);
				item.Key = new Key16(306);
				item.Grain = new Key32(406);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447372;
				item.CurveY = 447376;
				item.Enode = 6;
				item.NodeX = 365780;
				item.NodeY = 551310;
				item.EnodeX = 377160m;
				item.EnodeY = 307710m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1024);
				item.Width = 2;
				item.Key = new Key16(307);
				item.Grain = new Key32(407);
				lineTable.SetItem(item);

				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447400;
				item.CurveY = 447404;
				item.NodeX = 365800;
				item.NodeY = 208150;
				item.EnodeX = 375980m;
				item.EnodeY = 308190m;
				item.Node = 6;
				item.NodeId = new Key16(1022);
				item.Key = new Key16(308);
				item.Grain = new Key32(408);
				lineTable.SetItem(item);
			}
			else
			{
				// As on layer 1, the failed Any check means a line with key 446828 is present, so
				// line is found.
				var line = shapeSize.SingleShapes.FirstOrDefault(l => l.MetaData.Key.Key == 446828);
				var shape = line.AddIShapeElement;
				// Uses the same odd-key choice as on layer 1, with the same default(Key16) result
				// when no item key is odd.
				Key16 key = shape.GetItems().FirstOrDefault(k => k.Key % 2 == 1);
				// Connects enodes 25 to 28 and clears 21 to 24, the layer-2 counterpart of the
				// rewiring done for key 446824.
				shape.SetEnodeConnection(new Key16(28), key, true);
				shape.SetEnodeConnection(new Key16(27), key, true);
				shape.SetEnodeConnection(new Key16(25), key, true);
				shape.SetEnodeConnection(new Key16(26), key, true);
				shape.ClearEnode(new Key16(23));
				shape.ClearEnode(new Key16(24));
				shape.ClearEnode(new Key16(21));
				shape.ClearEnode(new Key16(22));
				ITableRefShapeLine lineTable = line.TableShapeLine;
				// Adds the same eight layer-2 segments as the new-line branch to the existing
				// line's table.
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 447220;
				item.CurveY = 447224;
				item.Enode = 2;
				item.NodeX = 972260;
				item.NodeY = 285080;
				item.EnodeX = 777820m;
				item.EnodeY = 183640m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1043);
				item.Key = new Key16(301);
				item.Grain = new Key32(401);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 447244;
				item.CurveY = 447248;
				item.NodeX = 777820;
				item.NodeY = 183640;
				item.EnodeX = 483740m;
				item.EnodeY = 182710m;
				item.Node = 2;
				item.NodeId = new Key16(1041);
				item.Key = new Key16(302);
				item.Grain = new Key32(402);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.CurveX = 447268;
				item.CurveY = 447272;
				item.Enode = 3;
				item.NodeX = 1273640;
				item.NodeY = 316360;
				item.EnodeX = 972260m;
				item.EnodeY = 285080m;
				item.Node = 1;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1023);
				item.Width = 2;
				item.Key = new Key16(303);
				item.Grain = new Key32(403);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.CurveX = 447292;
				item.CurveY = 447296;
				item.NodeX = 365800;
				item.NodeY = 208150;
				item.EnodeX = 377160m;
				item.EnodeY = 307710m;
				item.Node = 3;
				item.NodeId = new Key16(1021);
				item.Key = new Key16(304);
				item.Grain = new Key32(404);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447320;
				item.CurveY = 447324;
				item.Enode = 5;
				item.NodeX = 365780;
				item.NodeY = 551310;
				item.EnodeX = 375980m;
				item.EnodeY = 308190m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1044);
				item.Key = new Key16(305);
				item.Grain = new Key32(405);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Lateral;
				item.CurveX = 447348;
				item.CurveY = 447352;
				item.NodeX = 834930;
				item.NodeY = 406650;
				item.EnodeX = 620560m;
				item.EnodeY = 308170m;
				item.Node = 5;
				item.NodeId = new Key16(1042);
				item.Key = new Key16(306);
				item.Grain = new Key32(406);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447372;
				item.CurveY = 447376;
				item.Enode = 6;
				item.NodeX = 365780;
				item.NodeY = 551310;
				item.EnodeX = 377160m;
				item.EnodeY = 307710m;
				item.Node = 4;
				item.ShapeMainLineType = ShapeMainLineType.Contour;
				item.NodeId = new Key16(1024);
				item.Width = 2;
				item.Key = new Key16(307);
				item.Grain = new Key32(407);
				lineTable.SetItem(item);
				item = lineTable.AddItem();
				item.ShapeCurveTypeForMainLine = ShapeCurveType.Bezier;
				item.LineLocationForMainLine = LineLocation.Medial;
				item.CurveX = 447400;
				item.CurveY = 447404;
				item.NodeX = 365800;
				item.NodeY = 208150;
				item.EnodeX = 375980m;
				item.EnodeY = 308190m;
				item.Node = 6;
				item.NodeId = new Key16(1022);
				item.Key = new Key16(308);
				item.Grain = new Key32(408);
				lineTable.SetItem(item);
			}
		}
	}
}
