/*
 * Fills a shape data object with a fixed template. It adds a measurement header row, six formulas,
 * four dimensioning entries, fifteen grading points and one fabric piece to the object's tables,
 * then puts two single shapes on the shape size for one product key. SetTemplateData is the only
 * method besides the empty constructor, and it runs top to bottom in one pass. The header row's
 * Key is passed into every formula, and the numeric keys on the first four grading-point
 * dependencies come back as mirror keys on the first single shape. A missing shape size or single
 * shape is created and configured from scratch. An existing single shape instead gets mirror calls
 * and a new set of lines and marks added to it.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	using System;
	using System.Linq;

	/// <summary>
	/// Setter von TELROZO50
	/// </summary>
	[Guid("df4e421f-e6cf-4002-9ffd-46ff4eb84682")]	
	public sealed class TelrozoTemplateSetter50 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Ctor
		/// </summary>
		public TelrozoTemplateSetter50()
		{
		}

		/// <summary>
		/// SetTemplateData
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Format Header
			ITableRefMeasurement mesTable = shapeData.MeasurementTable();
			// The header row must be created before the formula blocks below, because each of them
			// reads item.Key for its size-specific data. It is the only measurement row this
			// method adds. Its unit is millimeters, the same unit every formula below uses.
			ITableItemRefMeasurement item = mesTable.Item_Add();
			item.UsedInDataExchange = true;
			item.Description = ResourcesTelrozoMeasurements.MakeNumber;
			item.Unit = ResourcesTelrozoMeasurements.Millimeters;
			item.MarkKey = ResourcesTelrozoMeasurements.NameMask;

			// Länge
			ITableRefFormula formulas = shapeData.FormulaTable();
			// Each of the six formula blocks follows the same steps. It takes a new item from
			// Item_Add(), sets the description, the measurement references, the unit and the mark
			// key, and attaches size-specific data built from the product Guid and the header
			// item's Key. It then assigns the formula to item.Formula and passes it to Item_Add. A
			// new formula should follow these same steps so it carries the header key like the
			// others.
			ITableItemRefFormula newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.LengthGarnment;
			// Every reference in this file is built with true as its first argument. The list is
			// passed in the order written, and later blocks repeat a panel on purpose as written,
			// for example CBF twice in the next formula.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBF),
									new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CDF));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			newFormula.MarkKey = ResourcesTelrozoMeasurements.LengthGarnment;
			// Guid.Parse throws a FormatException if ProductCodeKey is not a valid GUID string,
			// and that would stop the whole method at this first formula. The string is parsed
			// again at each use. Every parse of the same string gives the same Guid, so all
			// formulas, dimensionings and the shape size below agree on the product key.
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			// Each block assigns item.Formula again and replaces the previous value. After all six
			// blocks have run, the header item points to the last formula, the front-without-slit
			// one. The earlier formulas are reachable only through the formula table.
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Aermellänge
			newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.NLength;
			// This formula takes four references: CBF twice, then CBK and CBM. Its description and
			// mark key both use the NLength resource, and the third dimensioning entry reuses that
			// resource as its CadMeasurementOrFormula.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBF),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBF),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBK),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBM));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			newFormula.MarkKey = ResourcesTelrozoMeasurements.NLength;
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Hinterteil vorne breit
			newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.BackWide;
			// There are four references here: CBC twice, then CCI and KTF. The next block is
			// identical except that it uses CCK where this one has CCI, and it has its own
			// description and mark key.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
									new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
									new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCI),
									new UsedMeasurementOrFormulaReference(true, MeaPartPanel.KTF));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			newFormula.MarkKey = ResourcesTelrozoMeasurements.BackWide;
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Hinterteil Weit
			newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.BackBroad;
			// This block differs from the one above only in the third reference, CCK, and in the
			// BackBroad description and mark key. The fourth dimensioning entry uses BackBroad as
			// the CadMeasurementOrFormula of its last concrete record.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCK),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.KTF));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			newFormula.MarkKey = ResourcesTelrozoMeasurements.BackBroad;
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Hinterteil ohne Schlitz
			newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.BackWitoutSlitUp;
			// This is the first block with five references. It appends CCR after the KTF reference
			// that the two back blocks above also use.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBC),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCO),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.KTF),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCR));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			newFormula.MarkKey = ResourcesTelrozoMeasurements.BackWitoutSlitUp;
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Vorderteil ohne Schlitz
			newFormula = formulas.Item_Add();
			newFormula.Description = ResourcesTelrozoMeasurements.FontWitoutSlitUp;
			// This block has the same shape as the back-without-slit block above. It swaps CBC for
			// CBD and CCO for CCP, and keeps KTF and CCR in the last two positions.
			newFormula.Measurements(new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBD),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CBD),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCP),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.KTF),
			                        new UsedMeasurementOrFormulaReference(true, MeaPartPanel.CCR));
			newFormula.Unit = ResourcesTelrozoMeasurements.Millimeters;
			// In every formula block the mark key is the same resource as the description.
			newFormula.MarkKey =ResourcesTelrozoMeasurements.FontWitoutSlitUp;
			newFormula.AddSizeSpecificMeasurementOrFormulaData(SpecificDataTelrozo.CreateSizeSpecificMeasurementOrFormulaData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey), item.Key));
			item.Formula = newFormula;
			formulas.Item_Add(newFormula);

			//Dimensionierungen
			// Table Entry
			ITableRefDimensioning dimTable = shapeData.DimensioningTable();
			// Four dimensioning entries follow. Each gets its own size-specific record for the
			// product key and then one or more concrete records, which say which measurement or
			// formula is shown and where its text goes. This first entry is tied to a ShapePiece,
			// and the second and third to a ShapeLine; the fourth sets both.
			ITableItemRefDimensioning dimItem = dimTable.Item_Add();
			dimItem.IsUsed = true;
			dimItem.ShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.UsedInDataExchange = true;
			dimItem.Group = ResourcesTelrozoMeasurements.FullLength;

			//Dimensionierung
			ISizeSpecificDimensioningData ssd = SpecificDataTelrozo.CreateSizeSpecificDimensioningData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey));
			dimItem.Add(ssd);
			// This record sets AlternateText, like the third entry's record. The records of the
			// second and fourth entries set AdditionalText instead.
			IConcreteDimensioningData dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.LengthGarnment;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AlternateText = ResourcesTelrozoMeasurements.BackWide;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.TextRight;
			dimItem.Add(dim);
			dimTable.Item_Add(dimItem);

			//Dimensionierung
			dimItem = dimTable.Item_Add();
			dimItem.IsUsed = true;
			dimItem.UsedInDataExchange = true;
			dimItem.Group = ResourcesTelrozoMeasurements.FullLength;
			dimItem.ShapeLine = ResourcesTelrozoAuxGeoType.VerticalMiddle;

			ssd = SpecificDataTelrozo.CreateSizeSpecificDimensioningData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey));
			dimItem.Add(ssd);
			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.InnerScope;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AdditionalText = ResourcesTelrozoMeasurements.TextMiddle;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.TextRight;
			dimItem.Add(dim);

			// This record repeats every value of the one just added, and both are added to the
			// entry. That gives the entry two identical InnerScope records.
			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.InnerScope;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AdditionalText = ResourcesTelrozoMeasurements.TextMiddle;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.TextRight;
			dimItem.Add(dim);

			dimTable.Item_Add(dimItem);

			//Dimensionierung
			dimItem = dimTable.Item_Add();
			// This entry is grouped under LInnerSleeve and placed on the
			// MittelpunktBorderVorneLinks line. LInnerSleeve is also used below as a grading point
			// name for the fabric piece's protection rows and linking point.
			dimItem.ShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.UsedInDataExchange = true;
			dimItem.Group = ResourcesTelrozoMeasurements.LInnerSleeve;
			dimItem.ShapeLine = ResourcesTelrozoAuxGeoType.MittelpunktBorderVorneLinks;

			ssd = SpecificDataTelrozo.CreateSizeSpecificDimensioningData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey));
			dimItem.Add(ssd);
			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			// The single concrete record shows the NLength formula and names LengthGarnment as its
			// alternate text.
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.NLength;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AlternateText = ResourcesTelrozoMeasurements.LengthGarnment;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.TextRight;
			dimItem.Add(dim);
			dimTable.Item_Add(dimItem);

			//Dimensionierung
			dimItem = dimTable.Item_Add();
			dimItem.IsUsed = true;
			// The last entry is in the LLower group, a name the fabric piece later uses as its
			// second protection grading point. It carries three concrete records.
			dimItem.ShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.UsedInDataExchange = true;
			dimItem.Group = ResourcesTelrozoMeasurements.LLower;
			dimItem.ShapeLine = ResourcesTelrozoAuxGeoType.VerticalLeft;

			ssd = SpecificDataTelrozo.CreateSizeSpecificDimensioningData(Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey));
			dimItem.Add(ssd);
			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.FrontWide;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AdditionalText = ResourcesTelrozoMeasurements.TextMiddle;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.Add(dim);

			// This second FrontWide record repeats the first one value for value. The third record
			// differs only by showing BackBroad.
			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.FrontWide;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AdditionalText = ResourcesTelrozoMeasurements.TextMiddle;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.Add(dim);

			dim = SpecificDataTelrozo.CreateConcreteDimensioningData();
			dim.CadMeasurementOrFormula = ResourcesTelrozoMeasurements.BackBroad;
			dim.CadSegment = ResourcesTelrozoMeasurements.TextLeft;
			dim.AdditionalText = ResourcesTelrozoMeasurements.TextMiddle;
			dim.AlternateShapePiece = ResourcesTelrozoMeasurements.LengthGarnment;
			dimItem.Add(dim);

			dimTable.Item_Add(dimItem);

			//Berechnungspunkt
			ITableRefGradingPoint gradingPoint = shapeData.GradingPointTable();
			// The first four grading points form two crossed pairs. The first has CadSegment
			// TopMiddle and GradingPoint VerticalDownFrontOut, and the second reverses the two.
			// The third and fourth do the same with VerticalDownMiddle and VerticalDownFrontIn.
			// Each has a HorizontalStaticGroup dependency with middle orientation and is flagged
			// for data exchange.
			ITableItemRefGradingPoint singlePoint = gradingPoint.Item_Add();

			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.TopMiddle;
			// Add(kind) returns a dependency object, which is configured and then passed to Add
			// again. Every dependency in this table goes through these same steps.
			IGradingPointDependencyRef dependencyRef = singlePoint.Add(GradingPointDependendyKind.HorizontalStaticGroup);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			// The dependency points to a grading point by its numeric key, 143515. The other
			// three points below each use their own key.
			dependencyRef.DependendOnGradingPointKey = new Key16(143515);
			// The keys 143515, 143735, 143642 and 143615 set on these four dependencies are the
			// same four keys passed to AddKeyIntersectionMirror when the first single shape is
			// created.
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalDownFrontOut;
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.VerticalDownFrontOut;
			dependencyRef =   singlePoint.Add(GradingPointDependendyKind.HorizontalStaticGroup);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(143735);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.TopMiddle;
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.VerticalDownMiddle;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.HorizontalStaticGroup);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(143642);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalDownFrontIn;
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.VerticalDownFrontIn;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.HorizontalStaticGroup);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(143615);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalDownMiddle;
			gradingPoint.Item_Add(singlePoint);

			// These three points share CadSegment TopLeft and a StaticFree dependency on the same
			// key, 74527, with no orientation set. They differ only in the GradingPoint name they
			// assign.
			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.TopLeft;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.StaticFree);
			dependencyRef.DependendOnGradingPointKey = new Key16(74527);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalUpBack;
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.TopLeft;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.StaticFree);
			dependencyRef.DependendOnGradingPointKey = new Key16(74527);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalUpLeft;
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.IsUsed = true;
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.TopLeft;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.StaticFree);
			dependencyRef.DependendOnGradingPointKey = new Key16(74527);
			singlePoint.Add(dependencyRef);
			singlePoint.UsedInDataExchange = true;
			singlePoint.GradingPoint = ResourcesTelrozoMeasurements.VerticalUpLeftLinkingRow;
			gradingPoint.Item_Add(singlePoint);

			// The remaining seven points set SetS("Width", true) instead of IsUsed. Only the last
			// of them sets UsedInDataExchange. This one uses a ToMasterSamePatternPart dependency,
			// which fills CurrentPatternPart rather than a dependent grading point key. Its value,
			// 146028, is also the dependency key of the PanelSleeveUpper point below.
			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.LinksVertikalMiddle;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ToMasterSamePatternPart);
			dependencyRef.CurrentPatternPart = new Key16(146028);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.LowerHalf;
			// The ShapeBenchmark points each set a middle orientation and a dependent grading
			// point key. Those keys are 146039, 146050, 146006 and 146028 for the lower, upper,
			// sleeve-lower and sleeve-upper segments.
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(146039);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.UppperHalf;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(146050);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.PanelSleeveLower;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(146006);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.PanelSleeveUpper;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(146028);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.LeftHalf;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			// LeftHalf here and RightHalf in the next point both depend on the same key, 142951.
			dependencyRef.DependendOnGradingPointKey = new Key16(142951);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			singlePoint.CadSegment = ResourcesTelrozoMeasurements.RightHalf;
			dependencyRef = singlePoint.Add(GradingPointDependendyKind.ShapeBenchmark);
			dependencyRef.Orientation = GradingPointDependencyOrientation.Middle;
			dependencyRef.DependendOnGradingPointKey = new Key16(142951);
			singlePoint.Add(dependencyRef);
			gradingPoint.Item_Add(singlePoint);

			singlePoint = gradingPoint.Item_Add();
			singlePoint.SetS("Width", true);
			// This is the only point whose CadSegment is a literal string rather than a resource
			// value. It adds no dependency, so it is the only one of the fifteen grading points
			// without one.
			singlePoint.CadSegment = "Hälfte rechts";
			singlePoint.UsedInDataExchange = true;
			gradingPoint.Item_Add(singlePoint);

			// Fabricpiece
			ITableRefFabricPiece fabricPieceTable = shapeData.FabricPieceTable();
			// A single fabric piece is defined. It uses the outline of the PanelSleeveLower shape
			// piece, has linking rows enabled, and is flagged for data exchange.
			ITableItemRefFabricPiece refFabricPiece = fabricPieceTable.Item_Add();
			refFabricPiece.ShapeKind = SingleShapeKind.Outline;
			refFabricPiece.UsedInDataExchange = true;
			refFabricPiece.ShapePiece = ResourcesTelrozoMeasurements.PanelSleeveLower;
			refFabricPiece.Type = ResourcesTelrozoMeasurements.PanelFabricPiece;
			refFabricPiece.LinkingRowPosition = LinkingRowPositionKind.Enabled;

			// ProtectionRowsRef is read twice. The first read sets GradingPoint to LInnerSleeve
			// and the second sets SecondGradingPoint to LLower, and both set IsUsed.
			IProtectionRowsRef protectionRef = refFabricPiece.ProtectionRowsRef;
			protectionRef.IsUsed = true;
			protectionRef.GradingPoint = ResourcesTelrozoMeasurements.LInnerSleeve;

			protectionRef = refFabricPiece.ProtectionRowsRef;
			protectionRef.IsUsed = true;
			protectionRef.SecondGradingPoint = ResourcesTelrozoMeasurements.LLower;

			// The linking grading point is the same LInnerSleeve value as the first protection
			// grading point.
			refFabricPiece.LinkingGradingPoint = ResourcesTelrozoMeasurements.LInnerSleeve;
			refFabricPiece.UsedShapeRange = ResourcesTelrozoMeasurements.Garment;
			refFabricPiece.Material = ResourcesTelrozoMeasurements.FabricPanelSleeveKey;
			fabricPieceTable.Item_Add(refFabricPiece);

			//Grundform
			IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(s => s.ProductKey == Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey));
			if (shapeSize == null)
			{
				// When no size matches, a new one is added and marked as base. Setting ProductKey
				// to the parsed product Guid lets the lookup above find this size on a later call.
				shapeSize = shapeData.AddShapeSize(ResourcesTelrozoMeasurements.Single);
				shapeSize.IsBase = true;
				shapeSize.ProductKey = Guid.Parse(ResourcesTelrozoMeasurements.ProductCodeKey);
			}

			// Single shapes are found by MetaData.Key.Key compared with the resource value that a
			// new shape receives as its LinkingUniqueNameId. If one is found, the else branch
			// reconfigures it; otherwise a new shape is built here.
			if(!shapeSize.SingleShape().Any(s => s.MetaData.Key.Key == ResourcesTelrozoAuxGeoType.CreateVerticalLineIntersectionLink))
			{
				ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
				IShapeElement shapeElement = singleShape.Outline;
				// Both new shapes use NameProtection as their linking product id, and both use
				// blue as their line color and measurement input as their input type.
				singleShape.LinkingProductId = ResourcesTelrozoMeasurements.NameProtection;
				singleShape.LinkingUniqueNameId = ResourcesTelrozoAuxGeoType.CreateVerticalLineIntersectionLink;
				singleShape.ShapeInputType = ShapeInputType.MeasurementInput;
				singleShape.LineColor = ResourcesTelrozoAuxGeoType.Blue;

				IShapeElement graph = singleShape.Outline;
				// The outline is mirrored on the vertical axis. The four intersection mirror keys
				// are the dependency keys of the first four grading points above.
				graph.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;

				graph.AddKeyIntersectionMirror(new Key16(143515));
				graph.AddKeyIntersectionMirror(new Key16(143735));
				graph.AddKeyIntersectionMirror(new Key16(143642));
				graph.AddKeyIntersectionMirror(new Key16(143615));

				// Four lines are added to a new line table on this shape. Each line is configured
				// in place on the item that AddItem() returns, with no second add call, unlike the
				// table entries above.
				ITableRefShapeLine lineRef = singleShape.AddShapeLineRef();

				// In this branch every subtracting line uses XShapePoint (3, 3) and every adding
				// line uses (6, 9). All four lines start at ShapePoint (0, 0), are auxiliary lines
				// drawn in white, and share the SchulterInsert unique name.
				ITableItemRefShapeLine oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.CustomerValue;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.Substract;
				oneLine.GradingKey = new Key16(145096);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(3, 3);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoMeasurements.BackOuter;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				// The first two lines share 143242 as the first intersection key. They differ in
				// the second key, 143224 here and 143214 for the next line.
				oneLine.IntersectionKey = new Position<int>(143242, 143224);

				oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				oneLine.GradingKey = new Key16(145169);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(6, 9);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoMeasurements.CCW;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143242, 143214);

				// The third and fourth lines set no GradingKey. Instead they set Grading to a
				// measurement resource (BackOuter or CCW), set AdditionalText from
				// lineRef.RangeValue, and set ElementKey 143473, the key the else branch searches
				// for in the outline's internal data.
				oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.Substract;
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(3, 3);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetSubstract;
				// RangeValue is called on the same line table the line belongs to, and its result
				// is stored as the line's text. The fourth line passes 75614 instead of 145242.
				oneLine.AdditionalText = lineRef.RangeValue(145242);
				oneLine.Grading = ResourcesTelrozoMeasurements.BackOuter;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143242, 143214);
				oneLine.ElementKey = new Key16(143473);

				oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(6, 9);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				oneLine.AdditionalText = lineRef.RangeValue(75614);
				oneLine.Grading = ResourcesTelrozoMeasurements.CCW;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143242, 143214);
				oneLine.ElementKey = new Key16(143473);
			}
			else
			{
				// This uses the same predicate as the Any check above, so it finds a shape as long
				// as the collection does not change between the two calls.
				ISingleShape singleShape = shapeSize.SingleShape().FirstOrDefault(s => s.MetaData.Key.Key == ResourcesTelrozoAuxGeoType.CreateVerticalLineIntersectionLink);

				IShapeElement shapeElement = singleShape.Outline;
				// This looks for the outline's internal entry keyed 143473, the ElementKey that
				// the create branch gives its last two lines. If there is no such entry,
				// FirstOrDefault yields default(Key16), and that value is passed to both MirrorY
				// calls.
				Key16 product = shapeElement.GetShapeElementInternalData().FirstOrDefault(s => s.Key == 143473);
				// Only the first two of the four mirror keys go through MirrorY here, and only the
				// first call passes true as the third argument. The other two keys are added as
				// intersection mirrors below.
				shapeElement.MirrorY(new Key16(143515), product, true);
				shapeElement.MirrorY(new Key16(143735), product);
				// The mirror keys added here, 143642 and 143615, are the last two of the four used
				// when the shape is created.
				shapeElement.AddKeyIntersectionMirror(new Key16(143642));
				shapeElement.AddKeyIntersectionMirror(new Key16(143615));

				// A new line table is added to the existing shape rather than replacing anything.
				// Its grading keys, 144088 to 144121, differ from the ones used when the shape is
				// created.
				ITableRefShapeLine lineRef = singleShape.AddShapeLineRef();

				ITableItemRefShapeLine oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.CustomerValue;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.Substract;
				oneLine.GradingKey = new Key16(144088);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(3, 3);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoMeasurements.TransferSubstract;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143651, 143224);

				oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				oneLine.GradingKey = new Key16(144099);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(6, 9);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoMeasurements.CCW;
				oneLine.ConstructionKey = new Position<double>(0, 1);
				// This intersection pair reuses 144099, the number just set as this line's
				// GradingKey, as its second key.
				oneLine.IntersectionKey = new Position<int>(143588, 144099);

				oneLine = lineRef.AddItem();
				// The last two lines use the Switch curve type with PrintingAdd grading and the
				// same RangeValue(145485) text. They differ only in GradingKey and
				// IntersectionKey.
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				oneLine.GradingKey = new Key16(144110);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(6, 9);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				oneLine.AdditionalText = lineRef.RangeValue(145485);
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143642, 144099);

				oneLine = lineRef.AddItem();
				oneLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				oneLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				oneLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				oneLine.GradingKey = new Key16(144121);
				oneLine.ShapePoint = new Position<int>(0, 0);
				oneLine.XShapePoint = new Position<int>(6, 9);
				oneLine.ShapeMainLineType = ShapeMainLineType.Aux;
				oneLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				oneLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				oneLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				oneLine.AdditionalText = lineRef.RangeValue(145485);
				oneLine.ConstructionKey = new Position<double>(0, 1);
				oneLine.IntersectionKey = new Position<int>(143597, 143474);
			}

			// The second single shape is checked and handled the same way as the first, under the
			// CreateIntersectionSidePoint key.
			if (!shapeSize.SingleShape().Any(s => s.MetaData.Key.Key == ResourcesTelrozoAuxGeoType.CreateIntersectionSidePoint))
			{
				ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
				singleShape.LinkingProductId = ResourcesTelrozoMeasurements.NameProtection;
				singleShape.LinkingUniqueNameId = ResourcesTelrozoAuxGeoType.CreateIntersectionSidePoint;
				// TextSize is set only on this shape.
				singleShape.TextSize = 5;
				singleShape.ShapeInputType = ShapeInputType.MeasurementInput;
				singleShape.LineColor = ResourcesTelrozoAuxGeoType.Blue;

				IShapeElement graph = singleShape.Outline;
				graph.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
				// This outline gets five intersection mirror keys, where the first shape gets
				// four.
				graph.AddKeyIntersectionMirror(new Key16(143028));
				graph.AddKeyIntersectionMirror(new Key16(143050));
				graph.AddKeyIntersectionMirror(new Key16(143062));
				graph.AddKeyIntersectionMirror(new Key16(143084));
				graph.AddKeyIntersectionMirror(new Key16(143870));

				ITableRefShapeLine lineRef = singleShape.AddShapeLineRef();

				// Eight lines follow, mostly alternating between a MasterLine line and a Switch
				// line. The Switch lines use printing grading and the same intersection pair as
				// the master line before them. Every Switch line that has no AdditionalText sets
				// LineDistance to true.
				ITableItemRefShapeLine refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CustomerValue;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Substract;
				refLine.GradingKey = new Key16(141905);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(3, 3);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.BackOuter;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 143018);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				// This line uses the Subtract resource, while the first line's Grading uses
				// Substract. Both are separate members of ResourcesTelrozoAuxGeoType and stay as
				// written.
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Subtract;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingSubstract;
				refLine.GradingKey = new Key16(141965);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetSubstract;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 143018);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				refLine.GradingKey = new Key16(141935);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.CCW;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 141946);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(141976);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 141946); 

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				refLine.GradingKey = new Key16(144173);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.CCW;
				refLine.ConstructionKey = new Position<double>(0, 1);
				// From here the first intersection key moves from 143028 to 143050 and then to
				// 143062. These are the second and third of the mirror keys added to this outline.
				refLine.IntersectionKey = new Position<int>(143050, 135659);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(144203);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143050, 135719); 

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(145664);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.AdditionalText = lineRef.RangeValue(145653);
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143062, 135719); 

				// This line repeats the one above except for its GradingKey, 145675 instead of
				// 145664.
				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(145675);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.AdditionalText = lineRef.RangeValue(145653);
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143062, 135719); 

				// Three marks are added, each configured in place on the item that AddItem()
				// returns and then passed to AddItem again. The first is a right-side mark with
				// TelescopingShoulderErweitern content. The other two are point marks at shoulder
				// calculation positions 1 and 2.
				ITableRefShapeMark markRef = singleShape.AddShapeMarkRef();
				ITableItemRefShapeMark oneMark = markRef.AddItem();

				oneMark.SideName = ShapeSide.Right;
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoMeasurements.BackOuter;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.GradingKey = new Key16(146070);
				oneMark.MarkContentKind = MarkContentKind.TelescopingShoulderErweitern;
				// Range is cleared to null on purpose for the side mark. The point marks set
				// UsedShapeRange to (0, 1) instead.
				oneMark.Range = null;
				oneMark.UsedInDataExchange = true;
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.True;
				markRef.AddItem(oneMark);

				oneMark = markRef.AddItem();
				oneMark.MarkType = ShapeMarkKind.Point;
				oneMark.MarkLinePosition = ShapeMarkLinePos.CalculationPointShoulder1;
				// The ElementKey comes from RangeValue(145686) on this shape's own line table, so
				// the line table must exist before the marks are built.
				oneMark.ElementKey = lineRef.RangeValue(145686);
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoAuxGeoType.Shoulder;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.UsedShapeRange = new Position<double>( 0, 1);
				oneMark.GradingKey = new Key16(62417);
				// 143473 is the first mark point of both point marks. The second mark point is
				// 143470 here and 143517 on the next mark.
				oneMark.MarkPoints = new Position<int>(143473, 143470);
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.GarmentSide;
				oneMark.UsedInDataExchange = true;
				// DateTime.Now is local time, taken when this line runs. Only this first point
				// mark gets a Date; the second point mark leaves it unset.
				oneMark.Date = DateTime.Now;
				markRef.AddItem(oneMark);
				oneMark = markRef.AddItem();
				oneMark.MarkType = ShapeMarkKind.Point;
				oneMark.MarkLinePosition = ShapeMarkLinePos.CalculationPointShoulder2;
				oneMark.ElementKey = lineRef.RangeValue(145686);
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoAuxGeoType.Shoulder;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.UsedShapeRange = new Position<double>(0, 1);
				oneMark.GradingKey = new Key16(62417);
				oneMark.MarkPoints = new Position<int>(143473, 143517);
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.GarmentSide;
				oneMark.UsedInDataExchange = true;
				markRef.AddItem(oneMark);
			}
			else
			{
				// As in the first shape's else branch, the shape is found with the same predicate
				// the Any check used.
				ISingleShape singleShape = shapeSize.SingleShape().FirstOrDefault(s => s.MetaData.Key.Key == ResourcesTelrozoAuxGeoType.CreateIntersectionSidePoint);
				IShapeElement shapeElement = singleShape.Outline;
				// If the outline has no internal entry keyed 143473, product is default(Key16).
				// All four MirrorY calls below then receive that value.
				Key16 product = shapeElement.GetShapeElementInternalData().FirstOrDefault(s => s.Key == 143473);
				// All four MirrorY calls pass true. 143084 is also added as an intersection
				// mirror, together with 143870, the fifth key the create branch uses.
				shapeElement.MirrorY(new Key16(143028), product, true);
				shapeElement.MirrorY(new Key16(143050), product, true);
				shapeElement.MirrorY(new Key16(143062), product, true);
				shapeElement.MirrorY(new Key16(143084), product, true);
				shapeElement.AddKeyIntersectionMirror(new Key16(143084));
				shapeElement.AddKeyIntersectionMirror(new Key16(143870));

				// The eight lines and three marks below repeat the create branch value for value.
				// A change to one branch usually needs the same change in the other to keep
				// existing and new shapes alike.
				ITableRefShapeLine lineRef = singleShape.AddShapeLineRef();
				ITableItemRefShapeLine refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CustomerValue;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Substract;
				refLine.GradingKey = new Key16(141905);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(3, 3);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.BackOuter;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 143018);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Subtract;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingSubstract;
				refLine.GradingKey = new Key16(141965);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetSubstract;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 143018);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				refLine.GradingKey = new Key16(141935);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.CCW;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 141946);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(141976);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143028, 141946);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.MasterLine;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.CCW;
				refLine.Grading = ResourcesTelrozoAuxGeoType.Add;
				refLine.GradingKey = new Key16(144173);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoMeasurements.CCW;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143050, 135659);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.LineDistance = true;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(144203);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143050, 135719);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(145664);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.AdditionalText = lineRef.RangeValue(145653);
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143062, 135719);

				refLine = lineRef.AddItem();
				refLine.ShapeCurveTypeForMainLine = ShapeCurveType.Switch;
				refLine.NewLineValue = ResourcesTelrozoAuxGeoType.Add;
				refLine.Grading = ResourcesTelrozoAuxGeoType.PrintingAdd;
				refLine.GradingKey = new Key16(145675);
				refLine.ShapePoint = new Position<int>(0, 0);
				refLine.XShapePoint = new Position<int>(6, 9);
				refLine.ShapeMainLineType = ShapeMainLineType.Aux;
				refLine.LineColor = ResourcesTelrozoAuxGeoType.White;
				refLine.UniqueName = ResourcesTelrozoAuxGeoType.SchulterInsert;
				refLine.Master = ResourcesTelrozoAuxGeoType.PrintingOffsetAdd;
				refLine.AdditionalText = lineRef.RangeValue(145653);
				refLine.ConstructionKey = new Position<double>(0, 1);
				refLine.IntersectionKey = new Position<int>(143062, 135719);

				// A new mark table is added to the existing shape, with the same three marks as in
				// the create branch.
				ITableRefShapeMark markRef = singleShape.AddShapeMarkRef();
				ITableItemRefShapeMark oneMark = markRef.AddItem();

				oneMark.SideName = ShapeSide.Right;
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoMeasurements.BackOuter;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.GradingKey = new Key16(146070);
				oneMark.MarkContentKind = MarkContentKind.TelescopingShoulderErweitern;
				oneMark.Range = null;
				oneMark.UsedInDataExchange = true;
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.True;
				markRef.AddItem(oneMark);

				oneMark = markRef.AddItem();
				oneMark.MarkType = ShapeMarkKind.Point;
				oneMark.MarkLinePosition = ShapeMarkLinePos.CalculationPointShoulder1;
				oneMark.ElementKey = lineRef.RangeValue(145686);
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoAuxGeoType.Shoulder;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.UsedShapeRange = new Position<double>(0, 1);
				oneMark.GradingKey = new Key16(62417);
				oneMark.MarkPoints = new Position<int>(143473, 143470);
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.GarmentSide;
				oneMark.UsedInDataExchange = true;
				// Only this point mark receives the local time as its Date, as in the create
				// branch.
				oneMark.Date = DateTime.Now;
				markRef.AddItem(oneMark);

				oneMark = markRef.AddItem();
				oneMark.MarkType = ShapeMarkKind.Point;
				oneMark.MarkLinePosition = ShapeMarkLinePos.CalculationPointShoulder2;
				oneMark.ElementKey = lineRef.RangeValue(145686);
				oneMark.SetS("Text", ResourcesTelrozoAuxGeoType.Telescoping);
				oneMark.NewLineValue = ResourcesTelrozoAuxGeoType.Shoulder;
				oneMark.Column = ResourcesTelrozoAuxGeoType.True;
				oneMark.UsedShapeRange = new Position<double>(0, 1);
				oneMark.GradingKey = new Key16(62417);
				oneMark.MarkPoints = new Position<int>(143473, 143517);
				oneMark.UniqueName = ResourcesTelrozoAuxGeoType.GarmentSide;
				oneMark.UsedInDataExchange = true;
				markRef.AddItem(oneMark);
			}
		}
	}
}
