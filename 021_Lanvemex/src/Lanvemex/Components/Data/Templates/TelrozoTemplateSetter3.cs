#pragma warning disable 1591

namespace Lanvemex.Components.Data.Templates
{
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.Data.PatternData.Tables;
	using System;
	using System.Linq;
	using System.Runtime.InteropServices;

	/// <summary>
	/// GuidAttribute gives the type a fixed GUID, which Type.GUID reports and COM uses as its class
	/// id. Changing it changes the identity under which the setter is known outside .NET.
	/// </summary>
	[Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576")]
	public sealed class TelrozoTemplateSetter3 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Writes the whole template in a fixed order: the selected size, then the dimensioning
		/// table, then the grading point table, then the shapes. Each table entry is built in its
		/// own brace block, so the name currentElementRef is reused for a different entry in every
		/// block.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// This Guid is the one every size-specific record below carries as ShapeSizeId, and
			// the one the shape size is looked up by and given as Id. If this value changes, all
			// of those uses must change with it, or the headers and the shapes will point at
			// different sizes.
			shapeData.Grading.SelectedShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
			// Receives six headers in three pairs that share a Key: 0x154 for the first two, 0x166
			// for the next two and 0x178 for the last two. Within each pair, the first uses
			// DisplayOffset 0x1A0 and the second uses 0x268.
			var sizeHeaders = shapeData.Grading.TableDimensioning;
			{
				// The parameterless Add yields the entry that the following statements fill in.
				// The same entry is handed to Add(entry) at the end of the block, after all its
				// fields and records are set.
				var currentElementRef = sizeHeaders.Add();
				// 0 != 0x1a0 is a constant comparison that evaluates to true, so this header is
				// marked used. Only the first four headers set IsUsed. The last two keep whatever
				// value Add() gave them.
				currentElementRef.IsUsed = (0 != 0x1a0); //Boolean
				// 0x1A0 is also the KeyOfSelectedDependency of the grading points 0x1499, 0x153C,
				// 0x1436 and 0x1478 and the Flags value of shape A. Those four points are the ones
				// this header's concrete records name.
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x1A0));
				// All six headers and all eight grading points carry this same ShapeTypeControlId.
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				// Format and DisplayOffset are set by name through SetS, while Key and
				// ShapeTypeControlId are assigned as properties.
				currentElementRef.SetS("Format", new Key16((ushort)0x14C));
				currentElementRef.Key = new Key16((ushort)0x154);
				{
					// Each header gets exactly one size-specific record, created from the header,
					// given the selected size Guid, and attached with
					// AddSizeSpecificDimensioningData.
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					// Runs from grading point 0x1499 to 0x153C. These two points are defined below
					// as each other's KindPositionGradingPoint.
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1499);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x153C);
					// Numerator and Denominator go through SetS as plain int constants, without
					// the ushort cast that some shape line values get.
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x1AF));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x1BF));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				{
					// The second record spans the other pair of the 0x1A0 group, 0x1436 to 0x1478,
					// which also reference each other below.
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1436);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x1478);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x1C7));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x1D7));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				// The header is passed to the table only after its size-specific and concrete
				// records are attached.
				sizeHeaders.Add(currentElementRef);
			}
			{
				// The second header keeps Key 0x154 from the first but uses DisplayOffset 0x268
				// and a different Format. It is also the first header to set the cm and stitch
				// corrections.
				var currentElementRef = sizeHeaders.Add();
				currentElementRef.IsUsed = (0 != 0x1e2); //Boolean
				// 0x268 matches the KeyOfSelectedDependency of grading points 0x1457, 0x14BF,
				// 0x14D0 and 0x14E0 and the Flags value of shape B.
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x268));
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.SetS("Format", new Key16((ushort)0x1EC));
				currentElementRef.Key = new Key16((ushort)0x154);
				{
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					// Only the second and fourth headers set the cm and stitch corrections. The other
					// headers leave both at their defaults.
					currentElementRef_SizeSpecificDimensioningData.CorrectionInCm = (0x21F0);
					// The int literal 0x21F8 (8696) is a constant within the Int16 range, so it
					// converts implicitly with no cast. A constant above 32767 here would not
					// compile.
					currentElementRef_SizeSpecificDimensioningData.CorrectionInStitches = 0x21F8; //Int16
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					// Both concrete records of this header use grading points from the 0x268
					// group: 0x1457 to 0x14BF, then 0x14D0 to 0x14E0. Each of these is a mutually
					// referencing pair.
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1457);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x14BF);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2280));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2290));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x14D0);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x14E0);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2364));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2374));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				sizeHeaders.Add(currentElementRef);
			}
			{
				// The third header starts the 0x166 pair. It returns to DisplayOffset 0x1A0, like
				// the first header, and has no corrections.
				var currentElementRef = sizeHeaders.Add();
				// 0 != 0x268 evaluates to true, the same outcome as the other explicit IsUsed
				// assignments.
				currentElementRef.IsUsed = (0 != 0x268); //Boolean
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x1A0));
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.SetS("Format", new Key16((ushort)0x276));
				currentElementRef.Key = new Key16((ushort)0x166);
				{
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1500);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x1510);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2828));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2838));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1520);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x1530);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2898));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x28A8));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				sizeHeaders.Add(currentElementRef);
			}
			{
				// The fourth header closes the 0x166 pair with DisplayOffset 0x268, following the
				// same alternation as the second header.
				var currentElementRef = sizeHeaders.Add();
				currentElementRef.IsUsed = (0 != 0x2ec); //Boolean
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x268));
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.SetS("Format", new Key16((ushort)0x20C));
				currentElementRef.Key = new Key16((ushort)0x166);
				{
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					currentElementRef_SizeSpecificDimensioningData.CorrectionInCm = (0x2A8C);
					// 0x2A94 is 10900, which still fits Int16, so the implicit constant conversion
					// holds here too.
					currentElementRef_SizeSpecificDimensioningData.CorrectionInStitches = 0x2A94; //Int16
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1540);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x1550);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x298C));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x299C));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1560);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x1570);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2A2B));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2A3B));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				sizeHeaders.Add(currentElementRef);
			}
			{
				// The fifth header sets no IsUsed and has only one concrete record, unlike the
				// first four.
				var currentElementRef = sizeHeaders.Add();
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x1A0));
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.SetS("Format", new Key16((ushort)0x35E));
				currentElementRef.Key = new Key16((ushort)0x178);
				{
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					// This record links 0x1478 and 0x153C, which belong to the two different pairs
					// of the 0x1A0 group.
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x1478);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x153C);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2B1C));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2B2C));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				sizeHeaders.Add(currentElementRef);
			}
			{
				// The sixth header mirrors the fifth in structure, with DisplayOffset 0x268 and
				// Format 0x3C2.
				var currentElementRef = sizeHeaders.Add();
				currentElementRef.SetS("DisplayOffset", new Key16((ushort)0x268));
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.SetS("Format", new Key16((ushort)0x3C2));
				currentElementRef.Key = new Key16((ushort)0x178);
				{
					var currentElementRef_SizeSpecificDimensioningData = currentElementRef.CreateSizeSpecificDimensioningData();
					currentElementRef_SizeSpecificDimensioningData.ShapeSizeId = new Guid("00000000-0000-0000-0000-000000020c10");
					currentElementRef.AddSizeSpecificDimensioningData(currentElementRef_SizeSpecificDimensioningData);
				}
				{
					var currentElementRef_ConcreteDimensioningData = currentElementRef.CreateConcreteDimensioningData();
					// The start key 0x14E0 is numerically higher than the end key 0x14BF. Start
					// and end are taken as given, not sorted, and both lie in the 0x268 group.
					currentElementRef_ConcreteDimensioningData.StartGradingPointKey = new Key16((ushort)0x14E0);
					currentElementRef_ConcreteDimensioningData.EndGradingPointKey = new Key16((ushort)0x14BF);
					currentElementRef_ConcreteDimensioningData.SetS("Numerator", (0x2C48));
					currentElementRef_ConcreteDimensioningData.SetS("Denominator", (0x2C58));
					currentElementRef.AddConcreteDimensioningData(currentElementRef_ConcreteDimensioningData);
				}
				sizeHeaders.Add(currentElementRef);
			}
			// Eight grading points are added in four pairs whose dependencies point at each other:
			// 0x1499 with 0x153C, 0x1436 with 0x1478, 0x1457 with 0x14BF, and 0x14D0 with 0x14E0.
			// The keys named by the concrete records and shape lines above and below are among
			// these points.
			var gradingPoints = shapeData.Grading.TableGradingPoint;
			{
				// Each grading point follows the same steps: set KeyOfSelectedDependency, build
				// one dependency, assign ShapeTypeControlId and Key, then hand the point to
				// Add(point).
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x1A0));
				{
					// The dependency kind and orientation are int constants cast to their enum
					// types. The position key names the partner point, here 0x153C, which in turn
					// names 0x1499.
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x21E4));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x21E8);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x153C);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				// The point's own Key is assigned after its dependency is attached, so the
				// dependency refers to the partner by key, not to this point.
				currentElementRef.Key = new Key16((ushort)0x1499);
				gradingPoints.Add(currentElementRef);
			}
			{
				// The second point, 0x153C, points back at 0x1499 and completes the first pair.
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x1A0));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x21F0));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x21F4);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x1499);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x153C);
				gradingPoints.Add(currentElementRef);
			}
			{
				// 0x1436 and the next point, 0x1478, form the second pair of the 0x1A0 group.
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x1A0));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x21F8));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x21FC);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x1478);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x1436);
				gradingPoints.Add(currentElementRef);
			}
			{
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x1A0));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x2200));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x2204);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x1436);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x1478);
				gradingPoints.Add(currentElementRef);
			}
			{
				// From this point on, the grading points belong to the 0x268 group, which header
				// two and shape B use.
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x268));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x2208));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x220C);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x14BF);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x1457);
				gradingPoints.Add(currentElementRef);
			}
			{
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x268));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x2210));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x2214);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x1457);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x14BF);
				gradingPoints.Add(currentElementRef);
			}
			{
				// 0x14D0 and 0x14E0 form the last pair. They are the start and end of the second
				// concrete record of header two.
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x268));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x2218));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x221C);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x14E0);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x14D0);
				gradingPoints.Add(currentElementRef);
			}
			{
				var currentElementRef = gradingPoints.Add();
				currentElementRef.SetS("KeyOfSelectedDependency", new Key16((ushort)0x268));
				{
					var currentElementRef_GradingPointDependencyRef = currentElementRef.CreateDependency((GradingPointDependendyKind)(0x2220));
					currentElementRef_GradingPointDependencyRef.Orientation = (GradingPointDependencyOrientation)(0x2224);
					currentElementRef_GradingPointDependencyRef.KindPositionGradingPoint = new Key16((ushort)0x14D0);
					currentElementRef.AddDependency(currentElementRef_GradingPointDependencyRef);
				}
				currentElementRef.ShapeTypeControlId = new Guid("00000000-0000-0000-0000-000000020cc4");
				currentElementRef.Key = new Key16((ushort)0x14E0);
				gradingPoints.Add(currentElementRef);
			}
			// The shape size is taken from the existing shapes when one has the selected Guid.
			// Otherwise it is created.
			var shapes = shapeData.QueryShapes();
			IShapeSize currentElementRef_IShapeSize;

			// FirstOrDefault returns null when no shape has this Id, which sends control into the
			// creation branch.
			currentElementRef_IShapeSize = shapes.FirstOrDefault(a => a.Id == new Guid("00000000-0000-0000-0000-000000020c10"));
			if (currentElementRef_IShapeSize == null)
			{
				// The new size gets an empty name and IsPartiallyVisible set to true (0 !=
				// 0x220c). Its Id is then set to the selected Guid, so a later run's lookup by Id
				// matches it.
				currentElementRef_IShapeSize = shapeData.CreateShape("");
				currentElementRef_IShapeSize.SetS("IsPartiallyVisible", (0 != 0x220c)); //Boolean
				currentElementRef_IShapeSize.Id = new Guid("00000000-0000-0000-0000-000000020c10");
			}
			{
				// Main line A is found by a single shape whose HeaderKey().Key is 0x39c. The first
				// shape line created below carries that key, so on a later call the else branch
				// runs instead of a second shape being created.
				var hasMainLineA = currentElementRef_IShapeSize.SingleShapes.Any(a => a.HeaderKey().Key == 0x39c);
				if (!hasMainLineA)
				{
					// This overload of CreateShape takes the shape size, so the new single shape
					// is made under the size found or created above.
					var currentElementRef_ISingleShape = shapeData.CreateShape(currentElementRef_IShapeSize);
					// The base element is created first and then configured through
					// BaseShapeElement, which is read only after CreateBaseShapeElement has run.
					var currentElementRef_IShapeElement = currentElementRef_ISingleShape.CreateBaseShapeElement();
					currentElementRef_ISingleShape.ShiftShape(0x2218, 0x221c);
					// Each enum-typed field in the shape and line blocks gets its value by passing
					// a number to A.CUJ.J and casting the result to the field's enum type.
					currentElementRef_ISingleShape.ShapeInputType = (ShapeInputType)A.CUJ.J(0x2220);
					// Flags 0x1A0 matches DisplayOffset of headers one, three and five and the
					// dependency key of the grading points used by shape A.
					currentElementRef_ISingleShape.SetS("Flags", new Key16((ushort)0x1A0));
					var currentElementRef_IShapeElement_1 = currentElementRef_ISingleShape.BaseShapeElement;
					currentElementRef_IShapeElement_1.MirrorType = (ShapeMirrorType)A.CUJ.J(0x2228);
					// Four keys are added to the base element in this order, after MirrorType is
					// set.
					currentElementRef_IShapeElement_1.Add(new Key16((ushort)0x222c));
					currentElementRef_IShapeElement_1.Add(new Key16((ushort)0x2230));
					currentElementRef_IShapeElement_1.Add(new Key16((ushort)0x2234));
					currentElementRef_IShapeElement_1.Add(new Key16((ushort)0x2238));
					// Shape lines follow the header pattern: Add() yields a line, the line is
					// filled in, then Add(line) hands it to the table. The same variable is reused
					// for all four lines.
					var currentElementRef_ITableRefShapeLine = currentElementRef_ISingleShape.TableShapeLine;
					// This first line, keyed 0x39C, is the one the HeaderKey check looks for.
					// Lines one and three also set Selflags, ShapeMainLineType and
					// SecondaryDefiningType, while lines two and four leave them out.
					var currentElementRef_ITableItemRefShapeLine1 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x223c);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x2240));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x2244));
					// The ushort casts make Selflags and Ref reach SetS as ushort, while the other
					// numeric values stay int.
					currentElementRef_ITableItemRefShapeLine1.SetS("Selflags", (ushort)(0x2248));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x224C));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x2250));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x2254));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x225c));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x2264));
					currentElementRef_ITableItemRefShapeLine1.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x2268);
					// Each line of shape A names one point of the 0x1A0 group in order: 0x1436,
					// 0x1499, 0x1478, 0x153C.
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1436)));
					currentElementRef_ITableItemRefShapeLine1.SetS("SecondaryDefiningType", (0x226C));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x39C);
					// The four lines take the Cmyk Guids ending cd4, cd8, cdc and ce0 in that
					// order, and shape B and both else branches repeat the same sequence.
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd4"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine1);
					currentElementRef_ITableItemRefShapeLine1 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2270);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x2274));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x2278));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x227C));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x2280));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x2284));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x228C));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x2294));
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1499)));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3AC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd8"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine1);
					// Only lines three and four set LineLocationForMainLine.
					currentElementRef_ITableItemRefShapeLine1 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2298);
					currentElementRef_ITableItemRefShapeLine1.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x229C);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x22A0));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x22A4));
					currentElementRef_ITableItemRefShapeLine1.SetS("Selflags", (ushort)(0x22A8));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x22AC));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x22B0));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x22B4));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x22BC));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x22C4));
					currentElementRef_ITableItemRefShapeLine1.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x22C8);
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1478)));
					currentElementRef_ITableItemRefShapeLine1.SetS("SecondaryDefiningType", (0x22CC));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3BC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cdc"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine1);
					currentElementRef_ITableItemRefShapeLine1 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x22D0);
					currentElementRef_ITableItemRefShapeLine1.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x22D4);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x22D8));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x22DC));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x22E0));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x22E4));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x22E8));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x22F0));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x22F8));
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x153C)));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3CC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020ce0"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine1);
				}
				else
				{
					// The predicate matches the one Any just accepted, so this finds the existing
					// main line A shape instead of returning null.
					var currentElementRef_ISingleShape = currentElementRef_IShapeSize.SingleShapes.FirstOrDefault(a => a.HeaderKey().Key == 0x39c);
					var currentElementRef_IShapeElement = currentElementRef_ISingleShape.BaseShapeElement;
					// Picks the first internal entry whose key is a multiple of 16, so a key of
					// 0x40 qualifies (64 % 16 = 0) and 0x44 does not. If none qualifies,
					// FirstOrDefault gives the default value, and that is what both Insert calls
					// receive.
					var countmainlinGeometry = currentElementRef_IShapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key % 16 == 0);
					// Both Insert calls pass true (0x49C != 0 and 0x4A0 != 0), with the same
					// reference entry. Two more keys are then appended with Add.
					currentElementRef_IShapeElement.Insert(new Key16((ushort)0x2300), countmainlinGeometry, (0x49C != 0));
					currentElementRef_IShapeElement.Insert(new Key16((ushort)0x2304), countmainlinGeometry, (0x4A0 != 0));
					currentElementRef_IShapeElement.Add(new Key16((ushort)0x232c));
					currentElementRef_IShapeElement.Add(new Key16((ushort)0x2334));
					// Four more lines are appended to the existing shape's line table with the
					// same keys, Cmyk Guids and grading point order as the creation branch, but
					// different numeric values.
					var graduationProcedureLine = currentElementRef_ISingleShape.TableShapeLine;
					var currentElementRef_ITableItemRefShapeLine1 = graduationProcedureLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2338);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x233C));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x2340));
					currentElementRef_ITableItemRefShapeLine1.SetS("Selflags", (ushort)(0x2344));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x2348));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x234C));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x2350));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x2358));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x2360));
					currentElementRef_ITableItemRefShapeLine1.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x2364);
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1436)));
					currentElementRef_ITableItemRefShapeLine1.SetS("SecondaryDefiningType", (0x2368));
					// This appended line also carries 0x39C, so the HeaderKey check still finds
					// this shape on the next call.
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x39C);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd4"));
					graduationProcedureLine.Add(currentElementRef_ITableItemRefShapeLine1);
					currentElementRef_ITableItemRefShapeLine1 = graduationProcedureLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x236C);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x2370));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x2374));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x2378));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x237C));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x2380));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x2388));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x2390));
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1499)));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3AC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd8"));
					graduationProcedureLine.Add(currentElementRef_ITableItemRefShapeLine1);
					currentElementRef_ITableItemRefShapeLine1 = graduationProcedureLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2394);
					currentElementRef_ITableItemRefShapeLine1.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x2398);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x239C));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x23A0));
					currentElementRef_ITableItemRefShapeLine1.SetS("Selflags", (ushort)(0x23A4));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x23A8));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x23AC));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x23B0));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x23B8));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x23C0));
					currentElementRef_ITableItemRefShapeLine1.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x23C4);
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x1478)));
					currentElementRef_ITableItemRefShapeLine1.SetS("SecondaryDefiningType", (0x23C8));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3BC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cdc"));
					graduationProcedureLine.Add(currentElementRef_ITableItemRefShapeLine1);
					currentElementRef_ITableItemRefShapeLine1 = graduationProcedureLine.Add();
					currentElementRef_ITableItemRefShapeLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x23CC);
					currentElementRef_ITableItemRefShapeLine1.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x23D0);
					currentElementRef_ITableItemRefShapeLine1.SetS("RectHeight", (0x23D4));
					currentElementRef_ITableItemRefShapeLine1.SetS("RectTop", (0x23D8));
					currentElementRef_ITableItemRefShapeLine1.SetS("Width", (0x23DC));
					currentElementRef_ITableItemRefShapeLine1.SetS("KoX", (0x23E0));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ko", (0x23E4));
					currentElementRef_ITableItemRefShapeLine1.SetS("Offset", (0x23EC));
					currentElementRef_ITableItemRefShapeLine1.SetS("Ref", (ushort)(0x23F4));
					currentElementRef_ITableItemRefShapeLine1.AddNoteListX(new Key16((ushort)(0x153C)));
					currentElementRef_ITableItemRefShapeLine1.Key = new Key16((ushort)0x3CC);
					currentElementRef_ITableItemRefShapeLine1.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020ce0"));
					graduationProcedureLine.Add(currentElementRef_ITableItemRefShapeLine1);
				}
				// Main line B is detected the same way as A, but with key 0x84E. Its own creation
				// branch writes that key into the first line.
				var hasMainLineB = currentElementRef_IShapeSize.SingleShapes.Any(a => a.HeaderKey().Key == 0x84E);
				if (!hasMainLineB)
				{
					// Shape B is created under the same shape size as A, so both single shapes
					// share the size found or created above.
					var currentElementRef_ISingleShape = shapeData.CreateShape(currentElementRef_IShapeSize);
					var currentElementRef_IShapeElement = currentElementRef_ISingleShape.CreateBaseShapeElement();
					currentElementRef_ISingleShape.ShiftShape(0x2400, 0x2404);
					currentElementRef_ISingleShape.ShapeInputType = (ShapeInputType)A.CUJ.J(0x2408);
					// Flags 0x268 ties shape B to the 0x268 group, matching headers two, four and
					// six and the grading points named by its lines.
					currentElementRef_ISingleShape.SetS("Flags", new Key16((ushort)0x268));
					var currentElementRef_IShapeElement1 = currentElementRef_ISingleShape.BaseShapeElement;
					currentElementRef_IShapeElement1.MirrorType = (ShapeMirrorType)A.CUJ.J(0x2410);
					currentElementRef_IShapeElement1.Add(new Key16((ushort)0x2414));
					currentElementRef_IShapeElement1.Add(new Key16((ushort)0x2418));
					currentElementRef_IShapeElement1.Add(new Key16((ushort)0x241C));
					currentElementRef_IShapeElement1.Add(new Key16((ushort)0x2420));
					var currentElementRef_ITableRefShapeLine = currentElementRef_ISingleShape.TableShapeLine;
					// The first line carries key 0x84E, the key the main line B check looks for through
					// HeaderKey. The other line keys repeat 0x3AC to 0x3CC from shape A.
					var currentElementRef_ITableItemRefShapeLine2 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2424);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x2428));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x242C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Selflags", (ushort)(0x2430));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x2434));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2438));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x243C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x2444));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x244C));
					currentElementRef_ITableItemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x2450);
					// Shape B's lines name 0x14D0, 0x1457, 0x14E0 and 0x14BF, all from the 0x268
					// group.
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14D0)));
					currentElementRef_ITableItemRefShapeLine2.SetS("SecondaryDefiningType", (0x2454));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x84E);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd4"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2458);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x245C));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x2460));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x2464));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2468));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x246C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x2474));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x247C));
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x1457)));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3AC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd8"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2480);
					currentElementRef_ITableItemRefShapeLine2.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x2484);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x2488));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x248C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Selflags", (ushort)(0x2490));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x2494));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2498));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x249C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x24A4));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x24AC));
					currentElementRef_ITableItemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x24B0);
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14E0)));
					currentElementRef_ITableItemRefShapeLine2.SetS("SecondaryDefiningType", (0x24B4));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3BC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cdc"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = currentElementRef_ITableRefShapeLine.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x24B8);
					currentElementRef_ITableItemRefShapeLine2.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x24BC);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x24C0));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x24C4));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x24C8));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x24CC));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x24D0));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x24D8));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x24E0));
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14BF)));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3CC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020ce0"));
					currentElementRef_ITableRefShapeLine.Add(currentElementRef_ITableItemRefShapeLine2);
				}
				else
				{
					// As for shape A, Any has already matched, so this returns the existing main
					// line B shape.
					var currentElementRef_ISingleShape = currentElementRef_IShapeSize.SingleShapes.FirstOrDefault(a => a.HeaderKey().Key == 0x84E);
					var currentElementRef_IShapeElement = currentElementRef_ISingleShape.BaseShapeElement;
					// The Insert position is chosen the same way as for shape A: the first
					// internal entry whose key is divisible by 16, or the default value if none
					// is.
					var countmainlinGeometry = currentElementRef_IShapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key % 16 == 0);
					currentElementRef_IShapeElement.Insert(new Key16((ushort)0x24E4), countmainlinGeometry, (0x4B0 != 0));
					currentElementRef_IShapeElement.Insert(new Key16((ushort)0x24E8), countmainlinGeometry, (0x4B4 != 0));
					currentElementRef_IShapeElement.Add(new Key16((ushort)0x240C));
					currentElementRef_IShapeElement.Add(new Key16((ushort)0x2414));
					// The appended lines keep shape B's keys (0x84E, 0x3AC, 0x3BC, 0x3CC) and
					// grading point order, so a later call again takes this branch and adds
					// another set.
					var graduationProcedureLine1 = currentElementRef_ISingleShape.TableShapeLine;
					var currentElementRef_ITableItemRefShapeLine2 = graduationProcedureLine1.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x24EC);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x24F0));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x24F4));
					currentElementRef_ITableItemRefShapeLine2.SetS("Selflags", (ushort)(0x24F8));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x24FC));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2500));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x2504));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x250C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x2514));
					currentElementRef_ITableItemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x2518);
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14D0)));
					currentElementRef_ITableItemRefShapeLine2.SetS("SecondaryDefiningType", (0x251C));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x84E);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd4"));
					graduationProcedureLine1.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = graduationProcedureLine1.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2520);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x2524));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x2528));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x252C));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2530));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x2534));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x253C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x2544));
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x1457)));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3AC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cd8"));
					graduationProcedureLine1.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = graduationProcedureLine1.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2548);
					currentElementRef_ITableItemRefShapeLine2.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x254C);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x2550));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x2554));
					currentElementRef_ITableItemRefShapeLine2.SetS("Selflags", (ushort)(0x2558));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x255C));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2560));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x2564));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x256C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x2574));
					currentElementRef_ITableItemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J(0x2578);
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14E0)));
					currentElementRef_ITableItemRefShapeLine2.SetS("SecondaryDefiningType", (0x257C));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3BC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020cdc"));
					graduationProcedureLine1.Add(currentElementRef_ITableItemRefShapeLine2);
					currentElementRef_ITableItemRefShapeLine2 = graduationProcedureLine1.Add();
					currentElementRef_ITableItemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J(0x2580);
					currentElementRef_ITableItemRefShapeLine2.LineLocationForMainLine = (LineLocation)A.CUJ.J(0x2584);
					currentElementRef_ITableItemRefShapeLine2.SetS("RectHeight", (0x2588));
					currentElementRef_ITableItemRefShapeLine2.SetS("RectTop", (0x258C));
					currentElementRef_ITableItemRefShapeLine2.SetS("Width", (0x2590));
					currentElementRef_ITableItemRefShapeLine2.SetS("KoX", (0x2594));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ko", (0x2598));
					currentElementRef_ITableItemRefShapeLine2.SetS("Offset", (0x25A0));
					currentElementRef_ITableItemRefShapeLine2.SetS("Ref", (ushort)(0x25A8));
					currentElementRef_ITableItemRefShapeLine2.AddNoteListX(new Key16((ushort)(0x14BF)));
					currentElementRef_ITableItemRefShapeLine2.Key = new Key16((ushort)0x3CC);
					currentElementRef_ITableItemRefShapeLine2.SetS("Cmyk", new Guid("00000000-0000-0000-0000-000000020ce0"));
					graduationProcedureLine1.Add(currentElementRef_ITableItemRefShapeLine2);
				}
			}
		}
	}
}

#pragma warning restore 1591
