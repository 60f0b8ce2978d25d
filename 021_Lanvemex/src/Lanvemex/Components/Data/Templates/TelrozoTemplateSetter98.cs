/*
 * Fills a shape-data object with a fixed template: a table of labelled dimensioning entries, a
 * table of grading-point references, one shape size, and two single shapes that each get eight
 * shape lines. SetTemplateData is the only entry point. It writes everything into the IShapeData
 * it is given, and the class has no fields, so nothing carries over from one call to the next.
 * Every dimensioning entry and the shape-size lookup use the same Guid, parsed from
 * GemStrFunc.fnGemStr(101156), which ties them to one size. Each single shape is either created
 * with its main-line tags and lines or, when a matching shape already exists, retagged and then
 * given the same eight lines.
 */
using System.Linq;
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Native;

namespace Lanvemex.Components.Data.Templates {

	/// <summary>
	/// GuidAttribute fixes the Guid that the runtime reports for this type, so interop code that
	/// looks the class up by Guid always finds the same value.
	/// </summary>
	[System.Runtime.InteropServices.Guid("354e1283-d72b-4725-a406-380192c1ab52")]
	public sealed class TelrozoTemplateSetter98 : ITelrozoTemplateSetter {
		/// <summary>
		/// Does nothing. The object holds no state, so any instance gives the same result when
		/// SetTemplateData is called.
		/// </summary>
		public TelrozoTemplateSetter98() {
		}

		/// <summary>
		/// Runs in four stages, in this order: dimensioning entries, grading points, the shape
		/// size, then the two single shapes. The size has to exist before the shape stages because
		/// AddGraphicsPrimShape receives it. Nothing checks for null, so shapeData and every table
		/// it returns must be non-null. There is no try/catch, so an exception part-way leaves the
		/// entries already added in place.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData) {
			// One dimensioning table is fetched here and used for all 18 items. Each item gets
			// exactly one size-specific block, and each block gets exactly two concrete entries,
			// so the stage creates 18 blocks and 36 concrete entries in all.
			ITableRefDimensioning allTableRefDimensioning = shapeData.GetTableRefDimensioning();

			// Item "A". Every item in this stage goes through the same steps in the same order:
			// AddTableItemRefDimensioning, then its flags and label, then
			// AddSizeSpecificDimensioningData, then ShapeSizeId, then two
			// AddConcreteDimensioningData calls. Every item in the stage is created with IsHidden
			// false.
			ITableItemRefDimensioning tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "A";
			// The first five items use Key16(0) here. The WH items later use 9, 10 or 11, and the
			// WH3 items and the last three WH1 items go back to 0.
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			// The Guid constructor parses the text it gets and throws FormatException if the text
			// is not a valid Guid, which would stop the method before anything after this point is
			// written. The same call is parsed again for each of the 18 items. The shape-size
			// lookup further down uses that same value, so these entries refer to the size found
			// or created there, even though that size may not exist yet at this point.
			sizeSpecificDimensioningData.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			// DxTo and DxFrom get the same value in every concrete entry in this method. Both cue
			// keys are Key16(0) in all 36 entries. For A, both entries are 0.25.
			IConcreteDimensioningData concreteDimensioningData = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData.DxFirstCue = new Key16(0);
			concreteDimensioningData.DxSecondCue = new Key16(0);
			concreteDimensioningData.DxTo = 0.25;
			concreteDimensioningData.DxFrom = 0.25;
			// The second entry of A repeats the first one exactly, so A has two identical offsets
			// of 0.25. B and C follow the same pattern.
			IConcreteDimensioningData concreteDimensioningData1 = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData1.DxFirstCue = new Key16(0);
			concreteDimensioningData1.DxSecondCue = new Key16(0);
			concreteDimensioningData1.DxTo = 0.25;
			concreteDimensioningData1.DxFrom = 0.25;

			// Item "A1" uses the Regular specification. Its two entries are +0.125 and −0.125,
			// which are symmetric around zero: they add up to 0 and span 0.125 − (−0.125) = 0.25.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "A1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			// Reassigning this local only changes which object receives the setters that follow.
			// A's size-specific block is not touched again.
			sizeSpecificDimensioningData = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData2 = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData2.DxFirstCue = new Key16(0);
			concreteDimensioningData2.DxSecondCue = new Key16(0);
			concreteDimensioningData2.DxTo = 0.125;
			concreteDimensioningData2.DxFrom = 0.125;
			IConcreteDimensioningData concreteDimensioningData3 = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData3.DxFirstCue = new Key16(0);
			concreteDimensioningData3.DxSecondCue = new Key16(0);
			concreteDimensioningData3.DxTo = -0.125;
			concreteDimensioningData3.DxFrom = -0.125;

			// Item "B" uses PlusMinus with both entries at 0.25, the same values as A.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "B";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			// B gets a fresh local, sizeSpecificDimensioningData1, and C reuses it. Which local
			// holds the block makes no difference to the data; only the object returned by
			// AddSizeSpecificDimensioningData matters.
			ISizeSpecificDimensioningData sizeSpecificDimensioningData1 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData1.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData4 = sizeSpecificDimensioningData1.AddConcreteDimensioningData();
			concreteDimensioningData4.DxFirstCue = new Key16(0);
			concreteDimensioningData4.DxSecondCue = new Key16(0);
			concreteDimensioningData4.DxTo = 0.25;
			concreteDimensioningData4.DxFrom = 0.25;
			IConcreteDimensioningData concreteDimensioningData5 = sizeSpecificDimensioningData1.AddConcreteDimensioningData();
			concreteDimensioningData5.DxFirstCue = new Key16(0);
			concreteDimensioningData5.DxSecondCue = new Key16(0);
			concreteDimensioningData5.DxTo = 0.25;
			concreteDimensioningData5.DxFrom = 0.25;

			// Item "C" is PlusMinus with two 0.25 entries, the same as A and B.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "C";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData1 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData1.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData6 = sizeSpecificDimensioningData1.AddConcreteDimensioningData();
			concreteDimensioningData6.DxFirstCue = new Key16(0);
			concreteDimensioningData6.DxSecondCue = new Key16(0);
			concreteDimensioningData6.DxTo = 0.25;
			concreteDimensioningData6.DxFrom = 0.25;
			IConcreteDimensioningData concreteDimensioningData7 = sizeSpecificDimensioningData1.AddConcreteDimensioningData();
			concreteDimensioningData7.DxFirstCue = new Key16(0);
			concreteDimensioningData7.DxSecondCue = new Key16(0);
			concreteDimensioningData7.DxTo = 0.25;
			concreteDimensioningData7.DxFrom = 0.25;

			// Item "C1" is Regular with ±0.125, the same as A1. This means that, among the first
			// five items, the PlusMinus ones use 0.25 and the Regular ones use ±0.125.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "C1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData8 = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData8.DxFirstCue = new Key16(0);
			concreteDimensioningData8.DxSecondCue = new Key16(0);
			concreteDimensioningData8.DxTo = 0.125;
			concreteDimensioningData8.DxFrom = 0.125;
			IConcreteDimensioningData concreteDimensioningData9 = sizeSpecificDimensioningData.AddConcreteDimensioningData();
			concreteDimensioningData9.DxFirstCue = new Key16(0);
			concreteDimensioningData9.DxSecondCue = new Key16(0);
			concreteDimensioningData9.DxTo = -0.125;
			concreteDimensioningData9.DxFrom = -0.125;

			// Add receives whichever item tableItemRefDimensioning holds at this moment, which is
			// C1. A, A1, B and C reach the table only through AddTableItemRefDimensioning. Moving
			// this call above the C1 block would pass C instead.
			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// First WH group, drawn with key 9. WH3 is Regular, with text height 1.7 and power 1.
			// Its entries are −0.021708638262407851 and +0.021708638262407851, so they sum to 0
			// and span about 0.0434.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "WH3";
			tableItemRefDimensioning.DrawingOrColor = new Key16(9);
			ISizeSpecificDimensioningData sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			// Text height and power are set only on the WH3 and WH1 blocks. The WH2 blocks and the
			// five lettered items leave them as AddSizeSpecificDimensioningData created them.
			sizeSpecificDimensioningData2.TextHeight = 1.7;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData10 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData10.DxFirstCue = new Key16(0);
			concreteDimensioningData10.DxSecondCue = new Key16(0);
			concreteDimensioningData10.DxTo = -0.021708638262407851;
			concreteDimensioningData10.DxFrom = -0.021708638262407851;
			IConcreteDimensioningData concreteDimensioningData11 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData11.DxFirstCue = new Key16(0);
			concreteDimensioningData11.DxSecondCue = new Key16(0);
			concreteDimensioningData11.DxTo = 0.021708638262407851;
			concreteDimensioningData11.DxFrom = 0.021708638262407851;

			// WH2 with key 9 uses the Square specification. Both entries are positive,
			// 0.015832861084193212 and 0.035203310495062009, so unlike the WH3 and WH1 pairs they
			// do not cancel: the second is larger by about 0.01937.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Square";
			tableItemRefDimensioning.DimensionText = "WH2";
			tableItemRefDimensioning.DrawingOrColor = new Key16(9);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData12 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData12.DxFirstCue = new Key16(0);
			concreteDimensioningData12.DxSecondCue = new Key16(0);
			concreteDimensioningData12.DxTo = 0.015832861084193212;
			concreteDimensioningData12.DxFrom = 0.015832861084193212;
			IConcreteDimensioningData concreteDimensioningData13 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData13.DxFirstCue = new Key16(0);
			concreteDimensioningData13.DxSecondCue = new Key16(0);
			concreteDimensioningData13.DxTo = 0.035203310495062009;
			concreteDimensioningData13.DxFrom = 0.035203310495062009;

			// WH1 with key 9 is PlusMinus, with text height 1.9 and power 2. Its entries are
			// ±0.024530633499559531, which span about 0.04906, slightly wider than the WH3 span of
			// about 0.0434.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(9);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.9;
			sizeSpecificDimensioningData2.TextHeightPower = 2;
			IConcreteDimensioningData concreteDimensioningData14 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData14.DxFirstCue = new Key16(0);
			concreteDimensioningData14.DxSecondCue = new Key16(0);
			concreteDimensioningData14.DxTo = -0.024530633499559531;
			concreteDimensioningData14.DxFrom = -0.024530633499559531;
			IConcreteDimensioningData concreteDimensioningData15 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData15.DxFirstCue = new Key16(0);
			concreteDimensioningData15.DxSecondCue = new Key16(0);
			concreteDimensioningData15.DxTo = 0.024530633499559531;
			concreteDimensioningData15.DxFrom = 0.024530633499559531;

			// This WH3 repeats the key-9 WH3 in every value except DrawingOrColor, which is 0
			// here. Each later WH2/WH1 pair is followed by another copy of this item.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "WH3";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.7;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData16 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData16.DxFirstCue = new Key16(0);
			concreteDimensioningData16.DxSecondCue = new Key16(0);
			concreteDimensioningData16.DxTo = -0.021708638262407851;
			concreteDimensioningData16.DxFrom = -0.021708638262407851;
			IConcreteDimensioningData concreteDimensioningData17 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData17.DxFirstCue = new Key16(0);
			concreteDimensioningData17.DxSecondCue = new Key16(0);
			concreteDimensioningData17.DxTo = 0.021708638262407851;
			concreteDimensioningData17.DxFrom = 0.021708638262407851;

			// This passes the key-0 WH3 item just built to the table's Add.
			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// Second WH group, drawn with key 10. This WH2 keeps the 0.035203310495062009 entry
			// from the key-9 WH2, but its first entry is 0.022966598988878879 instead of
			// 0.015832861084193212, so the gap shrinks from about 0.01937 to about 0.01224.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Square";
			tableItemRefDimensioning.DimensionText = "WH2";
			tableItemRefDimensioning.DrawingOrColor = new Key16(10);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData18 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData18.DxFirstCue = new Key16(0);
			concreteDimensioningData18.DxSecondCue = new Key16(0);
			concreteDimensioningData18.DxTo = 0.022966598988878879;
			concreteDimensioningData18.DxFrom = 0.022966598988878879;
			IConcreteDimensioningData concreteDimensioningData19 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData19.DxFirstCue = new Key16(0);
			concreteDimensioningData19.DxSecondCue = new Key16(0);
			concreteDimensioningData19.DxTo = 0.035203310495062009;
			concreteDimensioningData19.DxFrom = 0.035203310495062009;

			// WH1 with key 10 has the same specification, text height, power and
			// ±0.024530633499559531 entries as the key-9 WH1.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(10);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.9;
			sizeSpecificDimensioningData2.TextHeightPower = 2;
			IConcreteDimensioningData concreteDimensioningData20 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData20.DxFirstCue = new Key16(0);
			concreteDimensioningData20.DxSecondCue = new Key16(0);
			concreteDimensioningData20.DxTo = -0.024530633499559531;
			concreteDimensioningData20.DxFrom = -0.024530633499559531;
			IConcreteDimensioningData concreteDimensioningData21 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData21.DxFirstCue = new Key16(0);
			concreteDimensioningData21.DxSecondCue = new Key16(0);
			concreteDimensioningData21.DxTo = 0.024530633499559531;
			concreteDimensioningData21.DxFrom = 0.024530633499559531;

			// Another key-0 WH3 with values identical to the previous one. Add follows it, as in
			// the first group.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "WH3";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.7;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData22 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData22.DxFirstCue = new Key16(0);
			concreteDimensioningData22.DxSecondCue = new Key16(0);
			concreteDimensioningData22.DxTo = -0.021708638262407851;
			concreteDimensioningData22.DxFrom = -0.021708638262407851;
			IConcreteDimensioningData concreteDimensioningData23 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData23.DxFirstCue = new Key16(0);
			concreteDimensioningData23.DxSecondCue = new Key16(0);
			concreteDimensioningData23.DxTo = 0.021708638262407851;
			concreteDimensioningData23.DxFrom = 0.021708638262407851;

			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// Third WH group, drawn with key 11. This WH2 takes 0.022966598988878879 from the
			// key-10 WH2 and 0.015832861084193212 from the key-9 WH2, and lists the larger value
			// first. It is the only WH2 whose entries go down in order.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Square";
			tableItemRefDimensioning.DimensionText = "WH2";
			tableItemRefDimensioning.DrawingOrColor = new Key16(11);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			IConcreteDimensioningData concreteDimensioningData24 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData24.DxFirstCue = new Key16(0);
			concreteDimensioningData24.DxSecondCue = new Key16(0);
			concreteDimensioningData24.DxTo = 0.022966598988878879;
			concreteDimensioningData24.DxFrom = 0.022966598988878879;
			IConcreteDimensioningData concreteDimensioningData25 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData25.DxFirstCue = new Key16(0);
			concreteDimensioningData25.DxSecondCue = new Key16(0);
			concreteDimensioningData25.DxTo = 0.015832861084193212;
			concreteDimensioningData25.DxFrom = 0.015832861084193212;

			// WH1 with key 11 has the same magnitudes as the other WH1 items. The sign order is
			// reversed here, with +0.0245 first and −0.0245 second.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(11);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.9;
			sizeSpecificDimensioningData2.TextHeightPower = 2;
			IConcreteDimensioningData concreteDimensioningData26 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData26.DxFirstCue = new Key16(0);
			concreteDimensioningData26.DxSecondCue = new Key16(0);
			concreteDimensioningData26.DxTo = 0.024530633499559531;
			concreteDimensioningData26.DxFrom = 0.024530633499559531;
			IConcreteDimensioningData concreteDimensioningData27 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData27.DxFirstCue = new Key16(0);
			concreteDimensioningData27.DxSecondCue = new Key16(0);
			concreteDimensioningData27.DxTo = -0.024530633499559531;
			concreteDimensioningData27.DxFrom = -0.024530633499559531;

			// The third key-0 WH3, again followed by Add.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "WH3";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.7;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData28 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData28.DxFirstCue = new Key16(0);
			concreteDimensioningData28.DxSecondCue = new Key16(0);
			concreteDimensioningData28.DxTo = -0.021708638262407851;
			concreteDimensioningData28.DxFrom = -0.021708638262407851;
			IConcreteDimensioningData concreteDimensioningData29 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData29.DxFirstCue = new Key16(0);
			concreteDimensioningData29.DxSecondCue = new Key16(0);
			concreteDimensioningData29.DxTo = 0.021708638262407851;
			concreteDimensioningData29.DxFrom = 0.021708638262407851;

			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// A Regular WH1 with key 0, text height 1.7 and power 1. It is the only WH1 with an
			// asymmetric pair: −0.014049496843303877 and +0.021708638262407851 sum to about
			// 0.00766. The positive value is the same as the WH3 magnitude.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "Regular";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.7;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData30 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData30.DxFirstCue = new Key16(0);
			concreteDimensioningData30.DxSecondCue = new Key16(0);
			concreteDimensioningData30.DxTo = -0.014049496843303877;
			concreteDimensioningData30.DxFrom = -0.014049496843303877;
			IConcreteDimensioningData concreteDimensioningData31 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData31.DxFirstCue = new Key16(0);
			concreteDimensioningData31.DxSecondCue = new Key16(0);
			concreteDimensioningData31.DxTo = 0.021708638262407851;
			concreteDimensioningData31.DxFrom = 0.021708638262407851;

			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// A PlusMinus WH1 with text height 1.9 but power 1. Its entries are
			// −0.015771465316653675 and +0.024530633499559531. The positive value matches the
			// other PlusMinus WH1 items, but the negative one is smaller, so the pair sums to
			// about 0.00876.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.9;
			sizeSpecificDimensioningData2.TextHeightPower = 1;
			IConcreteDimensioningData concreteDimensioningData32 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData32.DxFirstCue = new Key16(0);
			concreteDimensioningData32.DxSecondCue = new Key16(0);
			concreteDimensioningData32.DxTo = -0.015771465316653675;
			concreteDimensioningData32.DxFrom = -0.015771465316653675;
			IConcreteDimensioningData concreteDimensioningData33 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData33.DxFirstCue = new Key16(0);
			concreteDimensioningData33.DxSecondCue = new Key16(0);
			concreteDimensioningData33.DxTo = 0.024530633499559531;
			concreteDimensioningData33.DxFrom = 0.024530633499559531;

			// Each of the last three WH1 items is passed to Add right after it is built. Earlier,
			// Add was called only once per group.
			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// The last dimensioning item has the same values as the key-11 WH1, with + before −
			// and power 2, but it is drawn with key 0.
			tableItemRefDimensioning = allTableRefDimensioning.AddTableItemRefDimensioning();
			tableItemRefDimensioning.IsHidden = false;
			tableItemRefDimensioning.DimensioningSpecification = "PlusMinus";
			tableItemRefDimensioning.DimensionText = "WH1";
			tableItemRefDimensioning.DrawingOrColor = new Key16(0);
			sizeSpecificDimensioningData2 = tableItemRefDimensioning.AddSizeSpecificDimensioningData();
			sizeSpecificDimensioningData2.ShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
			sizeSpecificDimensioningData2.TextHeight = 1.9;
			sizeSpecificDimensioningData2.TextHeightPower = 2;
			IConcreteDimensioningData concreteDimensioningData34 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData34.DxFirstCue = new Key16(0);
			concreteDimensioningData34.DxSecondCue = new Key16(0);
			concreteDimensioningData34.DxTo = 0.024530633499559531;
			concreteDimensioningData34.DxFrom = 0.024530633499559531;
			IConcreteDimensioningData concreteDimensioningData35 = sizeSpecificDimensioningData2.AddConcreteDimensioningData();
			concreteDimensioningData35.DxFirstCue = new Key16(0);
			concreteDimensioningData35.DxSecondCue = new Key16(0);
			concreteDimensioningData35.DxTo = -0.024530633499559531;
			concreteDimensioningData35.DxFrom = -0.024530633499559531;

			allTableRefDimensioning.Add(tableItemRefDimensioning);

			// The grading-point stage appends 24 references. Each one is drawn, has Z 0, and has
			// exactly one axial dependency. Its GradingPointID always equals the key given to that
			// dependency, and only four IDs occur: 743197, 744585, 745799 and 746806.
			ITableRefGradingPoint tableRefGradingPoint = shapeData.GetTableRefGradingPoint();

			// OffsetY 125.83000183105469 is the value the single-precision literal 125.83 takes
			// when widened to double, so comparing it with the decimal 125.83 as a double fails.
			ITableItemRefGradingPoint gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 125.83000183105469;
			// The dependency is created from the point, configured here, and then attached with
			// AddDependency. It therefore has its orientation and key set before the point
			// receives it. This point uses kind 2, which is what 16 of the 24 points use.
			IGradingPointDependencyRef gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(743197);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 743197;
			tableRefGradingPoint.Add(gradingPointRef);

			// One of the 8 points built with dependency kind 1. The others are the point with ID
			// 746806 and zero offset in the middle of the list, and the final six. This one has
			// OffsetY 151.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 151;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			// The first point with zero OffsetY. After the first eight points, every point has
			// zero OffsetY.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(744585);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 744585;
			tableRefGradingPoint.Add(gradingPointRef);

			// OffsetY 117.83000183105469 is the widened single-precision 117.83. It sits 8 below
			// the 125.83 of the first point (125.83 − 117.83 = 8) and uses ID 745799.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 117.83000183105469;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			// This point repeats the first point's offset of 125.83 but depends on 745799 instead
			// of 743197. The offset alone is therefore not unique among points.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 125.83000183105469;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			// Points with ID 746806 carry offsets of 158 here and 151 in the next block, 7 apart.
			// ID 745799 also occurs with 151, so equal offsets do not imply equal IDs.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 158;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 151;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			// Every point from here to the end has OffsetY 0. Their IDs cycle through the four
			// values, and most of them use kind 2.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			// A kind-1 point for 746806 in the middle of the kind-2 run.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			// Kind-2 points with zero offset, in ID order 743197, 744585, 745799, 745799, 746806,
			// 746806, 743197, 744585.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(743197);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 743197;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(744585);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 744585;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(743197);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 743197;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)2);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(744585);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 744585;
			tableRefGradingPoint.Add(gradingPointRef);

			// The last six points all use kind 1, with IDs 745799, 746806, 743197, 744585, 745799,
			// 746806. Each of the four IDs therefore gets at least one kind-1 point.
			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(743197);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 743197;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(744585);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 744585;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(745799);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 745799;
			tableRefGradingPoint.Add(gradingPointRef);

			gradingPointRef = tableRefGradingPoint.AddGradingPointRef();
			gradingPointRef.Draw = true;
			gradingPointRef.OffsetY = 0;
			gradingPointDependencyRef = gradingPointRef.CreateDependency((GradingPointDependendyKind)1);
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Axial;
			gradingPointDependencyRef.KindAxisGradingPoint1 = new Key16(746806);
			gradingPointRef.AddDependency(gradingPointDependencyRef);
			gradingPointRef.Z = 0;
			gradingPointRef.GradingPointID = 746806;
			tableRefGradingPoint.Add(gradingPointRef);
			// Guid equality compares values, so the size is found when its Id parses to the same
			// Guid the dimensioning entries used. FirstOrDefault returns null when ShapeSizes is
			// empty or has no match, and that null sends the code into the creation block below.
			IShapeSize myShape = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid(GemStrFunc.fnGemStr(101156)));
			if (myShape == null)
			{
				// The size is created with a name from GemStrFunc.fnGemStr(44833). Its Id is
				// assigned only after the grading selection, and that Id is the same Guid the
				// lookup searched for, so a later call finds this size instead of adding another.
				myShape = shapeData.AddShapeSize(GemStrFunc.fnGemStr(44833));
				// The new size is made the grading's selected size before the parts are added to it
				// below.
				shapeData.Grading.SelectedShapeSizeId = new Guid(GemStrFunc.fnGemStr(101156));
				myShape.Id = new Guid(GemStrFunc.fnGemStr(101156));
			}

			// These two locals serve all four shape blocks. tableItemRefShapeLine is reassigned
			// before each line is built, and mainLineTag is read only on the paths that update an
			// existing shape.
			ITableItemRefShapeLine tableItemRefShapeLine;
			Key16 mainLineTag;
			// Only the Key of the first main-line tag in each single shape is tested, here against
			// 2026. When no single shape matches, a new one is built. Otherwise the else branch
			// retags and extends an existing shape.
			if (!myShape.SingleShapes.Any(a => a.GetAllMainLineTags().FirstOrDefault().Key == 2026))
			{
				// The new single shape is created under myShape, which the lookup above has
				// already made non-null.
				ISingleShape singleShape = shapeData.AddGraphicsPrimShape(myShape);
				IShapeElement item = singleShape.ShapeElement();
				// A control point is added with two strings from GemStrFunc.fnGemStr (44835 and
				// 44836), and ShapeInputType is set from the integer 47. The Direction string from
				// 74527 is also used for the second shape.
				singleShape.AddSpecificControlPoint(GemStrFunc.fnGemStr(44835), GemStrFunc.fnGemStr(44836));
				singleShape.ShapeInputType = (ShapeInputType)47;
				singleShape.Direction = GemStrFunc.fnGemStr(74527);
				// A second ShapeElement() call supplies the element that receives the mirror type
				// and tag settings.
				IShapeElement shapeElement = singleShape.ShapeElement();
				shapeElement.MirrorType = 0;
				// The tag order matters: the existence checks in this method read only the first
				// tag, and here that is 2021, followed by 2002 and six tags in the 85xx range. The
				// update branch writes only those six 85xx tags.
				shapeElement.SetMainLineTags(new Key16[] { new Key16((ushort)2021), new Key16((ushort)2002), new Key16((ushort)8560), new Key16((ushort)8563), new Key16((ushort)8561), new Key16((ushort)8562), new Key16((ushort)8541), new Key16((ushort)8510) });
				ITableRefShapeLine tableRefShapeLine1 = singleShape.TableShapeLine;
				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)9;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 1;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 12.66999969482422;
				tableItemRefShapeLine.Key16 = new Key16(8181);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 2;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8182);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.GetKey8LineDataLine().LineType = 2;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 3;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 14.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8183);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 4;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 15.13000011444092;
				tableItemRefShapeLine.Key16 = new Key16(8184);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)4;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 5;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 12.17000007629395;
				tableItemRefShapeLine.Key16 = new Key16(8191);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)3;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 6;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 15.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8192);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 7;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 16.13000106811523;
				tableItemRefShapeLine.Key16 = new Key16(8193);
				tableRefShapeLine1.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine1.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 8;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.17000007629395;
				tableItemRefShapeLine.Key16 = new Key16(8194);
				tableRefShapeLine1.Add(tableItemRefShapeLine);
			}
			else
			{
				// The shape is chosen by the whole first tag, compared with Key16(8181) through
				// the == operator, not by the key 2026 that the branch condition tested. Only the
				// first tag of each single shape is considered.
				ISingleShape singleShape1 = myShape.SingleShapes.FirstOrDefault(a => a.GetAllMainLineTags().FirstOrDefault() == new Key16(8181));
				IShapeElement shapeElement1 = singleShape1.ShapeElement();
				mainLineTag = shapeElement1.GetAllMainLineTags().FirstOrDefault();
				shapeElement1.SetMainLineTagType(new Key16(8181), mainLineTag, false);
				shapeElement1.SetMainLineTagType(new Key16(8182), mainLineTag, false);
				shapeElement1.SetMainLineTagType(new Key16(8183), mainLineTag, false);
				shapeElement1.SetMainLineTagType(new Key16(8184), mainLineTag, false);
				// The tag list is replaced by the six 85xx tags, in the same order the create path
				// uses after its two leading tags. Any tags the element had before are not kept in
				// this call's argument.
				shapeElement1.SetMainLineTags(new Key16[] { new Key16((ushort)8560), new Key16((ushort)8563), new Key16((ushort)8561), new Key16((ushort)8562), new Key16((ushort)8541), new Key16((ushort)8510) });
				// The eight lines added from here on are field-for-field the same as in the create
				// path: same curve types, locations, Y2 values, DxMin values and keys 8181–8194. A
				// change to either copy has to be made in both, or the two paths will produce
				// different shapes.
				ITableRefShapeLine tableRefShapeLine2 = singleShape1.TableShapeLine;
				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)9;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 1;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 12.66999969482422;
				tableItemRefShapeLine.Key16 = new Key16(8181);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 2;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8182);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.GetKey8LineDataLine().LineType = 2;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 3;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 14.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8183);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 4;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 15.13000011444092;
				tableItemRefShapeLine.Key16 = new Key16(8184);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)4;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 5;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 12.17000007629395;
				tableItemRefShapeLine.Key16 = new Key16(8191);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)3;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 6;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 15.130000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8192);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 7;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 16.13000106811523;
				tableItemRefShapeLine.Key16 = new Key16(8193);
				tableRefShapeLine2.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine2.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 8;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.17000007629395;
				tableItemRefShapeLine.Key16 = new Key16(8194);
				tableRefShapeLine2.Add(tableItemRefShapeLine);
			}
			// The second shape is tested against key 2025 in the same way. It runs whichever
			// branch the first shape took, because the two checks are independent.
			if (!myShape.SingleShapes.Any(a => a.GetAllMainLineTags().FirstOrDefault().Key == 2025))
			{
				// The new shape gets the same input type 47 and direction string as the first. Its
				// control point uses the strings for 44839 and 44840.
				ISingleShape singleShape2 = shapeData.AddGraphicsPrimShape(myShape);
				IShapeElement item1 = singleShape2.ShapeElement();
				singleShape2.AddSpecificControlPoint(GemStrFunc.fnGemStr(44839), GemStrFunc.fnGemStr(44840));
				singleShape2.ShapeInputType = (ShapeInputType)47;
				singleShape2.Direction = GemStrFunc.fnGemStr(74527);
				IShapeElement shapeElement2 = singleShape2.ShapeElement();
				shapeElement2.MirrorType = 0;
				// The tag list starts with 2037 and 2004 here, followed by six tags that are the
				// first shape's 85xx tags shifted: 8570–8573 instead of 8560–8563, 8543 instead of
				// 8541, and 8512 instead of 8510.
				shapeElement2.SetMainLineTags(new Key16[] { new Key16((ushort)2037), new Key16((ushort)2004), new Key16((ushort)8570), new Key16((ushort)8573), new Key16((ushort)8571), new Key16((ushort)8572), new Key16((ushort)8543), new Key16((ushort)8512) });
				// This table receives eight lines with the same curve types, locations and Y2
				// values as the first shape. Their keys are 8197–8200 and 8207–8210, which is 16
				// above the first shape's keys (8181 + 16 = 8197).
				ITableRefShapeLine tableRefShapeLine3 = singleShape2.TableShapeLine;
				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)9;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 1;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.680000305175781;
				tableItemRefShapeLine.Key16 = new Key16(8197);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 2;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 14.140000343322754;
				tableItemRefShapeLine.Key16 = new Key16(8198);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.GetKey8LineDataLine().LineType = 2;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 3;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 15.13000011444092;
				tableItemRefShapeLine.Key16 = new Key16(8199);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.RadiusX = 0;
				tableItemRefShapeLine.RadiusY = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 4;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 16.14000129699707;
				tableItemRefShapeLine.Key16 = new Key16(8200);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)4;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 5;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 13.180000305175779;
				tableItemRefShapeLine.Key16 = new Key16(8207);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)3;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 6;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 16.14000129699707;
				tableItemRefShapeLine.Key16 = new Key16(8208);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 25;
				tableItemRefShapeLine.LineNumber = 7;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 17.14000129699707;
				tableItemRefShapeLine.Key16 = new Key16(8209);
				tableRefShapeLine3.Add(tableItemRefShapeLine);

				tableItemRefShapeLine = tableRefShapeLine3.AddTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
				tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
				tableItemRefShapeLine.Length = 0;
				tableItemRefShapeLine.Height = 0;
				tableItemRefShapeLine.Angle = 0;
				tableItemRefShapeLine.CurveAngle = 0;
				tableItemRefShapeLine.X2 = 1;
				tableItemRefShapeLine.Y2 = 12;
				tableItemRefShapeLine.LineNumber = 8;
				tableItemRefShapeLine.ShapeMainLineType = 0;
				tableItemRefShapeLine.DxMin = 14.18000030517578;
				tableItemRefShapeLine.Key16 = new Key16(8210);
				tableRefShapeLine3.Add(tableItemRefShapeLine);
				// Returning here means the update code that follows runs only when a single shape
				// with first key 2025 already existed. A newly built second shape therefore never
				// gets retagged in the same call.
				return;
			}
			// The existing second shape is picked by its whole first tag, Key16(8197), just as the
			// first shape is picked by 8181.
			ISingleShape singleShape3 = myShape.SingleShapes.FirstOrDefault(a => a.GetAllMainLineTags().FirstOrDefault() == new Key16(8197));
			IShapeElement shapeElement3 = singleShape3.ShapeElement();
			mainLineTag = shapeElement3.GetAllMainLineTags().FirstOrDefault();
			shapeElement3.SetMainLineTagType(new Key16(8197), mainLineTag, false);
			shapeElement3.SetMainLineTagType(new Key16(8198), mainLineTag, false);
			shapeElement3.SetMainLineTagType(new Key16(8199), mainLineTag, false);
			shapeElement3.SetMainLineTagType(new Key16(8200), mainLineTag, false);
			// As in the first shape's update, only the six shifted 85xx tags are written, so the
			// leading 2037 and 2004 from the create path are left out.
			shapeElement3.SetMainLineTags(new Key16[] { new Key16((ushort)8570), new Key16((ushort)8573), new Key16((ushort)8571), new Key16((ushort)8572), new Key16((ushort)8543), new Key16((ushort)8512) });
			// The eight lines from here to the end of the method match the second shape's create
			// path value for value, using keys 8197–8200 and 8207–8210.
			ITableRefShapeLine tableRefShapeLine4 = singleShape3.TableShapeLine;
			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)9;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.RadiusX = 0;
			tableItemRefShapeLine.RadiusY = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 12;
			tableItemRefShapeLine.LineNumber = 1;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 13.680000305175781;
			tableItemRefShapeLine.Key16 = new Key16(8197);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.RadiusX = 0;
			tableItemRefShapeLine.RadiusY = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 25;
			tableItemRefShapeLine.LineNumber = 2;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 14.140000343322754;
			tableItemRefShapeLine.Key16 = new Key16(8198);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
			tableItemRefShapeLine.GetKey8LineDataLine().LineType = 2;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 25;
			tableItemRefShapeLine.LineNumber = 3;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 15.13000011444092;
			tableItemRefShapeLine.Key16 = new Key16(8199);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)32;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.RadiusX = 0;
			tableItemRefShapeLine.RadiusY = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 12;
			tableItemRefShapeLine.LineNumber = 4;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 16.14000129699707;
			tableItemRefShapeLine.Key16 = new Key16(8200);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
			tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)4;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 12;
			tableItemRefShapeLine.LineNumber = 5;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 13.180000305175779;
			tableItemRefShapeLine.Key16 = new Key16(8207);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
			tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)3;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 25;
			tableItemRefShapeLine.LineNumber = 6;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 16.14000129699707;
			tableItemRefShapeLine.Key16 = new Key16(8208);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
			tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 25;
			tableItemRefShapeLine.LineNumber = 7;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 17.14000129699707;
			tableItemRefShapeLine.Key16 = new Key16(8209);
			tableRefShapeLine4.Add(tableItemRefShapeLine);

			// The last line uses location 1, Y2 12, DxMin 14.18 and key 8210. The method ends
			// after it is added to the second shape's table.
			tableItemRefShapeLine = tableRefShapeLine4.AddTableItemRefShapeLine();
			tableItemRefShapeLine.ShapeCurveTypeForMainLine = 0;
			tableItemRefShapeLine.LineLocationForMainLine = (Lanvemex.Components.Data.PatternData.Shape.LineLocation)1;
			tableItemRefShapeLine.Length = 0;
			tableItemRefShapeLine.Height = 0;
			tableItemRefShapeLine.Angle = 0;
			tableItemRefShapeLine.CurveAngle = 0;
			tableItemRefShapeLine.X2 = 1;
			tableItemRefShapeLine.Y2 = 12;
			tableItemRefShapeLine.LineNumber = 8;
			tableItemRefShapeLine.ShapeMainLineType = 0;
			tableItemRefShapeLine.DxMin = 14.18000030517578;
			tableItemRefShapeLine.Key16 = new Key16(8210);
			tableRefShapeLine4.Add(tableItemRefShapeLine);
		}
	}
}
