/*
 * Fills an IShapeData with one fixed template: seventeen reference measurements, a chain of
 * formula items built on them, a dimensioning table, a grading-point table, a fabric-piece table,
 * rapid-prototyping metadata, and four single shapes of lines and marks under one shape size. All
 * the work happens in SetTemplateData. It uses the factories on shapeData, or on a table it made,
 * to create each item, fills the item and then adds it to the matching collection. Tables and
 * formulas are appended on every call. The metadata entry, the shape size and each single shape
 * are looked up first and created only when missing. One Guid is shared by all size-specific
 * entries and is also the SizeType of the shape size that receives the shapes.
 */
namespace Lanvemex.Components.Data.Templates
{
	using Lanvemex.Components.Data.PatternData;

	using Lanvemex.Components.Data.PatternData.Shape;

	using Lanvemex.Components.Data.PatternData.Tables;

	using System;

	using System.Collections.Generic;

	using System.Linq;

	/// <summary>
	/// Implements ITelrozoTemplateSetter without any fields, so every effect of a call ends up in
	/// the IShapeData passed in. Two calls on one instance therefore behave exactly like calls on
	/// two separate instances.
	/// </summary>
	public sealed class TelrozoTemplateSetter78basicData : ITelrozoTemplateSetter
	{

		/// <summary>
		/// Empty parameterless constructor: nothing needs to be prepared before SetTemplateData is
		/// called.
		/// </summary>
		public TelrozoTemplateSetter78basicData()

		{
		}

		/// <summary>
		/// Writes the whole template in a fixed order: measurements, formulas, dimensions, grading
		/// points, fabric pieces, metadata, then the shape size and its four shapes. shapeData must
		/// not be null, because the first statement already calls a method on it. A second call
		/// appends another copy of every table and formula row. It also appends the thirty metadata
		/// keys again. It finds the existing size and shapes again and adds a further set of lines
		/// and marks to them.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Assigned near the end, once a size whose SizeType equals the shared Guid has been
			// found or added. All four single-shape sections after that attach to or extend shapes
			// of this one size.
			IShapeSize shapeSizeBs_0;

			// Holds either the entry returned by GetShapeMetaDataByGid or a freshly built
			// CustomMetaData. It is declared here so that both paths can end in the same
			// SetShapeMetaDataByGid call.
			CustomMetaData customMetaDataBs_0;

			{
				// One measurement table collects all seventeen rows built in the nested blocks. It
				// is added to shapeData only after its last row, so MeasurementAndFormula receives
				// it already complete.
				ITableRefMeasurement refMeasurementBs_0 = shapeData.CreateRefMeasurement();
				{
					// Every row follows the same pattern: a controlling flag, a shared measurement
					// index, a shared pattern-construction flag, a string key that the formula
					// texts name in square brackets, and exactly one size-specific length.
					ITableItemRefMeasurement itemRefMeasurementBs_0 = refMeasurementBs_0.CreateItemRefMeasurement();
					// IsControlling differs on every row: SystemSettel59 here, then SystemSettel65
					// up to SystemSettel95 in steps of two. MeasurementIndex and
					// IsPatternConstruction are identical on all seventeen rows.
					itemRefMeasurementBs_0.IsControlling = SystemSettel.SystemSettel59;
					itemRefMeasurementBs_0.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					// SystemSettel63 is also the IsPatternConstruction value of every formula item
					// added later, so measurements and formulas carry the same setting.
					itemRefMeasurementBs_0.IsPatternConstruction = SystemSettel.SystemSettel63;
					// The M108 formula text names this key as [M0.M1]. Renaming the key leaves
					// that text unchanged.
					itemRefMeasurementBs_0.MeasurementKey = "M1";
					{
						// The size-specific entry comes from the row itself and is filled before
						// it is added to the row's Items, so the row enters the table with its
						// length already attached.
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_0 = itemRefMeasurementBs_0.CreateSizeSpecificMeasurementOrFormulaData();
						// Every size-specific entry in this method, for measurements, formulas and
						// dimensions, carries this same Guid. The method also uses it later as the
						// SizeType when it finds or adds the shape size.
						sizeSpecificMeasurementOrFormulaDataCs_0.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						// Lengths follow the even SystemSettel values 64 to 96, one per row, each
						// paired with the odd IsControlling value of its own row.
						sizeSpecificMeasurementOrFormulaDataCs_0.LengthInCm = SystemSettel.SystemSettel64;
						itemRefMeasurementBs_0.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_0);
					}

					// A row is added to the table only after its length entry is in place. The
					// other sixteen rows repeat this order.
					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_0);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_1 = refMeasurementBs_0.CreateItemRefMeasurement();
					// From this row onward, the IsControlling values continue at SystemSettel65
					// and rise by two per row, each row getting its own value.
					itemRefMeasurementBs_1.IsControlling = SystemSettel.SystemSettel65;
					itemRefMeasurementBs_1.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_1.IsPatternConstruction = SystemSettel.SystemSettel63;
					// The M109 formula names this key as [M0.M2]. In the template, M2 plays the
					// part that M1 plays in M108.
					itemRefMeasurementBs_1.MeasurementKey = "M2";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_1 = itemRefMeasurementBs_1.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_1.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						// Second length, SystemSettel66, continuing the even-numbered sequence
						// that started at SystemSettel64.
						sizeSpecificMeasurementOrFormulaDataCs_1.LengthInCm = SystemSettel.SystemSettel66;
						itemRefMeasurementBs_1.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_1);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_1);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_2 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_2.IsControlling = SystemSettel.SystemSettel67;
					itemRefMeasurementBs_2.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_2.IsPatternConstruction = SystemSettel.SystemSettel63;
					// No formula text in this method names M4. It is still registered with its own
					// flag and length like the others.
					itemRefMeasurementBs_2.MeasurementKey = "M4";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_2 = itemRefMeasurementBs_2.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_2.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_2.LengthInCm = SystemSettel.SystemSettel68;
						itemRefMeasurementBs_2.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_2);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_2);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_3 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_3.IsControlling = SystemSettel.SystemSettel69;
					itemRefMeasurementBs_3.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_3.IsPatternConstruction = SystemSettel.SystemSettel63;
					// The M108 formula subtracts this key as [M0.M12]. The formula multiplies M1
					// by two but takes M12 only once.
					itemRefMeasurementBs_3.MeasurementKey = "M12";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_3 = itemRefMeasurementBs_3.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_3.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_3.LengthInCm = SystemSettel.SystemSettel70;
						itemRefMeasurementBs_3.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_3);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_3);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_4 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_4.IsControlling = SystemSettel.SystemSettel71;
					itemRefMeasurementBs_4.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_4.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M13 appears twice in each of the six k(...) formulas M111 to M116 and in
					// M117, in the term M13 - (M13 + M17)/3.5.
					itemRefMeasurementBs_4.MeasurementKey = "M13";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_4 = itemRefMeasurementBs_4.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_4.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_4.LengthInCm = SystemSettel.SystemSettel72;
						itemRefMeasurementBs_4.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_4);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_4);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_5 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_5.IsControlling = SystemSettel.SystemSettel73;
					itemRefMeasurementBs_5.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_5.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M14 has no formula text referring to it in this method.
					itemRefMeasurementBs_5.MeasurementKey = "M14";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_5 = itemRefMeasurementBs_5.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_5.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_5.LengthInCm = SystemSettel.SystemSettel74;
						itemRefMeasurementBs_5.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_5);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_5);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_6 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_6.IsControlling = SystemSettel.SystemSettel75;
					itemRefMeasurementBs_6.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_6.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M16 has no formula text referring to it in this method.
					itemRefMeasurementBs_6.MeasurementKey = "M16";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_6 = itemRefMeasurementBs_6.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_6.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_6.LengthInCm = SystemSettel.SystemSettel76;
						itemRefMeasurementBs_6.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_6);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_6);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_7 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_7.IsControlling = SystemSettel.SystemSettel77;
					itemRefMeasurementBs_7.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_7.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M17 is the second summand in (M13 + M17)/3.5. With M13 = 70 and M17 = 35
					// that part is 105/3.5 = 30.
					itemRefMeasurementBs_7.MeasurementKey = "M17";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_7 = itemRefMeasurementBs_7.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_7.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_7.LengthInCm = SystemSettel.SystemSettel78;
						itemRefMeasurementBs_7.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_7);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_7);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_8 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_8.IsControlling = SystemSettel.SystemSettel79;
					itemRefMeasurementBs_8.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_8.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M18 is used by all three square-root formulas M118 to M120 and in the
					// threshold and final sum of M121 and M122.
					itemRefMeasurementBs_8.MeasurementKey = "M18";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_8 = itemRefMeasurementBs_8.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_8.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_8.LengthInCm = SystemSettel.SystemSettel80;
						itemRefMeasurementBs_8.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_8);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_8);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_9 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_9.IsControlling = SystemSettel.SystemSettel81;
					itemRefMeasurementBs_9.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_9.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M19 has no formula text referring to it in this method.
					itemRefMeasurementBs_9.MeasurementKey = "M19";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_9 = itemRefMeasurementBs_9.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_9.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_9.LengthInCm = SystemSettel.SystemSettel82;
						itemRefMeasurementBs_9.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_9);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_9);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_10 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_10.IsControlling = SystemSettel.SystemSettel83;
					itemRefMeasurementBs_10.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_10.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M20 is a factor in M118 to M120 and part of the (M20 + M21 + M18)/4 - 30
					// threshold in M121 and M122.
					itemRefMeasurementBs_10.MeasurementKey = "M20";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_10 = itemRefMeasurementBs_10.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_10.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_10.LengthInCm = SystemSettel.SystemSettel84;
						itemRefMeasurementBs_10.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_10);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_10);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_11 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_11.IsControlling = SystemSettel.SystemSettel85;
					itemRefMeasurementBs_11.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_11.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M21 appears both as [M0.M21] in M109 and as [M21] inside the M121 and M122
					// thresholds.
					itemRefMeasurementBs_11.MeasurementKey = "M21";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_11 = itemRefMeasurementBs_11.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_11.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_11.LengthInCm = SystemSettel.SystemSettel86;
						itemRefMeasurementBs_11.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_11);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_11);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_12 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_12.IsControlling = SystemSettel.SystemSettel87;
					itemRefMeasurementBs_12.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_12.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M22 multiplies the first part under each square root in M118 to M120.
					itemRefMeasurementBs_12.MeasurementKey = "M22";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_12 = itemRefMeasurementBs_12.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_12.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_12.LengthInCm = SystemSettel.SystemSettel88;
						itemRefMeasurementBs_12.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_12);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_12);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_13 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_13.IsControlling = SystemSettel.SystemSettel89;
					itemRefMeasurementBs_13.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_13.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M23 has no formula text referring to it in this method.
					itemRefMeasurementBs_13.MeasurementKey = "M23";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_13 = itemRefMeasurementBs_13.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_13.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_13.LengthInCm = SystemSettel.SystemSettel90;
						itemRefMeasurementBs_13.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_13);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_13);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_14 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_14.IsControlling = SystemSettel.SystemSettel91;
					itemRefMeasurementBs_14.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_14.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M24 has no formula text referring to it in this method.
					itemRefMeasurementBs_14.MeasurementKey = "M24";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_14 = itemRefMeasurementBs_14.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_14.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_14.LengthInCm = SystemSettel.SystemSettel92;
						itemRefMeasurementBs_14.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_14);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_14);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_15 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_15.IsControlling = SystemSettel.SystemSettel93;
					itemRefMeasurementBs_15.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_15.IsPatternConstruction = SystemSettel.SystemSettel63;
					// M25 is the value that M121 compares against three thresholds. M122 uses M25
					// - M18 for its own comparisons.
					itemRefMeasurementBs_15.MeasurementKey = "M25";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_15 = itemRefMeasurementBs_15.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_15.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_15.LengthInCm = SystemSettel.SystemSettel94;
						itemRefMeasurementBs_15.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_15);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_15);
				}

				{
					ITableItemRefMeasurement itemRefMeasurementBs_16 = refMeasurementBs_0.CreateItemRefMeasurement();
					itemRefMeasurementBs_16.IsControlling = SystemSettel.SystemSettel95;
					itemRefMeasurementBs_16.MeasurementIndex = X.TelrozoTempMdlCsRes_001;
					itemRefMeasurementBs_16.IsPatternConstruction = SystemSettel.SystemSettel63;
					// Last of the seventeen rows. M26 has no formula text referring to it here.
					itemRefMeasurementBs_16.MeasurementKey = "M26";
					{
						ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_16 = itemRefMeasurementBs_16.CreateSizeSpecificMeasurementOrFormulaData();
						sizeSpecificMeasurementOrFormulaDataCs_16.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						sizeSpecificMeasurementOrFormulaDataCs_16.LengthInCm = SystemSettel.SystemSettel96;
						itemRefMeasurementBs_16.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_16);
					}

					refMeasurementBs_0.Items.Add(itemRefMeasurementBs_16);
				}

				// The measurement table goes into MeasurementAndFormula. The formula items below
				// are added one at a time to shapeData.Formula.
				shapeData.MeasurementAndFormula.Items.Add(refMeasurementBs_0);
			}

			{
				// Each formula section creates its own formula table only to obtain one item from
				// it. Only that item is added to shapeData.Formula; the table object is not kept.
				ITableItemRefFormula itemRefFormulaBs_0 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// A dependency reference pairs one SystemSettel value with a Key16. The ushort
					// cast keeps only the low sixteen bits of a wider non-constant value, so 70000
					// would become 4464.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_0 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel179, new Key16((ushort)X.TelrozoTempMdlCsRes_022));

					// All three references of this formula use the same Key16 value and differ
					// only in their first argument, SystemSettel179 to SystemSettel181.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_1 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel180, new Key16((ushort)X.TelrozoTempMdlCsRes_022));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_2 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel181, new Key16((ushort)X.TelrozoTempMdlCsRes_022));
					// The references are passed as one array in declaration order.
					itemRefFormulaBs_0.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_0,
						usedMeasurementOrFormulaReferenceCs_1,
						usedMeasurementOrFormulaReferenceCs_2
					});
				}

				// Taken as plain arithmetic, M1 = 50 and M12 = 30 give 2*50 - 30 + 10 = 80. The
				// M0. prefix is part of the reference text as written.
				itemRefFormulaBs_0.FormulaValue = "=2*[M0.M1]-[M0.M12]+10";
				itemRefFormulaBs_0.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M108 is the key that the M110 formula reads back as [M108.F].
				itemRefFormulaBs_0.MeasurementKey = "M108";
				{
					// Like the measurement rows, each formula item gets one size-specific length
					// tied to the shared Guid, here SystemSettel182.
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_17 = itemRefFormulaBs_0.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_17.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_17.LengthInCm = SystemSettel.SystemSettel182;
					itemRefFormulaBs_0.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_17);
				}

				// Added straight to shapeData.Formula, so every formula item sits in that one
				// collection in the order this method adds them.
				shapeData.Formula.Items.Add(itemRefFormulaBs_0);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_1 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Only one dependency reference is registered for M109, keyed with
					// X.TelrozoTempMdlCsRes_031.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_3 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel183, new Key16((ushort)X.TelrozoTempMdlCsRes_031));
					itemRefFormulaBs_1.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_3
					});
				}

				// Same form as M108, using M2 and M21. With M2 = 45 and M21 = 40 the result is
				// 2*45 - 40 + 10 = 60.
				itemRefFormulaBs_1.FormulaValue = "=2*[M0.M2]-[M0.M21]+10";
				itemRefFormulaBs_1.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M109 feeds M118, the first of the three square-root formulas, together with
				// M110.
				itemRefFormulaBs_1.MeasurementKey = "M109";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_18 = itemRefFormulaBs_1.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_18.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					// The formula lengths continue in their own range, SystemSettel182, 184, 187
					// and onward, separate from the measurement lengths.
					sizeSpecificMeasurementOrFormulaDataCs_18.LengthInCm = SystemSettel.SystemSettel184;
					itemRefFormulaBs_1.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_18);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_1);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_2 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references, SystemSettel185 and SystemSettel186, both keyed with
					// X.TelrozoTempMdlCsRes_043.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_4 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel185, new Key16((ushort)X.TelrozoTempMdlCsRes_043));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_5 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel186, new Key16((ushort)X.TelrozoTempMdlCsRes_043));
					itemRefFormulaBs_2.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_4,
						usedMeasurementOrFormulaReferenceCs_5
					});
				}

				// Doubles the value read as [M108.F]. With M108 at 80, as in the example above,
				// M110 becomes 160.
				itemRefFormulaBs_2.FormulaValue = "=[M108.F]*2";
				itemRefFormulaBs_2.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M110 is read by M118, M119 and M122. It is also the MeasurementKey of a
				// dimensioning row further down.
				itemRefFormulaBs_2.MeasurementKey = "M110";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_19 = itemRefFormulaBs_2.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_19.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_19.LengthInCm = SystemSettel.SystemSettel187;
					itemRefFormulaBs_2.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_19);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_2);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_3 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references, SystemSettel188 and SystemSettel189, keyed with
					// X.TelrozoTempMdlCsRes_055.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_6 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel188, new Key16((ushort)X.TelrozoTempMdlCsRes_055));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_7 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel189, new Key16((ushort)X.TelrozoTempMdlCsRes_055));
					itemRefFormulaBs_3.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_6,
						usedMeasurementOrFormulaReferenceCs_7
					});
				}

				// The inner term M13 - (M13 + M17)/3.5 with M13 = 70 and M17 = 35 is 70 - 30 = 40.
				// The k(FB) prefix is part of the stored text and is not evaluated in this code.
				itemRefFormulaBs_3.FormulaValue = "=k(FB)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_3.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M111 is used by M118 to M120, in particular as the subtracted last term of each.
				// It is also a threshold in M122 and the key of a dimensioning row.
				itemRefFormulaBs_3.MeasurementKey = "M111";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_20 = itemRefFormulaBs_3.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_20.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_20.LengthInCm = SystemSettel.SystemSettel190;
					itemRefFormulaBs_3.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_20);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_3);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_4 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_070.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_8 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel191, new Key16((ushort)X.TelrozoTempMdlCsRes_070));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_9 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel192, new Key16((ushort)X.TelrozoTempMdlCsRes_070));
					itemRefFormulaBs_4.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_8,
						usedMeasurementOrFormulaReferenceCs_9
					});
				}

				// Same inner term as M111, which again comes to 40 for M13 = 70 and M17 = 35, but
				// stored under the k(TW/2B) prefix.
				itemRefFormulaBs_4.FormulaValue = "=k(TW/2B)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_4.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M112 is read only by M120 in this method.
				itemRefFormulaBs_4.MeasurementKey = "M112";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_21 = itemRefFormulaBs_4.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_21.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_21.LengthInCm = SystemSettel.SystemSettel193;
					itemRefFormulaBs_4.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_21);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_4);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_5 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_088.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_10 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel194, new Key16((ushort)X.TelrozoTempMdlCsRes_088));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_11 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel195, new Key16((ushort)X.TelrozoTempMdlCsRes_088));
					itemRefFormulaBs_5.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_10,
						usedMeasurementOrFormulaReferenceCs_11
					});
				}

				// Third prefix variant, k(FB/M), over the same inner term as M111 and M112.
				itemRefFormulaBs_5.FormulaValue = "=k(FB/M)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_5.IsPatternConstruction = SystemSettel.SystemSettel63;
				// No formula text here names M113.
				itemRefFormulaBs_5.MeasurementKey = "M113";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_22 = itemRefFormulaBs_5.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_22.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_22.LengthInCm = SystemSettel.SystemSettel196;
					itemRefFormulaBs_5.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_22);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_5);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_6 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_101.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_12 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel197, new Key16((ushort)X.TelrozoTempMdlCsRes_101));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_13 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel198, new Key16((ushort)X.TelrozoTempMdlCsRes_101));
					itemRefFormulaBs_6.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_12,
						usedMeasurementOrFormulaReferenceCs_13
					});
				}

				// Text identical to M111's. Only the key, the dependency references and the length
				// entry differ.
				itemRefFormulaBs_6.FormulaValue = "=k(FB)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_6.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M114 is also the MeasurementKey of a dimensioning row below.
				itemRefFormulaBs_6.MeasurementKey = "M114";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_23 = itemRefFormulaBs_6.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_23.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_23.LengthInCm = SystemSettel.SystemSettel199;
					itemRefFormulaBs_6.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_23);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_6);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_7 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_116.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_14 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel200, new Key16((ushort)X.TelrozoTempMdlCsRes_116));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_15 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel201, new Key16((ushort)X.TelrozoTempMdlCsRes_116));
					itemRefFormulaBs_7.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_14,
						usedMeasurementOrFormulaReferenceCs_15
					});
				}

				// Text identical to M112's, stored under key M115, which a dimensioning row also
				// uses.
				itemRefFormulaBs_7.FormulaValue = "=k(TW/2B)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_7.IsPatternConstruction = SystemSettel.SystemSettel63;
				itemRefFormulaBs_7.MeasurementKey = "M115";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_24 = itemRefFormulaBs_7.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_24.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_24.LengthInCm = SystemSettel.SystemSettel202;
					itemRefFormulaBs_7.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_24);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_7);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_8 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_134.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_16 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel203, new Key16((ushort)X.TelrozoTempMdlCsRes_134));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_17 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel204, new Key16((ushort)X.TelrozoTempMdlCsRes_134));
					itemRefFormulaBs_8.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_16,
						usedMeasurementOrFormulaReferenceCs_17
					});
				}

				// Text identical to M113's, stored under key M116.
				itemRefFormulaBs_8.FormulaValue = "=k(FB/M)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_8.IsPatternConstruction = SystemSettel.SystemSettel63;
				itemRefFormulaBs_8.MeasurementKey = "M116";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_25 = itemRefFormulaBs_8.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_25.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_25.LengthInCm = SystemSettel.SystemSettel205;
					itemRefFormulaBs_8.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_25);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_8);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_9 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Two references keyed with X.TelrozoTempMdlCsRes_153.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_18 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel206, new Key16((ushort)X.TelrozoTempMdlCsRes_153));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_19 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel207, new Key16((ushort)X.TelrozoTempMdlCsRes_153));
					itemRefFormulaBs_9.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_18,
						usedMeasurementOrFormulaReferenceCs_19
					});
				}

				// Text identical to M111's and M114's, stored under key M117.
				itemRefFormulaBs_9.FormulaValue = "=k(FB)([M13]-([M13]+[M17])/3.5)";
				itemRefFormulaBs_9.IsPatternConstruction = SystemSettel.SystemSettel63;
				itemRefFormulaBs_9.MeasurementKey = "M117";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_26 = itemRefFormulaBs_9.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_26.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_26.LengthInCm = SystemSettel.SystemSettel208;
					itemRefFormulaBs_9.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_26);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_9);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_10 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Eight references for the first square-root formula, SystemSettel209 to
					// SystemSettel216, all keyed with X.TelrozoTempMdlCsRes_256.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_20 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel209, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_21 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel210, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_22 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel211, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_23 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel212, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_24 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel213, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_25 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel214, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_26 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel215, new Key16((ushort)X.TelrozoTempMdlCsRes_256));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_27 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel216, new Key16((ushort)X.TelrozoTempMdlCsRes_256));
					// All eight are passed together. The array order follows the order in which
					// the references were declared.
					itemRefFormulaBs_10.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_20,
						usedMeasurementOrFormulaReferenceCs_21,
						usedMeasurementOrFormulaReferenceCs_22,
						usedMeasurementOrFormulaReferenceCs_23,
						usedMeasurementOrFormulaReferenceCs_24,
						usedMeasurementOrFormulaReferenceCs_25,
						usedMeasurementOrFormulaReferenceCs_26,
						usedMeasurementOrFormulaReferenceCs_27
					});
				}

				// Worked example with M109 = 40, M110 = 60, M18 = 20, M22 = 10, M20 = 30 and M111
				// = 25. First, abs(40 - 60) = 20, and (20 + 20)*10 = 400. Next, (40 + 60 + 20)/4 -
				// 25 = 5, and (30 + 20)*5 = 250. The result is sqrt(650), about 25.5.
				itemRefFormulaBs_10.FormulaValue = "=sqrt((abs(([M109]-[M110]))+[M18])*[M22]+([M20]+abs([M109]-[M110]))*((([M109]+[M110]+[M18])/4-[M111])))";
				itemRefFormulaBs_10.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M118 is one of the values that M121 chooses between and one of the four that
				// M122 can negate.
				itemRefFormulaBs_10.MeasurementKey = "M118";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_27 = itemRefFormulaBs_10.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_27.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_27.LengthInCm = SystemSettel.SystemSettel217;
					itemRefFormulaBs_10.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_27);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_10);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_11 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Ten references, SystemSettel218 to SystemSettel227, keyed with
					// X.TelrozoTempMdlCsRes_299.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_28 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel218, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_29 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel219, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_30 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel220, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_31 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel221, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_32 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel222, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_33 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel223, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_34 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel224, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_35 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel225, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_36 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel226, new Key16((ushort)X.TelrozoTempMdlCsRes_299));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_37 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel227, new Key16((ushort)X.TelrozoTempMdlCsRes_299));
					itemRefFormulaBs_11.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_28,
						usedMeasurementOrFormulaReferenceCs_29,
						usedMeasurementOrFormulaReferenceCs_30,
						usedMeasurementOrFormulaReferenceCs_31,
						usedMeasurementOrFormulaReferenceCs_32,
						usedMeasurementOrFormulaReferenceCs_33,
						usedMeasurementOrFormulaReferenceCs_34,
						usedMeasurementOrFormulaReferenceCs_35,
						usedMeasurementOrFormulaReferenceCs_36,
						usedMeasurementOrFormulaReferenceCs_37
					});
				}

				// Same form as M118 with M110 and M111 in place of M109 and M110. With M110 = 60,
				// M111 = 25, M18 = 20, M22 = 10 and M20 = 30: (35 + 20)*10 = 550, (60 + 25 + 20)/4
				// - 25 = 1.25, and 65*1.25 = 81.25. The result is sqrt(631.25), about 25.1.
				itemRefFormulaBs_11.FormulaValue = "=sqrt((abs(([M110]-[M111]))+[M18])*[M22]+([M20]+abs([M110]-[M111]))*((([M110]+[M111]+[M18])/4-[M111])))";
				itemRefFormulaBs_11.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M119 is the other value that M121 can select. M122 selects -M119 when M25 - M18
				// reaches M110 but stays below M111.
				itemRefFormulaBs_11.MeasurementKey = "M119";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_28 = itemRefFormulaBs_11.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_28.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_28.LengthInCm = SystemSettel.SystemSettel228;
					itemRefFormulaBs_11.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_28);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_11);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_12 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// These seven locals reuse names from the previous section. That compiles
					// because each braced block is its own scope.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_29 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel229, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_30 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel230, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_31 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel231, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_32 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel232, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_33 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel233, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_34 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel234, new Key16((ushort)X.TelrozoTempMdlCsRes_360));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_35 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel235, new Key16((ushort)X.TelrozoTempMdlCsRes_360));
					itemRefFormulaBs_12.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_29,
						usedMeasurementOrFormulaReferenceCs_30,
						usedMeasurementOrFormulaReferenceCs_31,
						usedMeasurementOrFormulaReferenceCs_32,
						usedMeasurementOrFormulaReferenceCs_33,
						usedMeasurementOrFormulaReferenceCs_34,
						usedMeasurementOrFormulaReferenceCs_35
					});
				}

				// Uses M111 and M112. When M111 equals M112 the abs terms are zero and the formula
				// reduces to sqrt(M18*M22 + M20*((2*M111 + M18)/4 - M111)).
				itemRefFormulaBs_12.FormulaValue = "=sqrt((abs(([M111]-[M112]))+[M18])*[M22]+([M20]+abs([M111]-[M112]))*((([M111]+[M112]+[M18])/4-[M111])))";
				itemRefFormulaBs_12.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M120 is read only by M122, which selects -M120 in one of its branches.
				itemRefFormulaBs_12.MeasurementKey = "M120";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_29 = itemRefFormulaBs_12.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_29.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_29.LengthInCm = SystemSettel.SystemSettel236;
					itemRefFormulaBs_12.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_29);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_12);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_13 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Five references keyed with X.TelrozoTempMdlCsRes_429.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_38 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel237, new Key16((ushort)X.TelrozoTempMdlCsRes_429));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_39 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel238, new Key16((ushort)X.TelrozoTempMdlCsRes_429));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_40 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel239, new Key16((ushort)X.TelrozoTempMdlCsRes_429));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_41 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel240, new Key16((ushort)X.TelrozoTempMdlCsRes_429));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_42 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel241, new Key16((ushort)X.TelrozoTempMdlCsRes_429));
					itemRefFormulaBs_13.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_38,
						usedMeasurementOrFormulaReferenceCs_39,
						usedMeasurementOrFormulaReferenceCs_40,
						usedMeasurementOrFormulaReferenceCs_41,
						usedMeasurementOrFormulaReferenceCs_42
					});
				}

				// The leading minus and the trailing *(-1) cancel, so the result is the value the
				// if chain selects. If M25 is at least M105.F - 30 the result is M118. Otherwise,
				// if M25 is at least M104.F - 30 it is M119. Otherwise M20 = 40, M21 = 44, M18 =
				// 36 give a threshold of 120/4 - 30 = 0: M25 below 0 gives M119, and anything else
				// gives M118.
				itemRefFormulaBs_13.FormulaValue = "=(-if([M25]<([M105.F]-30),if([M25]<([M104.F]-30),if([M25]<((([M20]+[M21]+[M18])/4)-30),[M119],[M118]),[M119]),[M118]))*(-1)";
				itemRefFormulaBs_13.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M121 is also the key of a dimensioning row, and M122 reads it back as -[M121].
				itemRefFormulaBs_13.MeasurementKey = "M121";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_31 = itemRefFormulaBs_13.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_31.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_31.LengthInCm = SystemSettel.SystemSettel242;
					itemRefFormulaBs_13.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_31);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_13);
			}

			{
				ITableItemRefFormula itemRefFormulaBs_15 = shapeData.CreateRefFormula().CreateItemRefFormula();

				{
					// Five references keyed with X.TelrozoTempMdlCsRes_489.
					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_43 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel243, new Key16((ushort)X.TelrozoTempMdlCsRes_489));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_44 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel244, new Key16((ushort)X.TelrozoTempMdlCsRes_489));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_45 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel245, new Key16((ushort)X.TelrozoTempMdlCsRes_489));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_46 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel246, new Key16((ushort)X.TelrozoTempMdlCsRes_489));

					UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReferenceCs_47 = new UsedMeasurementOrFormulaReference(SystemSettel.SystemSettel247, new Key16((ushort)X.TelrozoTempMdlCsRes_489));
					itemRefFormulaBs_15.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference[]
					{
						usedMeasurementOrFormulaReferenceCs_43,
						usedMeasurementOrFormulaReferenceCs_44,
						usedMeasurementOrFormulaReferenceCs_45,
						usedMeasurementOrFormulaReferenceCs_46,
						usedMeasurementOrFormulaReferenceCs_47
					});
				}

				// With d = M25 - M18, the chosen term is -M118 if d < M110, -M119 if d < M111,
				// -M121 if d reaches (M20 + M21 + M18)/4 - 30, and -M120 otherwise. The result is
				// -(term + M18). For example, term -M121 with M121 = 12 and M18 = 36 gives -(-12 +
				// 36) = -24.
				itemRefFormulaBs_15.FormulaValue = "=-((if((([M25]-[M18])>=[M110]),if((([M25]-[M18])>=[M111]),if((([M25]-[M18])>=((([M20]+[M21]+[M18])/4)-30)),-[M121],-[M120]),-[M119]),-[M118]))+[M18])";
				itemRefFormulaBs_15.IsPatternConstruction = SystemSettel.SystemSettel63;
				// M122 is the last formula added, and no other formula text in this method names
				// it.
				itemRefFormulaBs_15.MeasurementKey = "M122";
				{
					ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaDataCs_32 = itemRefFormulaBs_15.CreateSizeSpecificMeasurementOrFormulaData();
					sizeSpecificMeasurementOrFormulaDataCs_32.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
					sizeSpecificMeasurementOrFormulaDataCs_32.LengthInCm = SystemSettel.SystemSettel248;
					itemRefFormulaBs_15.Items.Add(sizeSpecificMeasurementOrFormulaDataCs_32);
				}

				shapeData.Formula.Items.Add(itemRefFormulaBs_15);
			}

			{
				// Eleven dimensioning rows share one table, which joins shapeData.Dimensioning
				// only after the last row has been added.
				ITableRefDimensioning refDimensionsBs_0 = shapeData.CreateRefDimensions();
				{
					// Each row gets an angle, two text ids and a measurement key. It also gets one
					// size-specific entry that carries only the shared Guid, with no length unlike
					// the measurement rows. Finally it gets one or two concrete dimensionings,
					// each naming a from-line, a to-line and a relative point index on each.
					ITableItemRefDimensioning itemRefDimensioningBs_0 = refDimensionsBs_0.CreateItemRefDimensioning();
					// Every dimensioning row uses one of two Angle values,
					// X.TelrozoTempMdlCsRes_486 or X.TelrozoTempMdlCsRes_644.
					itemRefDimensioningBs_0.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_0.DimensioningTextID = SystemSettel.SystemSettel249;
					// M59 is not one of the keys this method defines, unlike M110, M111, M114,
					// M115 and M121 further down.
					itemRefDimensioningBs_0.MeasurementKey = "M59";
					itemRefDimensioningBs_0.MeasurementTextID = X.TelrozoTempMdlCsRes_507;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_0 = itemRefDimensioningBs_0.CreateSizeSpecificDimensioningData();
						// The size-specific dimensioning entry is added before the concrete
						// dimensionings, but into a different list, Items, not
						// ConcreteDimensioning.
						sizeSpecificDimensioningDataCs_0.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_0.Items.Add(sizeSpecificDimensioningDataCs_0);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_0 = itemRefDimensioningBs_0.CreateConcreteDimensioning();
						// In every row with two concrete dimensionings, both share the same
						// ToShapeLine and differ in FromShapeLine and point indices.
						concreteDimensioningDataCs_0.ToShapeLine = SystemSettel.SystemSettel251;
						concreteDimensioningDataCs_0.FromShapeLine = X.TelrozoTempMdlCsRes_428;
						concreteDimensioningDataCs_0.FromRelativePointIndex = SystemSettel.SystemSettel253;
						concreteDimensioningDataCs_0.ToRelativePointIndex = SystemSettel.SystemSettel255;
						itemRefDimensioningBs_0.ConcreteDimensioning.Add(concreteDimensioningDataCs_0);
					}

					{
						// The second concrete entry of this row uses FromRelativePointIndex
						// SystemSettel256. The rows for M98, M111, M42, M121 and M86 also use that
						// value on one of their entries.
						IConcreteDimensioningData concreteDimensioningDataCs_1 = itemRefDimensioningBs_0.CreateConcreteDimensioning();
						concreteDimensioningDataCs_1.ToShapeLine = SystemSettel.SystemSettel251;
						concreteDimensioningDataCs_1.FromShapeLine = X.TelrozoTempMdlCsRes_495;
						concreteDimensioningDataCs_1.FromRelativePointIndex = SystemSettel.SystemSettel256;
						concreteDimensioningDataCs_1.ToRelativePointIndex = SystemSettel.SystemSettel257;
						itemRefDimensioningBs_0.ConcreteDimensioning.Add(concreteDimensioningDataCs_1);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_0);
				}

				{
					// Row for M98, using the second angle value. It keeps its IsFormulaed at the
					// default, like the rows for M59 and M86.
					ITableItemRefDimensioning itemRefDimensioningBs_1 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_1.Angle = X.TelrozoTempMdlCsRes_644;
					itemRefDimensioningBs_1.DimensioningTextID = SystemSettel.SystemSettel259;
					itemRefDimensioningBs_1.MeasurementKey = "M98";
					itemRefDimensioningBs_1.MeasurementTextID = X.TelrozoTempMdlCsRes_665;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_1 = itemRefDimensioningBs_1.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_1.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_1.Items.Add(sizeSpecificDimensioningDataCs_1);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_2 = itemRefDimensioningBs_1.CreateConcreteDimensioning();
						concreteDimensioningDataCs_2.ToShapeLine = SystemSettel.SystemSettel260;
						concreteDimensioningDataCs_2.FromShapeLine = SystemSettel.SystemSettel261;
						concreteDimensioningDataCs_2.FromRelativePointIndex = SystemSettel.SystemSettel263;
						concreteDimensioningDataCs_2.ToRelativePointIndex = SystemSettel.SystemSettel265;
						itemRefDimensioningBs_1.ConcreteDimensioning.Add(concreteDimensioningDataCs_2);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_3 = itemRefDimensioningBs_1.CreateConcreteDimensioning();
						concreteDimensioningDataCs_3.ToShapeLine = SystemSettel.SystemSettel260;
						concreteDimensioningDataCs_3.FromShapeLine = SystemSettel.SystemSettel266;
						concreteDimensioningDataCs_3.FromRelativePointIndex = SystemSettel.SystemSettel256;
						concreteDimensioningDataCs_3.ToRelativePointIndex = SystemSettel.SystemSettel267;
						itemRefDimensioningBs_1.ConcreteDimensioning.Add(concreteDimensioningDataCs_3);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_1);
				}

				{
					ITableItemRefDimensioning itemRefDimensioningBs_2 = refDimensionsBs_0.CreateItemRefDimensioning();
					// IsFormulaed is set on the rows whose keys are M110, M111, M114, M115, M41,
					// M42, M121 and M124, always to SystemSettel269 or SystemSettel276. The rows
					// for M59, M98 and M86 leave it unset.
					itemRefDimensioningBs_2.IsFormulaed = SystemSettel.SystemSettel269;
					itemRefDimensioningBs_2.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_2.DimensioningTextID = SystemSettel.SystemSettel270;
					// This row's key matches the M110 formula above. Rows for formula keys are
					// among those that set IsFormulaed.
					itemRefDimensioningBs_2.MeasurementKey = "M110";
					itemRefDimensioningBs_2.MeasurementTextID = SystemSettel.SystemSettel271;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_2 = itemRefDimensioningBs_2.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_2.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_2.Items.Add(sizeSpecificDimensioningDataCs_2);
					}

					{
						// Both concrete entries of this row point to ToShapeLine SystemSettel272
						// and start from different lines taken from X.
						IConcreteDimensioningData concreteDimensioningDataCs_4 = itemRefDimensioningBs_2.CreateConcreteDimensioning();
						concreteDimensioningDataCs_4.ToShapeLine = SystemSettel.SystemSettel272;
						concreteDimensioningDataCs_4.FromShapeLine = X.TelrozoTempMdlCsRes_593;
						concreteDimensioningDataCs_4.FromRelativePointIndex = X.TelrozoTempMdlCsRes_428;
						concreteDimensioningDataCs_4.ToRelativePointIndex = SystemSettel.SystemSettel253;
						itemRefDimensioningBs_2.ConcreteDimensioning.Add(concreteDimensioningDataCs_4);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_5 = itemRefDimensioningBs_2.CreateConcreteDimensioning();
						concreteDimensioningDataCs_5.ToShapeLine = SystemSettel.SystemSettel272;
						concreteDimensioningDataCs_5.FromShapeLine = X.TelrozoTempMdlCsRes_602;
						concreteDimensioningDataCs_5.FromRelativePointIndex = SystemSettel.SystemSettel273;
						concreteDimensioningDataCs_5.ToRelativePointIndex = SystemSettel.SystemSettel274;
						itemRefDimensioningBs_2.ConcreteDimensioning.Add(concreteDimensioningDataCs_5);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_2);
				}

				{
					// Row for M111, with the second angle value and SystemSettel276 as its
					// IsFormulaed value.
					ITableItemRefDimensioning itemRefDimensioningBs_3 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_3.IsFormulaed = SystemSettel.SystemSettel276;
					itemRefDimensioningBs_3.Angle = X.TelrozoTempMdlCsRes_644;
					itemRefDimensioningBs_3.DimensioningTextID = SystemSettel.SystemSettel277;
					itemRefDimensioningBs_3.MeasurementKey = "M111";
					itemRefDimensioningBs_3.MeasurementTextID = SystemSettel.SystemSettel278;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_3 = itemRefDimensioningBs_3.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_3.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_3.Items.Add(sizeSpecificDimensioningDataCs_3);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_6 = itemRefDimensioningBs_3.CreateConcreteDimensioning();
						concreteDimensioningDataCs_6.ToShapeLine = SystemSettel.SystemSettel279;
						concreteDimensioningDataCs_6.FromShapeLine = X.TelrozoTempMdlCsRes_649;
						concreteDimensioningDataCs_6.FromRelativePointIndex = SystemSettel.SystemSettel263;
						concreteDimensioningDataCs_6.ToRelativePointIndex = SystemSettel.SystemSettel265;
						itemRefDimensioningBs_3.ConcreteDimensioning.Add(concreteDimensioningDataCs_6);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_7 = itemRefDimensioningBs_3.CreateConcreteDimensioning();
						concreteDimensioningDataCs_7.ToShapeLine = SystemSettel.SystemSettel279;
						concreteDimensioningDataCs_7.FromShapeLine = X.TelrozoTempMdlCsRes_656;
						concreteDimensioningDataCs_7.FromRelativePointIndex = SystemSettel.SystemSettel256;
						concreteDimensioningDataCs_7.ToRelativePointIndex = SystemSettel.SystemSettel281;
						itemRefDimensioningBs_3.ConcreteDimensioning.Add(concreteDimensioningDataCs_7);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_3);
				}

				{
					// Row for M86, the only one with a single concrete dimensioning.
					ITableItemRefDimensioning itemRefDimensioningBs_4 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_4.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_4.DimensioningTextID = SystemSettel.SystemSettel282;
					itemRefDimensioningBs_4.MeasurementKey = "M86";
					itemRefDimensioningBs_4.MeasurementTextID = SystemSettel.SystemSettel283;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_4 = itemRefDimensioningBs_4.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_4.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_4.Items.Add(sizeSpecificDimensioningDataCs_4);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_8 = itemRefDimensioningBs_4.CreateConcreteDimensioning();
						concreteDimensioningDataCs_8.ToShapeLine = SystemSettel.SystemSettel284;
						concreteDimensioningDataCs_8.FromShapeLine = SystemSettel.SystemSettel285;
						concreteDimensioningDataCs_8.FromRelativePointIndex = SystemSettel.SystemSettel286;
						concreteDimensioningDataCs_8.ToRelativePointIndex = SystemSettel.SystemSettel287;
						itemRefDimensioningBs_4.ConcreteDimensioning.Add(concreteDimensioningDataCs_8);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_4);
				}

				{
					// Row for M114. It has the same IsFormulaed, angle and DimensioningTextID as
					// the M110 row, but its own MeasurementTextID.
					ITableItemRefDimensioning itemRefDimensioningBs_5 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_5.IsFormulaed = SystemSettel.SystemSettel269;
					itemRefDimensioningBs_5.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_5.DimensioningTextID = SystemSettel.SystemSettel270;
					itemRefDimensioningBs_5.MeasurementKey = "M114";
					itemRefDimensioningBs_5.MeasurementTextID = SystemSettel.SystemSettel292;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_5 = itemRefDimensioningBs_5.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_5.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_5.Items.Add(sizeSpecificDimensioningDataCs_5);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_9 = itemRefDimensioningBs_5.CreateConcreteDimensioning();
						concreteDimensioningDataCs_9.ToShapeLine = SystemSettel.SystemSettel293;
						concreteDimensioningDataCs_9.FromShapeLine = X.TelrozoTempMdlCsRes_599;
						// Here both point indices of the first entry come from different sources:
						// one from X and one from SystemSettel.
						concreteDimensioningDataCs_9.FromRelativePointIndex = X.TelrozoTempMdlCsRes_622;
						concreteDimensioningDataCs_9.ToRelativePointIndex = SystemSettel.SystemSettel286;
						itemRefDimensioningBs_5.ConcreteDimensioning.Add(concreteDimensioningDataCs_9);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_10 = itemRefDimensioningBs_5.CreateConcreteDimensioning();
						concreteDimensioningDataCs_10.ToShapeLine = SystemSettel.SystemSettel293;
						concreteDimensioningDataCs_10.FromShapeLine = X.TelrozoTempMdlCsRes_583;
						concreteDimensioningDataCs_10.FromRelativePointIndex = X.TelrozoTempMdlCsRes_637;
						concreteDimensioningDataCs_10.ToRelativePointIndex = X.TelrozoTempMdlCsRes_625;
						itemRefDimensioningBs_5.ConcreteDimensioning.Add(concreteDimensioningDataCs_10);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_5);
				}

				{
					// Row for M115, with the second angle value.
					ITableItemRefDimensioning itemRefDimensioningBs_6 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_6.IsFormulaed = SystemSettel.SystemSettel276;
					itemRefDimensioningBs_6.Angle = X.TelrozoTempMdlCsRes_644;
					itemRefDimensioningBs_6.DimensioningTextID = SystemSettel.SystemSettel294;
					itemRefDimensioningBs_6.MeasurementKey = "M115";
					itemRefDimensioningBs_6.MeasurementTextID = SystemSettel.SystemSettel295;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_6 = itemRefDimensioningBs_6.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_6.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_6.Items.Add(sizeSpecificDimensioningDataCs_6);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_11 = itemRefDimensioningBs_6.CreateConcreteDimensioning();
						concreteDimensioningDataCs_11.ToShapeLine = SystemSettel.SystemSettel296;
						concreteDimensioningDataCs_11.FromShapeLine = SystemSettel.SystemSettel297;
						concreteDimensioningDataCs_11.FromRelativePointIndex = SystemSettel.SystemSettel287;
						concreteDimensioningDataCs_11.ToRelativePointIndex = SystemSettel.SystemSettel298;
						itemRefDimensioningBs_6.ConcreteDimensioning.Add(concreteDimensioningDataCs_11);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_12 = itemRefDimensioningBs_6.CreateConcreteDimensioning();
						concreteDimensioningDataCs_12.ToShapeLine = SystemSettel.SystemSettel296;
						concreteDimensioningDataCs_12.FromShapeLine = SystemSettel.SystemSettel299;
						concreteDimensioningDataCs_12.FromRelativePointIndex = SystemSettel.SystemSettel286;
						concreteDimensioningDataCs_12.ToRelativePointIndex = SystemSettel.SystemSettel300;
						itemRefDimensioningBs_6.ConcreteDimensioning.Add(concreteDimensioningDataCs_12);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_6);
				}

				{
					// The rows for M41 and M42 share DimensioningTextID SystemSettel301 and the
					// from-lines SystemSettel304 and SystemSettel305. They differ in angle,
					// to-line and MeasurementTextID.
					ITableItemRefDimensioning itemRefDimensioningBs_7 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_7.IsFormulaed = SystemSettel.SystemSettel276;
					itemRefDimensioningBs_7.Angle = X.TelrozoTempMdlCsRes_644;
					itemRefDimensioningBs_7.DimensioningTextID = SystemSettel.SystemSettel301;
					itemRefDimensioningBs_7.MeasurementKey = "M41";
					itemRefDimensioningBs_7.MeasurementTextID = SystemSettel.SystemSettel302;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_7 = itemRefDimensioningBs_7.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_7.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_7.Items.Add(sizeSpecificDimensioningDataCs_7);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_13 = itemRefDimensioningBs_7.CreateConcreteDimensioning();
						concreteDimensioningDataCs_13.ToShapeLine = SystemSettel.SystemSettel303;
						concreteDimensioningDataCs_13.FromShapeLine = SystemSettel.SystemSettel304;
						concreteDimensioningDataCs_13.FromRelativePointIndex = SystemSettel.SystemSettel265;
						concreteDimensioningDataCs_13.ToRelativePointIndex = SystemSettel.SystemSettel253;
						itemRefDimensioningBs_7.ConcreteDimensioning.Add(concreteDimensioningDataCs_13);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_14 = itemRefDimensioningBs_7.CreateConcreteDimensioning();
						concreteDimensioningDataCs_14.ToShapeLine = SystemSettel.SystemSettel303;
						concreteDimensioningDataCs_14.FromShapeLine = SystemSettel.SystemSettel305;
						concreteDimensioningDataCs_14.FromRelativePointIndex = SystemSettel.SystemSettel256;
						concreteDimensioningDataCs_14.ToRelativePointIndex = SystemSettel.SystemSettel255;
						itemRefDimensioningBs_7.ConcreteDimensioning.Add(concreteDimensioningDataCs_14);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_7);
				}

				{
					// Row for M42, which uses the first angle value where M41 uses the second.
					ITableItemRefDimensioning itemRefDimensioningBs_8 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_8.IsFormulaed = SystemSettel.SystemSettel276;
					itemRefDimensioningBs_8.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_8.DimensioningTextID = SystemSettel.SystemSettel301;
					itemRefDimensioningBs_8.MeasurementKey = "M42";
					itemRefDimensioningBs_8.MeasurementTextID = SystemSettel.SystemSettel306;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_8 = itemRefDimensioningBs_8.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_8.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_8.Items.Add(sizeSpecificDimensioningDataCs_8);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_15 = itemRefDimensioningBs_8.CreateConcreteDimensioning();
						concreteDimensioningDataCs_15.ToShapeLine = SystemSettel.SystemSettel307;
						concreteDimensioningDataCs_15.FromShapeLine = SystemSettel.SystemSettel304;
						concreteDimensioningDataCs_15.FromRelativePointIndex = SystemSettel.SystemSettel253;
						concreteDimensioningDataCs_15.ToRelativePointIndex = SystemSettel.SystemSettel265;
						itemRefDimensioningBs_8.ConcreteDimensioning.Add(concreteDimensioningDataCs_15);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_16 = itemRefDimensioningBs_8.CreateConcreteDimensioning();
						concreteDimensioningDataCs_16.ToShapeLine = SystemSettel.SystemSettel307;
						concreteDimensioningDataCs_16.FromShapeLine = SystemSettel.SystemSettel305;
						concreteDimensioningDataCs_16.FromRelativePointIndex = SystemSettel.SystemSettel255;
						concreteDimensioningDataCs_16.ToRelativePointIndex = SystemSettel.SystemSettel256;
						itemRefDimensioningBs_8.ConcreteDimensioning.Add(concreteDimensioningDataCs_16);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_8);
				}

				{
					// Row for M121, the key of the formula that chooses between M118 and M119. It
					// reuses text id SystemSettel301 from the M41 and M42 rows.
					ITableItemRefDimensioning itemRefDimensioningBs_9 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_9.IsFormulaed = SystemSettel.SystemSettel269;
					itemRefDimensioningBs_9.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_9.DimensioningTextID = SystemSettel.SystemSettel301;
					itemRefDimensioningBs_9.MeasurementKey = "M121";
					itemRefDimensioningBs_9.MeasurementTextID = SystemSettel.SystemSettel308;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_9 = itemRefDimensioningBs_9.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_9.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_9.Items.Add(sizeSpecificDimensioningDataCs_9);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_17 = itemRefDimensioningBs_9.CreateConcreteDimensioning();
						concreteDimensioningDataCs_17.ToShapeLine = SystemSettel.SystemSettel309;
						concreteDimensioningDataCs_17.FromShapeLine = SystemSettel.SystemSettel310;
						concreteDimensioningDataCs_17.FromRelativePointIndex = SystemSettel.SystemSettel258;
						concreteDimensioningDataCs_17.ToRelativePointIndex = SystemSettel.SystemSettel253;
						itemRefDimensioningBs_9.ConcreteDimensioning.Add(concreteDimensioningDataCs_17);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_18 = itemRefDimensioningBs_9.CreateConcreteDimensioning();
						concreteDimensioningDataCs_18.ToShapeLine = SystemSettel.SystemSettel309;
						concreteDimensioningDataCs_18.FromShapeLine = SystemSettel.SystemSettel311;
						concreteDimensioningDataCs_18.FromRelativePointIndex = SystemSettel.SystemSettel256;
						concreteDimensioningDataCs_18.ToRelativePointIndex = SystemSettel.SystemSettel255;
						itemRefDimensioningBs_9.ConcreteDimensioning.Add(concreteDimensioningDataCs_18);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_9);
				}

				{
					// Row for M124. That key is not defined by any formula or measurement in this
					// method.
					ITableItemRefDimensioning itemRefDimensioningBs_10 = refDimensionsBs_0.CreateItemRefDimensioning();
					itemRefDimensioningBs_10.IsFormulaed = SystemSettel.SystemSettel276;
					itemRefDimensioningBs_10.Angle = X.TelrozoTempMdlCsRes_486;
					itemRefDimensioningBs_10.DimensioningTextID = SystemSettel.SystemSettel312;
					itemRefDimensioningBs_10.MeasurementKey = "M124";
					itemRefDimensioningBs_10.MeasurementTextID = X.TelrozoTempMdlCsRes_735;
					{
						ISizeSpecificDimensioningData sizeSpecificDimensioningDataCs_10 = itemRefDimensioningBs_10.CreateSizeSpecificDimensioningData();
						sizeSpecificDimensioningDataCs_10.Gid = new Guid("97FA0115EA274528A3AB801056BBADED");
						itemRefDimensioningBs_10.Items.Add(sizeSpecificDimensioningDataCs_10);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_19 = itemRefDimensioningBs_10.CreateConcreteDimensioning();
						concreteDimensioningDataCs_19.ToShapeLine = SystemSettel.SystemSettel313;
						concreteDimensioningDataCs_19.FromShapeLine = SystemSettel.SystemSettel314;
						concreteDimensioningDataCs_19.FromRelativePointIndex = SystemSettel.SystemSettel277;
						concreteDimensioningDataCs_19.ToRelativePointIndex = X.TelrozoTempMdlCsRes_485;
						itemRefDimensioningBs_10.ConcreteDimensioning.Add(concreteDimensioningDataCs_19);
					}

					{
						IConcreteDimensioningData concreteDimensioningDataCs_20 = itemRefDimensioningBs_10.CreateConcreteDimensioning();
						concreteDimensioningDataCs_20.ToShapeLine = SystemSettel.SystemSettel313;
						concreteDimensioningDataCs_20.FromShapeLine = SystemSettel.SystemSettel315;
						concreteDimensioningDataCs_20.FromRelativePointIndex = SystemSettel.SystemSettel316;
						concreteDimensioningDataCs_20.ToRelativePointIndex = SystemSettel.SystemSettel308;
						itemRefDimensioningBs_10.ConcreteDimensioning.Add(concreteDimensioningDataCs_20);
					}

					refDimensionsBs_0.Items.Add(itemRefDimensioningBs_10);
				}

				// The dimensioning table is added to shapeData only after all eleven rows are in
				// it.
				shapeData.Dimensioning.Items.Add(refDimensionsBs_0);
			}

			{
				// Twenty-nine grading-point rows share one table, which goes into
				// shapeData.GradiingPoint after the last row.
				ITableRefGradingPoint refGradingPointBs_0 = shapeData.CreateRefGradingPoint();
				{
					// The simplest row kind: distances along X and Y, a mirror flag, one
					// dependency of kind None that holds a MeasurementKey, and then the point
					// index and point-key index it applies to.
					ITableItemRefGradingPoint itemRefGradingPointBs_0 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_0.DistanceAlongX = SystemSettel.SystemSettel316;
					itemRefGradingPointBs_0.DistanceAlongY = SystemSettel.SystemSettel317;
					// Every row that sets IsMirrorRecordReDesigned uses SystemSettel318. The
					// fabric-piece rows use the same value for IsReversed.
					itemRefGradingPointBs_0.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					// A None dependency fills only MeasurementKey. The X, Y and Mirror kinds
					// further down fill Dependent* fields instead.
					IGradingPointDependencyRef gradingDependentKeyRefCs_0 = itemRefGradingPointBs_0.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					// X.TelrozoTempMdlCsRes_728 is also the MeasurementKey of the first mark of
					// every single shape built at the end of the method.
					gradingDependentKeyRefCs_0.MeasurementKey = X.TelrozoTempMdlCsRes_728;
					// The dependency is added to the row before the point indices are set. The row
					// goes into the table only at the end of its block.
					itemRefGradingPointBs_0.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_0);
					itemRefGradingPointBs_0.PointIndex = X.TelrozoTempMdlCsRes_485;
					itemRefGradingPointBs_0.PointKeyIndex = SystemSettel.SystemSettel324;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_0);
				}

				{
					// Same layout as the first row, with distances X.TelrozoTempMdlCsRes_486 and
					// SystemSettel327. The fifteenth row repeats these distances with other
					// indices.
					ITableItemRefGradingPoint itemRefGradingPointBs_1 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_1.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_1.DistanceAlongY = SystemSettel.SystemSettel327;
					itemRefGradingPointBs_1.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_1 = itemRefGradingPointBs_1.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_1.MeasurementKey = SystemSettel.SystemSettel328;
					itemRefGradingPointBs_1.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_1);
					itemRefGradingPointBs_1.PointIndex = SystemSettel.SystemSettel263;
					itemRefGradingPointBs_1.PointKeyIndex = SystemSettel.SystemSettel329;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_1);
				}

				{
					// Same layout. This row and the sixteenth share distances and PointIndex
					// SystemSettel286 but use different keys.
					ITableItemRefGradingPoint itemRefGradingPointBs_2 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_2.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_2.DistanceAlongY = SystemSettel.SystemSettel332;
					itemRefGradingPointBs_2.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_2 = itemRefGradingPointBs_2.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_2.MeasurementKey = X.TelrozoTempMdlCsRes_746;
					itemRefGradingPointBs_2.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_2);
					itemRefGradingPointBs_2.PointIndex = SystemSettel.SystemSettel286;
					itemRefGradingPointBs_2.PointKeyIndex = X.TelrozoTempMdlCsRes_749;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_2);
				}

				{
					// Here the X distance comes from SystemSettel and the Y distance from X. Three
					// later rows that also carry a Mirror dependency use this same pair.
					ITableItemRefGradingPoint itemRefGradingPointBs_3 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_3.DistanceAlongX = SystemSettel.SystemSettel263;
					itemRefGradingPointBs_3.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_3.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_3 = itemRefGradingPointBs_3.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_3.MeasurementKey = SystemSettel.SystemSettel335;
					itemRefGradingPointBs_3.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_3);
					itemRefGradingPointBs_3.PointIndex = X.TelrozoTempMdlCsRes_622;
					itemRefGradingPointBs_3.PointKeyIndex = X.TelrozoTempMdlCsRes_757;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_3);
				}

				{
					// Same layout. The seventeenth row repeats these distances and PointIndex
					// SystemSettel273.
					ITableItemRefGradingPoint itemRefGradingPointBs_4 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_4.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_4.DistanceAlongY = X.TelrozoTempMdlCsRes_766;
					itemRefGradingPointBs_4.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_4 = itemRefGradingPointBs_4.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_4.MeasurementKey = X.TelrozoTempMdlCsRes_746;
					itemRefGradingPointBs_4.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_4);
					itemRefGradingPointBs_4.PointIndex = SystemSettel.SystemSettel273;
					itemRefGradingPointBs_4.PointKeyIndex = SystemSettel.SystemSettel337;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_4);
				}

				{
					// First row with an X dependency. It names a dependent measurement index and
					// key with Negative orientation, and a bare Origine dependency follows it, so
					// the row holds two dependencies in that order.
					ITableItemRefGradingPoint itemRefGradingPointBs_5 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_5.DistanceAlongX = X.TelrozoTempMdlCsRes_779;
					itemRefGradingPointBs_5.DistanceAlongY = X.TelrozoTempMdlCsRes_782;
					itemRefGradingPointBs_5.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					// Only the X and Y kinds set DependentOrientation, and every one of them here
					// uses Negative.
					IGradingPointDependencyRef gradingDependentKeyRefCs_5 = itemRefGradingPointBs_5.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_5.DependentMeasurementIndex = X.TelrozoTempMdlCsRes_747;
					gradingDependentKeyRefCs_5.DependentMeasurementKey = SystemSettel.SystemSettel343;
					gradingDependentKeyRefCs_5.DependentOrientation = GradingPointDependencyOrientation.Negative;
					itemRefGradingPointBs_5.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_5);
					// The Origine dependency is created and added in one step with no fields of
					// its own. Every X and Y row appends one after its main dependency.
					itemRefGradingPointBs_5.GradingDependentKeyRefs.Add(itemRefGradingPointBs_5.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_5.PointIndex = SystemSettel.SystemSettel705;
					itemRefGradingPointBs_5.PointKeyIndex = SystemSettel.SystemSettel350;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_5);
				}

				{
					// A Y dependency that uses DependentKeyIndex in place of
					// DependentMeasurementIndex. It shares DependentMeasurementKey SystemSettel343
					// with the previous row.
					ITableItemRefGradingPoint itemRefGradingPointBs_6 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_6.DistanceAlongX = X.TelrozoTempMdlCsRes_787;
					itemRefGradingPointBs_6.DistanceAlongY = SystemSettel.SystemSettel354;
					itemRefGradingPointBs_6.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_6 = itemRefGradingPointBs_6.CreateGradingDependentKeyRef(GradingPointDependendyKind.Y);
					gradingDependentKeyRefCs_6.DependentKeyIndex = X.TelrozoTempMdlCsRes_485;
					gradingDependentKeyRefCs_6.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_6.DependentMeasurementKey = SystemSettel.SystemSettel343;
					itemRefGradingPointBs_6.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_6);
					itemRefGradingPointBs_6.GradingDependentKeyRefs.Add(itemRefGradingPointBs_6.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_6.PointIndex = SystemSettel.SystemSettel324;
					itemRefGradingPointBs_6.PointKeyIndex = SystemSettel.SystemSettel356;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_6);
				}

				{
					// Sets only DistanceAlongX. DistanceAlongY and IsMirrorRecordReDesigned keep
					// whatever the factory gave them, as in the X rows after it.
					ITableItemRefGradingPoint itemRefGradingPointBs_7 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_7.DistanceAlongX = X.TelrozoTempMdlCsRes_787;
					IGradingPointDependencyRef gradingDependentKeyRefCs_7 = itemRefGradingPointBs_7.CreateGradingDependentKeyRef(GradingPointDependendyKind.Y);
					gradingDependentKeyRefCs_7.DependentOrientation = GradingPointDependencyOrientation.Negative;
					// Unlike the previous Y row, this one sets no DependentMeasurementKey, only
					// the orientation and a key index.
					gradingDependentKeyRefCs_7.DependentKeyIndex = SystemSettel.SystemSettel315;
					itemRefGradingPointBs_7.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_7);
					itemRefGradingPointBs_7.GradingDependentKeyRefs.Add(itemRefGradingPointBs_7.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_7.PointIndex = SystemSettel.SystemSettel327;
					itemRefGradingPointBs_7.PointKeyIndex = X.TelrozoTempMdlCsRes_788;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_7);
				}

				{
					// Rows of this run all have DistanceAlongX X.TelrozoTempMdlCsRes_644 and an X
					// dependency with index, key, Negative orientation and key index, followed by
					// Origine.
					ITableItemRefGradingPoint itemRefGradingPointBs_8 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_8.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_8 = itemRefGradingPointBs_8.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_8.DependentMeasurementIndex = SystemSettel.SystemSettel371;
					gradingDependentKeyRefCs_8.DependentMeasurementKey = SystemSettel.SystemSettel372;
					gradingDependentKeyRefCs_8.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_8.DependentKeyIndex = SystemSettel.SystemSettel705;
					itemRefGradingPointBs_8.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_8);
					itemRefGradingPointBs_8.GradingDependentKeyRefs.Add(itemRefGradingPointBs_8.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_8.PointIndex = X.TelrozoTempMdlCsRes_779;
					// This row and the next share PointKeyIndex SystemSettel349 and differ in
					// PointIndex.
					itemRefGradingPointBs_8.PointKeyIndex = SystemSettel.SystemSettel349;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_8);
				}

				{
					ITableItemRefGradingPoint itemRefGradingPointBs_9 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_9.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_9 = itemRefGradingPointBs_9.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_9.DependentMeasurementIndex = SystemSettel.SystemSettel377;
					gradingDependentKeyRefCs_9.DependentMeasurementKey = SystemSettel.SystemSettel378;
					gradingDependentKeyRefCs_9.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_9.DependentKeyIndex = SystemSettel.SystemSettel597;
					itemRefGradingPointBs_9.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_9);
					itemRefGradingPointBs_9.GradingDependentKeyRefs.Add(itemRefGradingPointBs_9.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_9.PointIndex = SystemSettel.SystemSettel381;
					itemRefGradingPointBs_9.PointKeyIndex = SystemSettel.SystemSettel349;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_9);
				}

				{
					ITableItemRefGradingPoint itemRefGradingPointBs_10 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_10.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_10 = itemRefGradingPointBs_10.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					// This row takes its dependent index and key from X, while its neighbours take
					// them from SystemSettel.
					gradingDependentKeyRefCs_10.DependentMeasurementIndex = X.TelrozoTempMdlCsRes_617;
					gradingDependentKeyRefCs_10.DependentMeasurementKey = X.TelrozoTempMdlCsRes_618;
					gradingDependentKeyRefCs_10.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_10.DependentKeyIndex = SystemSettel.SystemSettel622;
					itemRefGradingPointBs_10.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_10);
					itemRefGradingPointBs_10.GradingDependentKeyRefs.Add(itemRefGradingPointBs_10.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_10.PointIndex = SystemSettel.SystemSettel379;
					itemRefGradingPointBs_10.PointKeyIndex = X.TelrozoTempMdlCsRes_625;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_10);
				}

				{
					ITableItemRefGradingPoint itemRefGradingPointBs_11 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_11.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_11 = itemRefGradingPointBs_11.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					// DependentMeasurementIndex SystemSettel408 is used again by a later X row,
					// and SystemSettel412 in the next row is likewise reused.
					gradingDependentKeyRefCs_11.DependentMeasurementIndex = SystemSettel.SystemSettel408;
					gradingDependentKeyRefCs_11.DependentMeasurementKey = SystemSettel.SystemSettel409;
					gradingDependentKeyRefCs_11.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_11.DependentKeyIndex = X.TelrozoTempMdlCsRes_648;
					itemRefGradingPointBs_11.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_11);
					itemRefGradingPointBs_11.GradingDependentKeyRefs.Add(itemRefGradingPointBs_11.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_11.PointIndex = X.TelrozoTempMdlCsRes_632;
					itemRefGradingPointBs_11.PointKeyIndex = SystemSettel.SystemSettel356;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_11);
				}

				{
					ITableItemRefGradingPoint itemRefGradingPointBs_12 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_12.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_12 = itemRefGradingPointBs_12.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_12.DependentMeasurementIndex = SystemSettel.SystemSettel412;
					gradingDependentKeyRefCs_12.DependentMeasurementKey = SystemSettel.SystemSettel413;
					gradingDependentKeyRefCs_12.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_12.DependentKeyIndex = SystemSettel.SystemSettel646;
					itemRefGradingPointBs_12.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_12);
					itemRefGradingPointBs_12.GradingDependentKeyRefs.Add(itemRefGradingPointBs_12.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_12.PointIndex = X.TelrozoTempMdlCsRes_643;
					itemRefGradingPointBs_12.PointKeyIndex = SystemSettel.SystemSettel788;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_12);
				}

				{
					// Same distances and None key as the first row, plus a Mirror dependency
					// placed before it. The row therefore holds two dependencies, and the Mirror
					// one comes first.
					ITableItemRefGradingPoint itemRefGradingPointBs_13 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_13.DistanceAlongX = SystemSettel.SystemSettel316;
					itemRefGradingPointBs_13.DistanceAlongY = SystemSettel.SystemSettel317;
					itemRefGradingPointBs_13.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					// A Mirror dependency fills only DependentMeasurementKey, here
					// SystemSettel423.
					IGradingPointDependencyRef gradingDependentKeyRefCs_13 = itemRefGradingPointBs_13.CreateGradingDependentKeyRef(GradingPointDependendyKind.Mirror);
					gradingDependentKeyRefCs_13.DependentMeasurementKey = SystemSettel.SystemSettel423;
					itemRefGradingPointBs_13.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_13);
					IGradingPointDependencyRef gradingDependentKeyRefCs_14 = itemRefGradingPointBs_13.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_14.MeasurementKey = X.TelrozoTempMdlCsRes_728;
					itemRefGradingPointBs_13.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_14);
					itemRefGradingPointBs_13.PointIndex = X.TelrozoTempMdlCsRes_649;
					itemRefGradingPointBs_13.PointKeyIndex = SystemSettel.SystemSettel363;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_13);
				}

				{
					// Plain None row. It reuses the distances of the second row and the
					// PointKeyIndex of the previous row.
					ITableItemRefGradingPoint itemRefGradingPointBs_14 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_14.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_14.DistanceAlongY = SystemSettel.SystemSettel327;
					itemRefGradingPointBs_14.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_15 = itemRefGradingPointBs_14.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_15.MeasurementKey = X.TelrozoTempMdlCsRes_746;
					itemRefGradingPointBs_14.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_15);
					itemRefGradingPointBs_14.PointIndex = X.TelrozoTempMdlCsRes_782;
					itemRefGradingPointBs_14.PointKeyIndex = SystemSettel.SystemSettel363;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_14);
				}

				{
					// Plain None row with MeasurementKey X.TelrozoTempMdlCsRes_1074. Three later
					// rows use the same key.
					ITableItemRefGradingPoint itemRefGradingPointBs_15 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_15.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_15.DistanceAlongY = SystemSettel.SystemSettel332;
					itemRefGradingPointBs_15.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_16 = itemRefGradingPointBs_15.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_16.MeasurementKey = X.TelrozoTempMdlCsRes_1074;
					itemRefGradingPointBs_15.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_16);
					itemRefGradingPointBs_15.PointIndex = SystemSettel.SystemSettel286;
					itemRefGradingPointBs_15.PointKeyIndex = X.TelrozoTempMdlCsRes_1077;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_15);
				}

				{
					// Plain None row with MeasurementKey SystemSettel461. Two later rows use the
					// same key.
					ITableItemRefGradingPoint itemRefGradingPointBs_16 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_16.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_16.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_16.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_17 = itemRefGradingPointBs_16.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_17.MeasurementKey = SystemSettel.SystemSettel461;
					itemRefGradingPointBs_16.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_17);
					itemRefGradingPointBs_16.PointIndex = X.TelrozoTempMdlCsRes_622;
					itemRefGradingPointBs_16.PointKeyIndex = X.TelrozoTempMdlCsRes_1092;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_16);
				}

				{
					// Plain None row with MeasurementKey X.TelrozoTempMdlCsRes_1118. The
					// twenty-second row reuses it.
					ITableItemRefGradingPoint itemRefGradingPointBs_17 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_17.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_17.DistanceAlongY = X.TelrozoTempMdlCsRes_766;
					itemRefGradingPointBs_17.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_18 = itemRefGradingPointBs_17.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_18.MeasurementKey = X.TelrozoTempMdlCsRes_1118;
					itemRefGradingPointBs_17.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_18);
					itemRefGradingPointBs_17.PointIndex = SystemSettel.SystemSettel273;
					itemRefGradingPointBs_17.PointKeyIndex = SystemSettel.SystemSettel480;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_17);
				}

				{
					// X row that shares its dependent index SystemSettel408 with an earlier X row
					// but uses DependentMeasurementKey SystemSettel483.
					ITableItemRefGradingPoint itemRefGradingPointBs_18 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_18.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_19 = itemRefGradingPointBs_18.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_19.DependentMeasurementIndex = SystemSettel.SystemSettel408;
					gradingDependentKeyRefCs_19.DependentMeasurementKey = SystemSettel.SystemSettel483;
					gradingDependentKeyRefCs_19.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_19.DependentKeyIndex = SystemSettel.SystemSettel1147;
					itemRefGradingPointBs_18.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_19);
					itemRefGradingPointBs_18.GradingDependentKeyRefs.Add(itemRefGradingPointBs_18.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_18.PointIndex = X.TelrozoTempMdlCsRes_646;
					itemRefGradingPointBs_18.PointKeyIndex = X.TelrozoTempMdlCsRes_632;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_18);
				}

				{
					// X row that shares SystemSettel412 and SystemSettel483 with earlier rows and
					// differs in key index and point indices.
					ITableItemRefGradingPoint itemRefGradingPointBs_19 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_19.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					IGradingPointDependencyRef gradingDependentKeyRefCs_20 = itemRefGradingPointBs_19.CreateGradingDependentKeyRef(GradingPointDependendyKind.X);
					gradingDependentKeyRefCs_20.DependentMeasurementIndex = SystemSettel.SystemSettel412;
					gradingDependentKeyRefCs_20.DependentMeasurementKey = SystemSettel.SystemSettel483;
					gradingDependentKeyRefCs_20.DependentOrientation = GradingPointDependencyOrientation.Negative;
					gradingDependentKeyRefCs_20.DependentKeyIndex = SystemSettel.SystemSettel1151;
					itemRefGradingPointBs_19.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_20);
					itemRefGradingPointBs_19.GradingDependentKeyRefs.Add(itemRefGradingPointBs_19.CreateGradingDependentKeyRef(GradingPointDependendyKind.Origine));
					itemRefGradingPointBs_19.PointIndex = X.TelrozoTempMdlCsRes_648;
					itemRefGradingPointBs_19.PointKeyIndex = X.TelrozoTempMdlCsRes_625;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_19);
				}

				{
					// Plain None row that repeats the distance pair of the sixteenth row with
					// another key.
					ITableItemRefGradingPoint itemRefGradingPointBs_20 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_20.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_20.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_20.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_21 = itemRefGradingPointBs_20.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_21.MeasurementKey = X.TelrozoTempMdlCsRes_1074;
					itemRefGradingPointBs_20.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_21);
					itemRefGradingPointBs_20.PointIndex = SystemSettel.SystemSettel263;
					itemRefGradingPointBs_20.PointKeyIndex = X.TelrozoTempMdlCsRes_748;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_20);
				}

				{
					// Plain None row. Its PointIndex X.TelrozoTempMdlCsRes_479 is shared with the
					// twenty-seventh row.
					ITableItemRefGradingPoint itemRefGradingPointBs_21 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_21.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_21.DistanceAlongY = SystemSettel.SystemSettel327;
					itemRefGradingPointBs_21.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_22 = itemRefGradingPointBs_21.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_22.MeasurementKey = X.TelrozoTempMdlCsRes_1118;
					itemRefGradingPointBs_21.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_22);
					itemRefGradingPointBs_21.PointIndex = X.TelrozoTempMdlCsRes_479;
					itemRefGradingPointBs_21.PointKeyIndex = X.TelrozoTempMdlCsRes_1092;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_21);
				}

				{
					// Second row with a Mirror dependency placed before its None dependency, using
					// DependentMeasurementKey SystemSettel1131.
					ITableItemRefGradingPoint itemRefGradingPointBs_22 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_22.DistanceAlongX = SystemSettel.SystemSettel263;
					itemRefGradingPointBs_22.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_22.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_23 = itemRefGradingPointBs_22.CreateGradingDependentKeyRef(GradingPointDependendyKind.Mirror);
					gradingDependentKeyRefCs_23.DependentMeasurementKey = SystemSettel.SystemSettel1131;
					itemRefGradingPointBs_22.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_23);
					IGradingPointDependencyRef gradingDependentKeyRefCs_24 = itemRefGradingPointBs_22.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_24.MeasurementKey = X.TelrozoTempMdlCsRes_1074;
					itemRefGradingPointBs_22.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_24);
					itemRefGradingPointBs_22.PointIndex = SystemSettel.SystemSettel586;
					itemRefGradingPointBs_22.PointKeyIndex = X.TelrozoTempMdlCsRes_751;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_22);
				}

				{
					// Plain None row with key SystemSettel461 and PointKeyIndex
					// X.TelrozoTempMdlCsRes_1140. The first created shape also uses that X value
					// as a line ColorIndex.
					ITableItemRefGradingPoint itemRefGradingPointBs_23 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_23.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_23.DistanceAlongY = X.TelrozoTempMdlCsRes_766;
					itemRefGradingPointBs_23.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_25 = itemRefGradingPointBs_23.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_25.MeasurementKey = SystemSettel.SystemSettel461;
					itemRefGradingPointBs_23.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_25);
					itemRefGradingPointBs_23.PointIndex = X.TelrozoTempMdlCsRes_602;
					itemRefGradingPointBs_23.PointKeyIndex = X.TelrozoTempMdlCsRes_1140;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_23);
				}

				{
					// Third Mirror-plus-None row, here with DependentMeasurementKey
					// SystemSettel1123.
					ITableItemRefGradingPoint itemRefGradingPointBs_24 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_24.DistanceAlongX = SystemSettel.SystemSettel263;
					itemRefGradingPointBs_24.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_24.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_26 = itemRefGradingPointBs_24.CreateGradingDependentKeyRef(GradingPointDependendyKind.Mirror);
					gradingDependentKeyRefCs_26.DependentMeasurementKey = SystemSettel.SystemSettel1123;
					itemRefGradingPointBs_24.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_26);
					IGradingPointDependencyRef gradingDependentKeyRefCs_27 = itemRefGradingPointBs_24.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_27.MeasurementKey = SystemSettel.SystemSettel461;
					itemRefGradingPointBs_24.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_27);
					itemRefGradingPointBs_24.PointIndex = X.TelrozoTempMdlCsRes_590;
					itemRefGradingPointBs_24.PointKeyIndex = X.TelrozoTempMdlCsRes_1162;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_24);
				}

				{
					// This row and the previous one share PointIndex X.TelrozoTempMdlCsRes_590 but
					// have different point keys and dependencies.
					ITableItemRefGradingPoint itemRefGradingPointBs_25 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_25.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_25.DistanceAlongY = X.TelrozoTempMdlCsRes_1165;
					itemRefGradingPointBs_25.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_28 = itemRefGradingPointBs_25.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_28.MeasurementKey = X.TelrozoTempMdlCsRes_1181;
					itemRefGradingPointBs_25.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_28);
					itemRefGradingPointBs_25.PointIndex = X.TelrozoTempMdlCsRes_590;
					itemRefGradingPointBs_25.PointKeyIndex = SystemSettel.SystemSettel865;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_25);
				}

				{
					// Plain None row with its own Y distance X.TelrozoTempMdlCsRes_1184.
					ITableItemRefGradingPoint itemRefGradingPointBs_26 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_26.DistanceAlongX = X.TelrozoTempMdlCsRes_486;
					itemRefGradingPointBs_26.DistanceAlongY = X.TelrozoTempMdlCsRes_1184;
					itemRefGradingPointBs_26.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_29 = itemRefGradingPointBs_26.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_29.MeasurementKey = X.TelrozoTempMdlCsRes_1187;
					itemRefGradingPointBs_26.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_29);
					itemRefGradingPointBs_26.PointIndex = X.TelrozoTempMdlCsRes_479;
					itemRefGradingPointBs_26.PointKeyIndex = X.TelrozoTempMdlCsRes_1194;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_26);
				}

				{
					// Shares the Y distance X.TelrozoTempMdlCsRes_1165 with the row two above.
					ITableItemRefGradingPoint itemRefGradingPointBs_27 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_27.DistanceAlongX = X.TelrozoTempMdlCsRes_644;
					itemRefGradingPointBs_27.DistanceAlongY = X.TelrozoTempMdlCsRes_1165;
					itemRefGradingPointBs_27.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_30 = itemRefGradingPointBs_27.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_30.MeasurementKey = X.TelrozoTempMdlCsRes_1203;
					itemRefGradingPointBs_27.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_30);
					itemRefGradingPointBs_27.PointIndex = X.TelrozoTempMdlCsRes_606;
					itemRefGradingPointBs_27.PointKeyIndex = X.TelrozoTempMdlCsRes_608;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_27);
				}

				{
					// Last grading row. It is the only one whose X distance is
					// X.TelrozoTempMdlCsRes_646.
					ITableItemRefGradingPoint itemRefGradingPointBs_28 = refGradingPointBs_0.CreateItemRefGradingPoint();
					itemRefGradingPointBs_28.DistanceAlongX = X.TelrozoTempMdlCsRes_646;
					itemRefGradingPointBs_28.DistanceAlongY = X.TelrozoTempMdlCsRes_754;
					itemRefGradingPointBs_28.IsMirrorRecordReDesigned = SystemSettel.SystemSettel318;
					IGradingPointDependencyRef gradingDependentKeyRefCs_31 = itemRefGradingPointBs_28.CreateGradingDependentKeyRef(GradingPointDependendyKind.None);
					gradingDependentKeyRefCs_31.MeasurementKey = SystemSettel.SystemSettel504;
					itemRefGradingPointBs_28.GradingDependentKeyRefs.Add(gradingDependentKeyRefCs_31);
					itemRefGradingPointBs_28.PointIndex = X.TelrozoTempMdlCsRes_593;
					itemRefGradingPointBs_28.PointKeyIndex = X.TelrozoTempMdlCsRes_620;
					refGradingPointBs_0.Items.Add(itemRefGradingPointBs_28);
				}

				// The grading-point table is added to shapeData only after all twenty-nine rows
				// are in it.
				shapeData.GradiingPoint.Items.Add(refGradingPointBs_0);
			}

			{
				// Four fabric-piece rows share one table, added to shapeData.FabricPiece after the
				// last row.
				ITableRefFabricPiece refFabricPieceBs_0 = shapeData.CreateRefFabricPiece();
				{
					// The first two rows set only the piece kind, point index, base grading point,
					// angle and an alternative point key.
					ITableItemRefFabricPiece itemRefFabricPieceBs_0 = refFabricPieceBs_0.CreateItemRefFabricPiece();
					itemRefFabricPieceBs_0.PieceIndex = SingleShapeKind.Main;
					itemRefFabricPieceBs_0.PointIndex = X.TelrozoTempMdlCsRes_485;
					itemRefFabricPieceBs_0.BaseGradingPointIndex = X.TelrozoTempMdlCsRes_781;
					itemRefFabricPieceBs_0.Angle = X.TelrozoTempMdlCsRes_644;
					itemRefFabricPieceBs_0.AlternativePointKeyIndex = SystemSettel.SystemSettel718;
					refFabricPieceBs_0.Items.Add(itemRefFabricPieceBs_0);
				}

				{
					// Still SingleShapeKind.Main, with its own point, base point, angle and
					// alternative key.
					ITableItemRefFabricPiece itemRefFabricPieceBs_1 = refFabricPieceBs_0.CreateItemRefFabricPiece();
					itemRefFabricPieceBs_1.PieceIndex = SingleShapeKind.Main;
					itemRefFabricPieceBs_1.PointIndex = X.TelrozoTempMdlCsRes_511;
					itemRefFabricPieceBs_1.BaseGradingPointIndex = X.TelrozoTempMdlCsRes_514;
					itemRefFabricPieceBs_1.Angle = SystemSettel.SystemSettel324;
					itemRefFabricPieceBs_1.AlternativePointKeyIndex = X.TelrozoTempMdlCsRes_716;
					refFabricPieceBs_0.Items.Add(itemRefFabricPieceBs_1);
				}

				{
					// Third row: reversed, anchored to the start of a base linking row, with two
					// protection rows and a move type.
					ITableItemRefFabricPiece itemRefFabricPieceBs_2 = refFabricPieceBs_0.CreateItemRefFabricPiece();
					itemRefFabricPieceBs_2.PieceIndex = SingleShapeKind.Main;
					itemRefFabricPieceBs_2.PointIndex = SystemSettel.SystemSettel380;
					itemRefFabricPieceBs_2.BaseGradingPointIndex = X.TelrozoTempMdlCsRes_485;
					itemRefFabricPieceBs_2.Angle = SystemSettel.SystemSettel464;
					itemRefFabricPieceBs_2.IsReversed = SystemSettel.SystemSettel318;
					itemRefFabricPieceBs_2.BaseLinkingRowIndex = SystemSettel.SystemSettel918;
					itemRefFabricPieceBs_2.BaseLinkingRowPosition = LinkingRowPositionKind.Start;
					// Two protection rows are created from the item. The first is set with
					// SystemSettel585 and length X.TelrozoTempMdlCsRes_915, the second with
					// SystemSettel765 and length X.TelrozoTempMdlCsRes_917.
					IProtectionRowsRef protectionRowsCs_0 = itemRefFabricPieceBs_2.CreateProtectionRow();
					protectionRowsCs_0.IsEnabled = SystemSettel.SystemSettel585;
					protectionRowsCs_0.Length = X.TelrozoTempMdlCsRes_915;
					IProtectionRowsRef protectionRowsCs_1 = itemRefFabricPieceBs_2.CreateProtectionRow();
					protectionRowsCs_1.IsEnabled = SystemSettel.SystemSettel765;
					protectionRowsCs_1.Length = X.TelrozoTempMdlCsRes_917;
					// MoveType X.TelrozoTempMdlCsRes_919 is also used by the next row.
					itemRefFabricPieceBs_2.MoveType = X.TelrozoTempMdlCsRes_919;
					itemRefFabricPieceBs_2.AlternativePointKeyIndex = X.TelrozoTempMdlCsRes_725;
					refFabricPieceBs_0.Items.Add(itemRefFabricPieceBs_2);
				}

				{
					// Same settings as the previous row, but for SingleShapeKind.Second. It
					// differs in base grading point, angle, linking row index and alternative key.
					ITableItemRefFabricPiece itemRefFabricPieceBs_3 = refFabricPieceBs_0.CreateItemRefFabricPiece();
					itemRefFabricPieceBs_3.PieceIndex = SingleShapeKind.Second;
					itemRefFabricPieceBs_3.PointIndex = SystemSettel.SystemSettel380;
					itemRefFabricPieceBs_3.BaseGradingPointIndex = X.TelrozoTempMdlCsRes_781;
					itemRefFabricPieceBs_3.Angle = SystemSettel.SystemSettel1146;
					itemRefFabricPieceBs_3.IsReversed = SystemSettel.SystemSettel318;
					itemRefFabricPieceBs_3.BaseLinkingRowIndex = X.TelrozoTempMdlCsRes_918;
					itemRefFabricPieceBs_3.BaseLinkingRowPosition = LinkingRowPositionKind.Start;
					IProtectionRowsRef protectionRowsCs_2 = itemRefFabricPieceBs_3.CreateProtectionRow();
					protectionRowsCs_2.IsEnabled = SystemSettel.SystemSettel585;
					protectionRowsCs_2.Length = X.TelrozoTempMdlCsRes_915;
					IProtectionRowsRef protectionRowsCs_3 = itemRefFabricPieceBs_3.CreateProtectionRow();
					protectionRowsCs_3.IsEnabled = SystemSettel.SystemSettel765;
					protectionRowsCs_3.Length = X.TelrozoTempMdlCsRes_917;
					itemRefFabricPieceBs_3.MoveType = X.TelrozoTempMdlCsRes_919;
					itemRefFabricPieceBs_3.AlternativePointKeyIndex = X.TelrozoTempMdlCsRes_1223;
					refFabricPieceBs_0.Items.Add(itemRefFabricPieceBs_3);
				}

				// The fabric-piece table is added to shapeData only after its four rows are in it.
				shapeData.FabricPiece.Items.Add(refFabricPieceBs_0);
			}

			// This Gid selects the metadata entry that the template extends. It is a different
			// Guid from the shared size Guid.
			customMetaDataBs_0 = shapeData.GetShapeMetaDataByGid(new Guid("897c05560d8a4ae7b4bad03594d63749"));
			{
				// When no entry exists, a new one starts with an empty key list, so the AddRange
				// below has a list to append to.
				if (customMetaDataBs_0 == null)
				{
					CustomMetaData customMetaDataCsBs_0 = new CustomMetaData();
					customMetaDataCsBs_0.IsRapidPrototypingParametersChange = SystemSettel.SystemSettel594;
					customMetaDataCsBs_0.RapidPrototypingParameters = new List<Key16>();
					customMetaDataBs_0 = customMetaDataCsBs_0;
				}

				// The collection is used through List<Key16> so that AddRange can append the whole
				// array in one call.
				List<Key16> rapidPrototypingParametersBs_0 = customMetaDataBs_0.RapidPrototypingParameters as List<Key16>;
				// Thirty keys are appended after whatever the list already holds. Calling the
				// method again on the same data appends the same thirty again.
				rapidPrototypingParametersBs_0.AddRange(new Key16[]
				{
					new Key16((ushort)X.TelrozoTempMdlCsRes_979),
					new Key16((ushort)X.TelrozoTempMdlCsRes_982),
					new Key16((ushort)X.TelrozoTempMdlCsRes_985),
					new Key16((ushort)X.TelrozoTempMdlCsRes_988),
					new Key16((ushort)X.TelrozoTempMdlCsRes_992),
					new Key16((ushort)X.TelrozoTempMdlCsRes_995),
					new Key16((ushort)X.TelrozoTempMdlCsRes_999),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1002),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1005),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1008),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1011),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1014),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1017),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1020),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1023),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1026),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1029),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1032),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1035),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1038),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1041),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1044),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1048),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1051),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1054),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1057),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1060),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1063),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1066),
					new Key16((ushort)X.TelrozoTempMdlCsRes_1069)
				});

				// Writes the entry back under the same Gid. This is what stores a newly created
				// entry, which until now existed only in this local.
				shapeData.SetShapeMetaDataByGid(new Guid("897c05560d8a4ae7b4bad03594d63749"), customMetaDataBs_0);
			}

			// Guid equality compares values, so any size whose SizeType holds the same 128-bit
			// value matches, not only the very Guid instance created here.
			shapeSizeBs_0 = shapeData.ShapeSizes.FirstOrDefault(shapeSize => shapeSize.SizeType == new Guid("97FA0115EA274528A3AB801056BBADED"));
			if (shapeSizeBs_0 == null)
			{
				// Only a newly added size gets IsDefault and SizeType set here. An existing size
				// keeps its own IsDefault.
				shapeSizeBs_0 = shapeData.AddNewShapeSize(X.TelrozoTempMdlCsRes_1087);
				shapeSizeBs_0.IsDefault = SystemSettel.SystemSettel440;
				shapeSizeBs_0.SizeType = new Guid("97FA0115EA274528A3AB801056BBADED");
			}

			// All four shape sections follow one scheme. If no shape of this size has the
			// section's input-type key, a complete shape is built. Otherwise more colours, lines
			// and marks are added to a shape that is found by a key.
			if (!shapeSizeBs_0.SingleShapes.Any(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2834))
			{
				// AddNewSingleShape ties the new shape to the size found or added above.
				ISingleShape singleShapeBs_0 = shapeData.AddNewSingleShape(shapeSizeBs_0);
				IShapeElement shapeElementCs_0 = singleShapeBs_0.ShapeElement;
				// On a new shape, SetBorderHighlighting is called on the shape with two values.
				// The existing-shape branch calls it on the shape element instead, with a Key16
				// and a flag.
				singleShapeBs_0.SetBorderHighlighting(X.TelrozoTempMdlCsRes_1104, X.TelrozoTempMdlCsRes_1107);
				// The byte cast narrows the value before the enum conversion. In the default
				// unchecked context, a non-constant value above 255 keeps only its low eight bits,
				// so 300 becomes 44.
				singleShapeBs_0.ShapeInputType = (ShapeInputType)((byte)X.TelrozoTempMdlCsRes_1110);
				singleShapeBs_0.ShapeName = SystemSettel.SystemSettel441;
				// The element returned by CreateShapeElement receives the mirror type and the four
				// colours.
				IShapeElement shapeElementCs_1 = singleShapeBs_0.CreateShapeElement();
				shapeElementCs_1.MirrorType = (ShapeMirrorType)((byte)X.TelrozoTempMdlCsRes_1116);
				shapeElementCs_1.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1120));
				shapeElementCs_1.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1124));
				shapeElementCs_1.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1128));
				shapeElementCs_1.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1132));
				// Four lines go into the shape's line table. The same local is reassigned for each
				// line after the previous one has been added.
				ITableRefShapeLine refShapeLinesBs_0 = singleShapeBs_0.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesBs_0 = refShapeLinesBs_0.CreateItemRefShapeLine();
				// Every line sets curve type, colour, border kind and size, start and end points,
				// a ushort RefGkKey, a measurement key and a name value, in this order.
				itemRefShapeLinesBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1136);
				itemRefShapeLinesBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1140;
				itemRefShapeLinesBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1144;
				itemRefShapeLinesBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1148;
				itemRefShapeLinesBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1152;
				itemRefShapeLinesBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1156;
				itemRefShapeLinesBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1160;
				// In every shape in this method, the four lines carry MeasurementKey
				// SystemSettel509, 510, 511 and 513, in that order.
				itemRefShapeLinesBs_0.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1163);
				refShapeLinesBs_0.Items.Add(itemRefShapeLinesBs_0);
				// The second and fourth lines also set LinePosition, while the first and third
				// leave it unset.
				itemRefShapeLinesBs_0 = refShapeLinesBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1166);
				itemRefShapeLinesBs_0.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1170);
				itemRefShapeLinesBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1174;
				itemRefShapeLinesBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1178;
				itemRefShapeLinesBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1182;
				itemRefShapeLinesBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1186;
				itemRefShapeLinesBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1190;
				itemRefShapeLinesBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1194;
				itemRefShapeLinesBs_0.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1197);
				refShapeLinesBs_0.Items.Add(itemRefShapeLinesBs_0);
				itemRefShapeLinesBs_0 = refShapeLinesBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1200);
				itemRefShapeLinesBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1204;
				itemRefShapeLinesBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1208;
				itemRefShapeLinesBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1212;
				itemRefShapeLinesBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1216;
				itemRefShapeLinesBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1220;
				itemRefShapeLinesBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1224;
				itemRefShapeLinesBs_0.MeasurementKey = SystemSettel.SystemSettel511;
				// IsBetweenPointsDottedLine is set only on the third and fourth line of each
				// shape, always to SystemSettel512.
				itemRefShapeLinesBs_0.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1227);
				refShapeLinesBs_0.Items.Add(itemRefShapeLinesBs_0);
				itemRefShapeLinesBs_0 = refShapeLinesBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1230);
				itemRefShapeLinesBs_0.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1234);
				itemRefShapeLinesBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1238;
				itemRefShapeLinesBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1242;
				itemRefShapeLinesBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1246;
				itemRefShapeLinesBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1250;
				itemRefShapeLinesBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1254;
				itemRefShapeLinesBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1258;
				itemRefShapeLinesBs_0.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesBs_0.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1261);
				refShapeLinesBs_0.Items.Add(itemRefShapeLinesBs_0);
				// Three marks follow. The first carries content kind, text key and grade key. The
				// second and third carry a line location, an offset and a point range, and reuse
				// the measurement keys of lines two and four.
				ITableRefShapeMark refShapeMarksBs_0 = singleShapeBs_0.RefShapeMark;
				ITableItemRefShapeMark itemRefShapeMarksBs_0 = refShapeMarksBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1264);
				itemRefShapeMarksBs_0.RefGkKey = X.TelrozoTempMdlCsRes_1268;
				// The first mark of every shape uses X.TelrozoTempMdlCsRes_728, the same key as
				// several grading-point rows.
				itemRefShapeMarksBs_0.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksBs_0.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_1288);
				itemRefShapeMarksBs_0.ContentTextKey = X.TelrozoTempMdlCsRes_1291;
				// RefGradeKey is SystemSettel459 on the first mark of every shape built or
				// extended here.
				itemRefShapeMarksBs_0.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				itemRefShapeMarksBs_0.SetNameValue(SystemSettel.SystemSettel462);
				refShapeMarksBs_0.Items.Add(itemRefShapeMarksBs_0);
				itemRefShapeMarksBs_0 = refShapeMarksBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksBs_0.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1305);
				itemRefShapeMarksBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1309);
				itemRefShapeMarksBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1313;
				// The offset is a pair of doubles built from two X values.
				itemRefShapeMarksBs_0.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1317, X.TelrozoTempMdlCsRes_1325);
				itemRefShapeMarksBs_0.MeasurementKey = SystemSettel.SystemSettel510;
				// Each index goes through byte before int, so both ends of the range are always
				// between 0 and 255.
				itemRefShapeMarksBs_0.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1333), (int)((byte)X.TelrozoTempMdlCsRes_1337));
				itemRefShapeMarksBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1340);
				refShapeMarksBs_0.Items.Add(itemRefShapeMarksBs_0);
				itemRefShapeMarksBs_0 = refShapeMarksBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksBs_0.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1344);
				itemRefShapeMarksBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1348);
				itemRefShapeMarksBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1352;
				itemRefShapeMarksBs_0.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1356, X.TelrozoTempMdlCsRes_1364);
				itemRefShapeMarksBs_0.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksBs_0.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1372), (int)((byte)X.TelrozoTempMdlCsRes_1376));
				itemRefShapeMarksBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1379);
				refShapeMarksBs_0.Items.Add(itemRefShapeMarksBs_0);
			}
			else
			{
				// Picks the existing shape to extend by its input-type key, using FirstOrDefault
				// over the shapes of this size.
				ISingleShape singleShapeCsBs_0 = shapeSizeBs_0.SingleShapes.FirstOrDefault(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2838);
				IShapeElement shapeElementBs_0 = singleShapeCsBs_0.ShapeElement;
				// Keeps the first colour whose key leaves a given remainder. With a divisor of 10
				// and a remainder of 3, keys 23 and 43 would match and 20 would not. When nothing
				// matches, FirstOrDefault returns the default Key16.
				Key16 keyBs_0 = shapeElementBs_0.ShapeColors.FirstOrDefault(color => color.Key % X.TelrozoTempMdlCsRes_2842 == X.TelrozoTempMdlCsRes_2846);
				// The third argument is true only when the given X value differs from
				// SystemSettel441, the ShapeName that the create branch assigns to this shape.
				shapeElementBs_0.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_1381), keyBs_0, X.TelrozoTempMdlCsRes_1382 != SystemSettel.SystemSettel441);
				shapeElementBs_0.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_1385), keyBs_0, X.TelrozoTempMdlCsRes_1386 != SystemSettel.SystemSettel441);
				// Two more colour keys are appended to the existing element's list, after the
				// colours it already has.
				shapeElementBs_0.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1389));
				shapeElementBs_0.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_1393));
				// The same four-line, three-mark sequence as in the create branch is appended to
				// the existing shape's tables, with its own set of X values.
				ITableRefShapeLine refShapeLinesCsBs_0 = singleShapeCsBs_0.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesCsBs_0 = refShapeLinesCsBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1395);
				itemRefShapeLinesCsBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1399;
				itemRefShapeLinesCsBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1403;
				itemRefShapeLinesCsBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1407;
				itemRefShapeLinesCsBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1411;
				itemRefShapeLinesCsBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1415;
				itemRefShapeLinesCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1419;
				itemRefShapeLinesCsBs_0.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1422);
				refShapeLinesCsBs_0.Items.Add(itemRefShapeLinesCsBs_0);
				itemRefShapeLinesCsBs_0 = refShapeLinesCsBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1425);
				itemRefShapeLinesCsBs_0.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1429);
				itemRefShapeLinesCsBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1433;
				itemRefShapeLinesCsBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1437;
				itemRefShapeLinesCsBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1441;
				itemRefShapeLinesCsBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1445;
				itemRefShapeLinesCsBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1449;
				itemRefShapeLinesCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1453;
				itemRefShapeLinesCsBs_0.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1456);
				refShapeLinesCsBs_0.Items.Add(itemRefShapeLinesCsBs_0);
				itemRefShapeLinesCsBs_0 = refShapeLinesCsBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1459);
				itemRefShapeLinesCsBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1463;
				itemRefShapeLinesCsBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1467;
				itemRefShapeLinesCsBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1471;
				itemRefShapeLinesCsBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1475;
				itemRefShapeLinesCsBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1479;
				itemRefShapeLinesCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1483;
				itemRefShapeLinesCsBs_0.MeasurementKey = SystemSettel.SystemSettel511;
				// As in the create branch, only lines three and four are marked as dotted between
				// points.
				itemRefShapeLinesCsBs_0.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1486);
				refShapeLinesCsBs_0.Items.Add(itemRefShapeLinesCsBs_0);
				itemRefShapeLinesCsBs_0 = refShapeLinesCsBs_0.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_0.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1489);
				itemRefShapeLinesCsBs_0.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1493);
				itemRefShapeLinesCsBs_0.ColorIndex = X.TelrozoTempMdlCsRes_1497;
				itemRefShapeLinesCsBs_0.BorderLineKindIndex = X.TelrozoTempMdlCsRes_1501;
				itemRefShapeLinesCsBs_0.BorderSizeIndex = X.TelrozoTempMdlCsRes_1505;
				itemRefShapeLinesCsBs_0.StartPointIndex = X.TelrozoTempMdlCsRes_1509;
				itemRefShapeLinesCsBs_0.EndPointIndex = X.TelrozoTempMdlCsRes_1513;
				itemRefShapeLinesCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1517;
				itemRefShapeLinesCsBs_0.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesCsBs_0.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1520);
				refShapeLinesCsBs_0.Items.Add(itemRefShapeLinesCsBs_0);
				ITableRefShapeMark refShapeMarksCsBs_0 = singleShapeCsBs_0.RefShapeMark;
				// The first appended mark again uses measurement key X.TelrozoTempMdlCsRes_728,
				// grade SystemSettel459 and name SystemSettel462, the same as the first mark of
				// the create branch.
				ITableItemRefShapeMark itemRefShapeMarksCsBs_0 = refShapeMarksCsBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1523);
				itemRefShapeMarksCsBs_0.RefGkKey = X.TelrozoTempMdlCsRes_1527;
				itemRefShapeMarksCsBs_0.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksCsBs_0.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_1547);
				itemRefShapeMarksCsBs_0.ContentTextKey = X.TelrozoTempMdlCsRes_1550;
				itemRefShapeMarksCsBs_0.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				itemRefShapeMarksCsBs_0.SetNameValue(SystemSettel.SystemSettel462);
				refShapeMarksCsBs_0.Items.Add(itemRefShapeMarksCsBs_0);
				itemRefShapeMarksCsBs_0 = refShapeMarksCsBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_0.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1564);
				itemRefShapeMarksCsBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1568);
				itemRefShapeMarksCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1572;
				itemRefShapeMarksCsBs_0.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1576, X.TelrozoTempMdlCsRes_1584);
				itemRefShapeMarksCsBs_0.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksCsBs_0.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1592), (int)((byte)X.TelrozoTempMdlCsRes_1596));
				itemRefShapeMarksCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1599);
				refShapeMarksCsBs_0.Items.Add(itemRefShapeMarksCsBs_0);
				itemRefShapeMarksCsBs_0 = refShapeMarksCsBs_0.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_0.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1603);
				itemRefShapeMarksCsBs_0.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1607);
				itemRefShapeMarksCsBs_0.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1611;
				itemRefShapeMarksCsBs_0.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1615, X.TelrozoTempMdlCsRes_1623);
				itemRefShapeMarksCsBs_0.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksCsBs_0.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1631), (int)((byte)X.TelrozoTempMdlCsRes_1635));
				itemRefShapeMarksCsBs_0.SetNameValue(X.TelrozoTempMdlCsRes_1638);
				refShapeMarksCsBs_0.Items.Add(itemRefShapeMarksCsBs_0);
			}

			// Second shape section: created when no shape of this size has input-type key
			// X.TelrozoTempMdlCsRes_2850.
			if (!shapeSizeBs_0.SingleShapes.Any(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2850))
			{
				ISingleShape singleShapeBs_1 = shapeData.AddNewSingleShape(shapeSizeBs_0);
				IShapeElement shapeElementCs_2 = singleShapeBs_1.ShapeElement;
				singleShapeBs_1.SetBorderHighlighting(X.TelrozoTempMdlCsRes_1642, X.TelrozoTempMdlCsRes_1645);
				singleShapeBs_1.ShapeInputType = (ShapeInputType)((byte)X.TelrozoTempMdlCsRes_1648);
				// Name value SystemSettel667. This section's lines and marks take their name
				// values from the SystemSettel676 to SystemSettel710 range.
				singleShapeBs_1.ShapeName = SystemSettel.SystemSettel667;
				IShapeElement shapeElementCs_3 = singleShapeBs_1.CreateShapeElement();
				shapeElementCs_3.MirrorType = (ShapeMirrorType)((byte)X.TelrozoTempMdlCsRes_1654);
				shapeElementCs_3.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel668));
				shapeElementCs_3.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel669));
				shapeElementCs_3.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel670));
				shapeElementCs_3.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel671));
				ITableRefShapeLine refShapeLinesBs_1 = singleShapeBs_1.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesBs_1 = refShapeLinesBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1670);
				itemRefShapeLinesBs_1.ColorIndex = SystemSettel.SystemSettel672;
				itemRefShapeLinesBs_1.BorderLineKindIndex = SystemSettel.SystemSettel673;
				itemRefShapeLinesBs_1.BorderSizeIndex = SystemSettel.SystemSettel674;
				// The lines form a chain. Line one ends at X.TelrozoTempMdlCsRes_1674 where line
				// two starts, line two ends at X.TelrozoTempMdlCsRes_1689 where line three starts,
				// and lines three and four both end at X.TelrozoTempMdlCsRes_1700.
				itemRefShapeLinesBs_1.StartPointIndex = SystemSettel.SystemSettel675;
				itemRefShapeLinesBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1674;
				itemRefShapeLinesBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1678;
				itemRefShapeLinesBs_1.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesBs_1.SetNameValue(SystemSettel.SystemSettel676);
				refShapeLinesBs_1.Items.Add(itemRefShapeLinesBs_1);
				itemRefShapeLinesBs_1 = refShapeLinesBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1681);
				itemRefShapeLinesBs_1.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1685);
				itemRefShapeLinesBs_1.ColorIndex = SystemSettel.SystemSettel677;
				itemRefShapeLinesBs_1.BorderLineKindIndex = SystemSettel.SystemSettel678;
				itemRefShapeLinesBs_1.BorderSizeIndex = SystemSettel.SystemSettel679;
				itemRefShapeLinesBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1674;
				itemRefShapeLinesBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1689;
				itemRefShapeLinesBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1693;
				itemRefShapeLinesBs_1.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesBs_1.SetNameValue(SystemSettel.SystemSettel680);
				refShapeLinesBs_1.Items.Add(itemRefShapeLinesBs_1);
				itemRefShapeLinesBs_1 = refShapeLinesBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1696);
				itemRefShapeLinesBs_1.ColorIndex = SystemSettel.SystemSettel681;
				itemRefShapeLinesBs_1.BorderLineKindIndex = SystemSettel.SystemSettel682;
				itemRefShapeLinesBs_1.BorderSizeIndex = SystemSettel.SystemSettel683;
				itemRefShapeLinesBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1689;
				itemRefShapeLinesBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1700;
				itemRefShapeLinesBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1704;
				itemRefShapeLinesBs_1.MeasurementKey = SystemSettel.SystemSettel511;
				itemRefShapeLinesBs_1.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_1.SetNameValue(SystemSettel.SystemSettel684);
				refShapeLinesBs_1.Items.Add(itemRefShapeLinesBs_1);
				itemRefShapeLinesBs_1 = refShapeLinesBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1708);
				itemRefShapeLinesBs_1.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1712);
				itemRefShapeLinesBs_1.ColorIndex = SystemSettel.SystemSettel685;
				itemRefShapeLinesBs_1.BorderLineKindIndex = SystemSettel.SystemSettel686;
				itemRefShapeLinesBs_1.BorderSizeIndex = SystemSettel.SystemSettel687;
				itemRefShapeLinesBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1716;
				itemRefShapeLinesBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1700;
				itemRefShapeLinesBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1720;
				itemRefShapeLinesBs_1.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesBs_1.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_1.SetNameValue(SystemSettel.SystemSettel688);
				refShapeLinesBs_1.Items.Add(itemRefShapeLinesBs_1);
				ITableRefShapeMark refShapeMarksBs_1 = singleShapeBs_1.RefShapeMark;
				// The marks follow the same three-part layout as the first shape, with
				// SystemSettel name values 701, 706 and 710.
				ITableItemRefShapeMark itemRefShapeMarksBs_1 = refShapeMarksBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksBs_1.MarkSide = (ShapeSide)((byte)SystemSettel.SystemSettel689);
				itemRefShapeMarksBs_1.RefGkKey = SystemSettel.SystemSettel690;
				itemRefShapeMarksBs_1.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksBs_1.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_1729);
				itemRefShapeMarksBs_1.ContentTextKey = X.TelrozoTempMdlCsRes_1732;
				itemRefShapeMarksBs_1.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				itemRefShapeMarksBs_1.SetNameValue(SystemSettel.SystemSettel701);
				refShapeMarksBs_1.Items.Add(itemRefShapeMarksBs_1);
				itemRefShapeMarksBs_1 = refShapeMarksBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksBs_1.MarkLineLocation = (ShapeMarkLinePos)((byte)SystemSettel.SystemSettel702);
				itemRefShapeMarksBs_1.MarkSide = (ShapeSide)((byte)SystemSettel.SystemSettel703);
				itemRefShapeMarksBs_1.RefGkKey = (ushort)SystemSettel.SystemSettel704;
				itemRefShapeMarksBs_1.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1745, X.TelrozoTempMdlCsRes_1753);
				itemRefShapeMarksBs_1.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksBs_1.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1761), (int)((byte)X.TelrozoTempMdlCsRes_1765));
				itemRefShapeMarksBs_1.SetNameValue(SystemSettel.SystemSettel706);
				refShapeMarksBs_1.Items.Add(itemRefShapeMarksBs_1);
				itemRefShapeMarksBs_1 = refShapeMarksBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksBs_1.MarkLineLocation = (ShapeMarkLinePos)((byte)SystemSettel.SystemSettel707);
				itemRefShapeMarksBs_1.MarkSide = (ShapeSide)((byte)SystemSettel.SystemSettel708);
				itemRefShapeMarksBs_1.RefGkKey = (ushort)SystemSettel.SystemSettel709;
				itemRefShapeMarksBs_1.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1773, X.TelrozoTempMdlCsRes_1776);
				itemRefShapeMarksBs_1.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksBs_1.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1779), (int)((byte)X.TelrozoTempMdlCsRes_1783));
				itemRefShapeMarksBs_1.SetNameValue(SystemSettel.SystemSettel710);
				refShapeMarksBs_1.Items.Add(itemRefShapeMarksBs_1);
			}
			else
			{
				// Picks the existing second shape by its input-type key.
				ISingleShape singleShapeCsBs_1 = shapeSizeBs_0.SingleShapes.FirstOrDefault(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2854);
				IShapeElement shapeElementBs_1 = singleShapeCsBs_1.ShapeElement;
				Key16 keyBs_1 = shapeElementBs_1.ShapeColors.FirstOrDefault(color => color.Key % X.TelrozoTempMdlCsRes_2858 == X.TelrozoTempMdlCsRes_2862);
				// Here the flag compares against SystemSettel676, the name value the create branch
				// gives its first line. Unlike the first section, no colours are added afterwards.
				shapeElementBs_1.SetBorderHighlighting(new Key16((ushort)SystemSettel.SystemSettel711), keyBs_1, X.TelrozoTempMdlCsRes_1787 != SystemSettel.SystemSettel676);
				shapeElementBs_1.SetBorderHighlighting(new Key16((ushort)SystemSettel.SystemSettel712), keyBs_1, X.TelrozoTempMdlCsRes_1788 != SystemSettel.SystemSettel676);
				ITableRefShapeLine refShapeLinesCsBs_1 = singleShapeCsBs_1.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesCsBs_1 = refShapeLinesCsBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1789);
				itemRefShapeLinesCsBs_1.ColorIndex = SystemSettel.SystemSettel713;
				itemRefShapeLinesCsBs_1.BorderLineKindIndex = SystemSettel.SystemSettel714;
				itemRefShapeLinesCsBs_1.BorderSizeIndex = SystemSettel.SystemSettel715;
				// The line chain repeats with X.TelrozoTempMdlCsRes_1791, 1806 and 1817 as the
				// shared points. Lines three and four again share their end point.
				itemRefShapeLinesCsBs_1.StartPointIndex = SystemSettel.SystemSettel716;
				itemRefShapeLinesCsBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1791;
				itemRefShapeLinesCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1795;
				itemRefShapeLinesCsBs_1.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesCsBs_1.SetNameValue(SystemSettel.SystemSettel717);
				refShapeLinesCsBs_1.Items.Add(itemRefShapeLinesCsBs_1);
				itemRefShapeLinesCsBs_1 = refShapeLinesCsBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1798);
				itemRefShapeLinesCsBs_1.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1802);
				itemRefShapeLinesCsBs_1.ColorIndex = SystemSettel.SystemSettel718;
				itemRefShapeLinesCsBs_1.BorderLineKindIndex = SystemSettel.SystemSettel719;
				itemRefShapeLinesCsBs_1.BorderSizeIndex = SystemSettel.SystemSettel720;
				itemRefShapeLinesCsBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1791;
				itemRefShapeLinesCsBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1806;
				itemRefShapeLinesCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1810;
				itemRefShapeLinesCsBs_1.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesCsBs_1.SetNameValue(SystemSettel.SystemSettel721);
				refShapeLinesCsBs_1.Items.Add(itemRefShapeLinesCsBs_1);
				itemRefShapeLinesCsBs_1 = refShapeLinesCsBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1813);
				itemRefShapeLinesCsBs_1.ColorIndex = SystemSettel.SystemSettel722;
				itemRefShapeLinesCsBs_1.BorderLineKindIndex = SystemSettel.SystemSettel723;
				itemRefShapeLinesCsBs_1.BorderSizeIndex = SystemSettel.SystemSettel724;
				itemRefShapeLinesCsBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1806;
				itemRefShapeLinesCsBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1817;
				itemRefShapeLinesCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1821;
				itemRefShapeLinesCsBs_1.MeasurementKey = SystemSettel.SystemSettel511;
				itemRefShapeLinesCsBs_1.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_1.SetNameValue(SystemSettel.SystemSettel725);
				refShapeLinesCsBs_1.Items.Add(itemRefShapeLinesCsBs_1);
				itemRefShapeLinesCsBs_1 = refShapeLinesCsBs_1.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_1.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1824);
				itemRefShapeLinesCsBs_1.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1828);
				itemRefShapeLinesCsBs_1.ColorIndex = SystemSettel.SystemSettel726;
				itemRefShapeLinesCsBs_1.BorderLineKindIndex = SystemSettel.SystemSettel727;
				itemRefShapeLinesCsBs_1.BorderSizeIndex = SystemSettel.SystemSettel728;
				itemRefShapeLinesCsBs_1.StartPointIndex = X.TelrozoTempMdlCsRes_1832;
				itemRefShapeLinesCsBs_1.EndPointIndex = X.TelrozoTempMdlCsRes_1817;
				itemRefShapeLinesCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1836;
				itemRefShapeLinesCsBs_1.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesCsBs_1.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_1.SetNameValue(SystemSettel.SystemSettel729);
				refShapeLinesCsBs_1.Items.Add(itemRefShapeLinesCsBs_1);
				ITableRefShapeMark refShapeMarksCsBs_1 = singleShapeCsBs_1.RefShapeMark;
				ITableItemRefShapeMark itemRefShapeMarksCsBs_1 = refShapeMarksCsBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_1.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1839);
				itemRefShapeMarksCsBs_1.RefGkKey = X.TelrozoTempMdlCsRes_1843;
				itemRefShapeMarksCsBs_1.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksCsBs_1.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_1863);
				itemRefShapeMarksCsBs_1.ContentTextKey = X.TelrozoTempMdlCsRes_1866;
				itemRefShapeMarksCsBs_1.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				// The marks reuse the name values SystemSettel701, 706 and 710 from the create
				// branch, so both paths give marks the same names.
				itemRefShapeMarksCsBs_1.SetNameValue(SystemSettel.SystemSettel701);
				refShapeMarksCsBs_1.Items.Add(itemRefShapeMarksCsBs_1);
				itemRefShapeMarksCsBs_1 = refShapeMarksCsBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_1.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1880);
				itemRefShapeMarksCsBs_1.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1884);
				itemRefShapeMarksCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1888;
				itemRefShapeMarksCsBs_1.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1892, X.TelrozoTempMdlCsRes_1900);
				itemRefShapeMarksCsBs_1.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksCsBs_1.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1908), (int)((byte)X.TelrozoTempMdlCsRes_1912));
				itemRefShapeMarksCsBs_1.SetNameValue(SystemSettel.SystemSettel706);
				refShapeMarksCsBs_1.Items.Add(itemRefShapeMarksCsBs_1);
				itemRefShapeMarksCsBs_1 = refShapeMarksCsBs_1.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_1.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_1916);
				itemRefShapeMarksCsBs_1.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_1920);
				itemRefShapeMarksCsBs_1.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1924;
				itemRefShapeMarksCsBs_1.Offset = new Position<double>(X.TelrozoTempMdlCsRes_1928, X.TelrozoTempMdlCsRes_1936);
				itemRefShapeMarksCsBs_1.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksCsBs_1.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_1944), (int)((byte)X.TelrozoTempMdlCsRes_1948));
				itemRefShapeMarksCsBs_1.SetNameValue(SystemSettel.SystemSettel710);
				refShapeMarksCsBs_1.Items.Add(itemRefShapeMarksCsBs_1);
			}

			// Third shape section: created when no shape of this size has input-type key
			// X.TelrozoTempMdlCsRes_2866.
			if (!shapeSizeBs_0.SingleShapes.Any(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2866))
			{
				ISingleShape singleShapeBs_2 = shapeData.AddNewSingleShape(shapeSizeBs_0);
				IShapeElement shapeElementCs_4 = singleShapeBs_2.ShapeElement;
				singleShapeBs_2.SetBorderHighlighting(X.TelrozoTempMdlCsRes_1952, X.TelrozoTempMdlCsRes_1955);
				singleShapeBs_2.ShapeInputType = (ShapeInputType)((byte)X.TelrozoTempMdlCsRes_1958);
				singleShapeBs_2.ShapeName = SystemSettel.SystemSettel807;
				IShapeElement shapeElementCs_5 = singleShapeBs_2.CreateShapeElement();
				// This shape gets six colours, SystemSettel808 to SystemSettel813, where the first
				// two shapes get four.
				shapeElementCs_5.MirrorType = (ShapeMirrorType)((byte)X.TelrozoTempMdlCsRes_1964);
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel808));
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel809));
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel810));
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel811));
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel812));
				shapeElementCs_5.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel813));
				ITableRefShapeLine refShapeLinesBs_2 = singleShapeBs_2.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesBs_2 = refShapeLinesBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1980);
				itemRefShapeLinesBs_2.ColorIndex = SystemSettel.SystemSettel814;
				itemRefShapeLinesBs_2.BorderLineKindIndex = SystemSettel.SystemSettel815;
				itemRefShapeLinesBs_2.BorderSizeIndex = SystemSettel.SystemSettel816;
				itemRefShapeLinesBs_2.StartPointIndex = SystemSettel.SystemSettel1076;
				// Same chain pattern with X.TelrozoTempMdlCsRes_1978, 1995 and 2006 as shared
				// points between consecutive lines.
				itemRefShapeLinesBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_1978;
				itemRefShapeLinesBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1984;
				itemRefShapeLinesBs_2.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesBs_2.SetNameValue(SystemSettel.SystemSettel817);
				refShapeLinesBs_2.Items.Add(itemRefShapeLinesBs_2);
				itemRefShapeLinesBs_2 = refShapeLinesBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_1987);
				itemRefShapeLinesBs_2.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_1991);
				itemRefShapeLinesBs_2.ColorIndex = SystemSettel.SystemSettel818;
				itemRefShapeLinesBs_2.BorderLineKindIndex = SystemSettel.SystemSettel819;
				itemRefShapeLinesBs_2.BorderSizeIndex = SystemSettel.SystemSettel820;
				itemRefShapeLinesBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_1978;
				itemRefShapeLinesBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_1995;
				itemRefShapeLinesBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_1999;
				itemRefShapeLinesBs_2.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesBs_2.SetNameValue(SystemSettel.SystemSettel821);
				refShapeLinesBs_2.Items.Add(itemRefShapeLinesBs_2);
				itemRefShapeLinesBs_2 = refShapeLinesBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2002);
				itemRefShapeLinesBs_2.ColorIndex = SystemSettel.SystemSettel822;
				itemRefShapeLinesBs_2.BorderLineKindIndex = SystemSettel.SystemSettel823;
				itemRefShapeLinesBs_2.BorderSizeIndex = SystemSettel.SystemSettel824;
				itemRefShapeLinesBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_1995;
				itemRefShapeLinesBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2006;
				itemRefShapeLinesBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2010;
				itemRefShapeLinesBs_2.MeasurementKey = SystemSettel.SystemSettel511;
				itemRefShapeLinesBs_2.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_2.SetNameValue(SystemSettel.SystemSettel825);
				refShapeLinesBs_2.Items.Add(itemRefShapeLinesBs_2);
				itemRefShapeLinesBs_2 = refShapeLinesBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2013);
				itemRefShapeLinesBs_2.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2017);
				itemRefShapeLinesBs_2.ColorIndex = SystemSettel.SystemSettel826;
				itemRefShapeLinesBs_2.BorderLineKindIndex = SystemSettel.SystemSettel827;
				itemRefShapeLinesBs_2.BorderSizeIndex = SystemSettel.SystemSettel828;
				itemRefShapeLinesBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_2021;
				itemRefShapeLinesBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2006;
				itemRefShapeLinesBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2025;
				itemRefShapeLinesBs_2.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesBs_2.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_2.SetNameValue(SystemSettel.SystemSettel829);
				refShapeLinesBs_2.Items.Add(itemRefShapeLinesBs_2);
				ITableRefShapeMark refShapeMarksBs_2 = singleShapeBs_2.RefShapeMark;
				ITableItemRefShapeMark itemRefShapeMarksBs_2 = refShapeMarksBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2028);
				itemRefShapeMarksBs_2.RefGkKey = X.TelrozoTempMdlCsRes_2032;
				itemRefShapeMarksBs_2.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksBs_2.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_2052);
				itemRefShapeMarksBs_2.ContentTextKey = X.TelrozoTempMdlCsRes_2055;
				itemRefShapeMarksBs_2.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				// The three marks use name values SystemSettel460, 508 and 530. The fourth shape
				// reuses 508 and 530 for its second and third marks.
				itemRefShapeMarksBs_2.SetNameValue(SystemSettel.SystemSettel460);
				refShapeMarksBs_2.Items.Add(itemRefShapeMarksBs_2);
				itemRefShapeMarksBs_2 = refShapeMarksBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksBs_2.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2069);
				itemRefShapeMarksBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2073);
				itemRefShapeMarksBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2077;
				itemRefShapeMarksBs_2.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2081, X.TelrozoTempMdlCsRes_2089);
				itemRefShapeMarksBs_2.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksBs_2.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2097), (int)((byte)X.TelrozoTempMdlCsRes_2101));
				itemRefShapeMarksBs_2.SetNameValue(SystemSettel.SystemSettel508);
				refShapeMarksBs_2.Items.Add(itemRefShapeMarksBs_2);
				itemRefShapeMarksBs_2 = refShapeMarksBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksBs_2.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2105);
				itemRefShapeMarksBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2109);
				itemRefShapeMarksBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2113;
				itemRefShapeMarksBs_2.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2117, X.TelrozoTempMdlCsRes_2125);
				itemRefShapeMarksBs_2.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksBs_2.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2133), (int)((byte)X.TelrozoTempMdlCsRes_2137));
				itemRefShapeMarksBs_2.SetNameValue(SystemSettel.SystemSettel530);
				refShapeMarksBs_2.Items.Add(itemRefShapeMarksBs_2);
			}
			else
			{
				// Picks the existing third shape by its input-type key.
				ISingleShape singleShapeCsBs_2 = shapeSizeBs_0.SingleShapes.FirstOrDefault(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2870);
				IShapeElement shapeElementBs_2 = singleShapeCsBs_2.ShapeElement;
				Key16 keyBs_2 = shapeElementBs_2.ShapeColors.FirstOrDefault(color => color.Key % X.TelrozoTempMdlCsRes_2874 == X.TelrozoTempMdlCsRes_2878);
				// Three border-highlighting calls here. Each flag compares against
				// SystemSettel810, one of the six colour keys that the create branch adds.
				shapeElementBs_2.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2141), keyBs_2, X.TelrozoTempMdlCsRes_2145 != SystemSettel.SystemSettel810);
				shapeElementBs_2.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2148), keyBs_2, X.TelrozoTempMdlCsRes_2149 != SystemSettel.SystemSettel810);
				shapeElementBs_2.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2152), keyBs_2, X.TelrozoTempMdlCsRes_2153 != SystemSettel.SystemSettel810);
				// Three more colour keys are appended to the existing element, one more than the
				// first section adds.
				shapeElementBs_2.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_2156));
				shapeElementBs_2.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_2160));
				shapeElementBs_2.ShapeColors.Add(new Key16((ushort)X.TelrozoTempMdlCsRes_2164));
				ITableRefShapeLine refShapeLinesCsBs_2 = singleShapeCsBs_2.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesCsBs_2 = refShapeLinesCsBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2166);
				itemRefShapeLinesCsBs_2.ColorIndex = X.TelrozoTempMdlCsRes_2170;
				itemRefShapeLinesCsBs_2.BorderLineKindIndex = X.TelrozoTempMdlCsRes_2174;
				itemRefShapeLinesCsBs_2.BorderSizeIndex = X.TelrozoTempMdlCsRes_2178;
				// The chain here starts at X.TelrozoTempMdlCsRes_2182 and runs through 2186, 2213
				// and 2236. Line four again ends where line three ends.
				itemRefShapeLinesCsBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_2182;
				itemRefShapeLinesCsBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2186;
				itemRefShapeLinesCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2190;
				itemRefShapeLinesCsBs_2.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesCsBs_2.SetNameValue(SystemSettel.SystemSettel831);
				refShapeLinesCsBs_2.Items.Add(itemRefShapeLinesCsBs_2);
				itemRefShapeLinesCsBs_2 = refShapeLinesCsBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2193);
				itemRefShapeLinesCsBs_2.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2197);
				itemRefShapeLinesCsBs_2.ColorIndex = X.TelrozoTempMdlCsRes_2201;
				itemRefShapeLinesCsBs_2.BorderLineKindIndex = X.TelrozoTempMdlCsRes_2205;
				itemRefShapeLinesCsBs_2.BorderSizeIndex = X.TelrozoTempMdlCsRes_2209;
				itemRefShapeLinesCsBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_2186;
				itemRefShapeLinesCsBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2213;
				itemRefShapeLinesCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2217;
				itemRefShapeLinesCsBs_2.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesCsBs_2.SetNameValue(SystemSettel.SystemSettel832);
				refShapeLinesCsBs_2.Items.Add(itemRefShapeLinesCsBs_2);
				itemRefShapeLinesCsBs_2 = refShapeLinesCsBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2220);
				itemRefShapeLinesCsBs_2.ColorIndex = X.TelrozoTempMdlCsRes_2224;
				itemRefShapeLinesCsBs_2.BorderLineKindIndex = X.TelrozoTempMdlCsRes_2228;
				itemRefShapeLinesCsBs_2.BorderSizeIndex = X.TelrozoTempMdlCsRes_2232;
				itemRefShapeLinesCsBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_2213;
				itemRefShapeLinesCsBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2236;
				itemRefShapeLinesCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2240;
				itemRefShapeLinesCsBs_2.MeasurementKey = SystemSettel.SystemSettel511;
				itemRefShapeLinesCsBs_2.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_2.SetNameValue(SystemSettel.SystemSettel833);
				refShapeLinesCsBs_2.Items.Add(itemRefShapeLinesCsBs_2);
				itemRefShapeLinesCsBs_2 = refShapeLinesCsBs_2.CreateItemRefShapeLine();
				itemRefShapeLinesCsBs_2.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2243);
				itemRefShapeLinesCsBs_2.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2247);
				itemRefShapeLinesCsBs_2.ColorIndex = X.TelrozoTempMdlCsRes_2251;
				itemRefShapeLinesCsBs_2.BorderLineKindIndex = X.TelrozoTempMdlCsRes_2255;
				itemRefShapeLinesCsBs_2.BorderSizeIndex = X.TelrozoTempMdlCsRes_2259;
				itemRefShapeLinesCsBs_2.StartPointIndex = X.TelrozoTempMdlCsRes_2263;
				itemRefShapeLinesCsBs_2.EndPointIndex = X.TelrozoTempMdlCsRes_2236;
				itemRefShapeLinesCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2267;
				itemRefShapeLinesCsBs_2.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesCsBs_2.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesCsBs_2.SetNameValue(SystemSettel.SystemSettel834);
				refShapeLinesCsBs_2.Items.Add(itemRefShapeLinesCsBs_2);
				ITableRefShapeMark refShapeMarksCsBs_2 = singleShapeCsBs_2.RefShapeMark;
				ITableItemRefShapeMark itemRefShapeMarksCsBs_2 = refShapeMarksCsBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2270);
				itemRefShapeMarksCsBs_2.RefGkKey = X.TelrozoTempMdlCsRes_2274;
				itemRefShapeMarksCsBs_2.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksCsBs_2.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_2294);
				itemRefShapeMarksCsBs_2.ContentTextKey = X.TelrozoTempMdlCsRes_2297;
				itemRefShapeMarksCsBs_2.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				itemRefShapeMarksCsBs_2.SetNameValue(SystemSettel.SystemSettel460);
				refShapeMarksCsBs_2.Items.Add(itemRefShapeMarksCsBs_2);
				itemRefShapeMarksCsBs_2 = refShapeMarksCsBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_2.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2311);
				itemRefShapeMarksCsBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2315);
				itemRefShapeMarksCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2319;
				itemRefShapeMarksCsBs_2.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2323, X.TelrozoTempMdlCsRes_2331);
				itemRefShapeMarksCsBs_2.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksCsBs_2.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2339), (int)((byte)X.TelrozoTempMdlCsRes_2343));
				itemRefShapeMarksCsBs_2.SetNameValue(SystemSettel.SystemSettel508);
				refShapeMarksCsBs_2.Items.Add(itemRefShapeMarksCsBs_2);
				itemRefShapeMarksCsBs_2 = refShapeMarksCsBs_2.CreateItemRefShapeMark();
				itemRefShapeMarksCsBs_2.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2347);
				itemRefShapeMarksCsBs_2.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2351);
				itemRefShapeMarksCsBs_2.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2355;
				itemRefShapeMarksCsBs_2.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2359, X.TelrozoTempMdlCsRes_2367);
				itemRefShapeMarksCsBs_2.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksCsBs_2.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2375), (int)((byte)X.TelrozoTempMdlCsRes_2379));
				itemRefShapeMarksCsBs_2.SetNameValue(SystemSettel.SystemSettel530);
				refShapeMarksCsBs_2.Items.Add(itemRefShapeMarksCsBs_2);
			}

			// Fourth shape section: created when no shape of this size has input-type key
			// X.TelrozoTempMdlCsRes_2882.
			if (!shapeSizeBs_0.SingleShapes.Any(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2882))
			{
				ISingleShape singleShapeBs_3 = shapeData.AddNewSingleShape(shapeSizeBs_0);
				IShapeElement shapeElementCs_6 = singleShapeBs_3.ShapeElement;
				singleShapeBs_3.SetBorderHighlighting(X.TelrozoTempMdlCsRes_2383, X.TelrozoTempMdlCsRes_2386);
				singleShapeBs_3.ShapeInputType = (ShapeInputType)((byte)X.TelrozoTempMdlCsRes_2389);
				singleShapeBs_3.ShapeName = SystemSettel.SystemSettel863;
				IShapeElement shapeElementCs_7 = singleShapeBs_3.CreateShapeElement();
				// Six colours again, SystemSettel864 to SystemSettel869, as in the third shape.
				shapeElementCs_7.MirrorType = (ShapeMirrorType)((byte)X.TelrozoTempMdlCsRes_2395);
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel864));
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel865));
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel866));
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel867));
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel868));
				shapeElementCs_7.ShapeColors.Add(new Key16((ushort)SystemSettel.SystemSettel869));
				ITableRefShapeLine refShapeLinesBs_3 = singleShapeBs_3.RefShapeLine;
				ITableItemRefShapeLine itemRefShapeLinesBs_3 = refShapeLinesBs_3.CreateItemRefShapeLine();
				itemRefShapeLinesBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2411);
				itemRefShapeLinesBs_3.ColorIndex = SystemSettel.SystemSettel870;
				itemRefShapeLinesBs_3.BorderLineKindIndex = SystemSettel.SystemSettel871;
				itemRefShapeLinesBs_3.BorderSizeIndex = SystemSettel.SystemSettel872;
				itemRefShapeLinesBs_3.StartPointIndex = SystemSettel.SystemSettel873;
				// The chain points are X.TelrozoTempMdlCsRes_2409, 2426 and 2437. Line one starts
				// at SystemSettel873, which the existing-shape path below also uses as its first
				// start point.
				itemRefShapeLinesBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2409;
				itemRefShapeLinesBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2415;
				itemRefShapeLinesBs_3.MeasurementKey = SystemSettel.SystemSettel509;
				itemRefShapeLinesBs_3.SetNameValue(SystemSettel.SystemSettel874);
				refShapeLinesBs_3.Items.Add(itemRefShapeLinesBs_3);
				itemRefShapeLinesBs_3 = refShapeLinesBs_3.CreateItemRefShapeLine();
				itemRefShapeLinesBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2418);
				itemRefShapeLinesBs_3.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2422);
				itemRefShapeLinesBs_3.ColorIndex = SystemSettel.SystemSettel875;
				itemRefShapeLinesBs_3.BorderLineKindIndex = SystemSettel.SystemSettel876;
				itemRefShapeLinesBs_3.BorderSizeIndex = SystemSettel.SystemSettel877;
				itemRefShapeLinesBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2409;
				itemRefShapeLinesBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2426;
				itemRefShapeLinesBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2430;
				itemRefShapeLinesBs_3.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeLinesBs_3.SetNameValue(SystemSettel.SystemSettel878);
				refShapeLinesBs_3.Items.Add(itemRefShapeLinesBs_3);
				itemRefShapeLinesBs_3 = refShapeLinesBs_3.CreateItemRefShapeLine();
				itemRefShapeLinesBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2433);
				itemRefShapeLinesBs_3.ColorIndex = SystemSettel.SystemSettel879;
				itemRefShapeLinesBs_3.BorderLineKindIndex = SystemSettel.SystemSettel880;
				itemRefShapeLinesBs_3.BorderSizeIndex = SystemSettel.SystemSettel881;
				itemRefShapeLinesBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2426;
				itemRefShapeLinesBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2437;
				itemRefShapeLinesBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2441;
				itemRefShapeLinesBs_3.MeasurementKey = SystemSettel.SystemSettel511;
				itemRefShapeLinesBs_3.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_3.SetNameValue(SystemSettel.SystemSettel882);
				refShapeLinesBs_3.Items.Add(itemRefShapeLinesBs_3);
				itemRefShapeLinesBs_3 = refShapeLinesBs_3.CreateItemRefShapeLine();
				itemRefShapeLinesBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2444);
				itemRefShapeLinesBs_3.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2448);
				itemRefShapeLinesBs_3.ColorIndex = SystemSettel.SystemSettel883;
				itemRefShapeLinesBs_3.BorderLineKindIndex = SystemSettel.SystemSettel884;
				itemRefShapeLinesBs_3.BorderSizeIndex = SystemSettel.SystemSettel885;
				itemRefShapeLinesBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2452;
				itemRefShapeLinesBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2437;
				itemRefShapeLinesBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2456;
				itemRefShapeLinesBs_3.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeLinesBs_3.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
				itemRefShapeLinesBs_3.SetNameValue(SystemSettel.SystemSettel886);
				refShapeLinesBs_3.Items.Add(itemRefShapeLinesBs_3);
				ITableRefShapeMark refShapeMarksBs_3 = singleShapeBs_3.RefShapeMark;
				ITableItemRefShapeMark itemRefShapeMarksBs_3 = refShapeMarksBs_3.CreateItemRefShapeMark();
				itemRefShapeMarksBs_3.MarkSide = (ShapeSide)((byte)SystemSettel.SystemSettel887);
				itemRefShapeMarksBs_3.RefGkKey = SystemSettel.SystemSettel888;
				itemRefShapeMarksBs_3.MeasurementKey = X.TelrozoTempMdlCsRes_728;
				itemRefShapeMarksBs_3.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_2469);
				itemRefShapeMarksBs_3.ContentTextKey = X.TelrozoTempMdlCsRes_2472;
				itemRefShapeMarksBs_3.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
				itemRefShapeMarksBs_3.SetNameValue(SystemSettel.SystemSettel889);
				refShapeMarksBs_3.Items.Add(itemRefShapeMarksBs_3);
				itemRefShapeMarksBs_3 = refShapeMarksBs_3.CreateItemRefShapeMark();
				itemRefShapeMarksBs_3.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2483);
				itemRefShapeMarksBs_3.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2487);
				itemRefShapeMarksBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2491;
				itemRefShapeMarksBs_3.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2495, X.TelrozoTempMdlCsRes_2503);
				itemRefShapeMarksBs_3.MeasurementKey = SystemSettel.SystemSettel510;
				itemRefShapeMarksBs_3.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2511), (int)((byte)X.TelrozoTempMdlCsRes_2515));
				itemRefShapeMarksBs_3.SetNameValue(SystemSettel.SystemSettel508);
				refShapeMarksBs_3.Items.Add(itemRefShapeMarksBs_3);
				itemRefShapeMarksBs_3 = refShapeMarksBs_3.CreateItemRefShapeMark();
				itemRefShapeMarksBs_3.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2519);
				itemRefShapeMarksBs_3.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2523);
				itemRefShapeMarksBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2527;
				itemRefShapeMarksBs_3.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2531, X.TelrozoTempMdlCsRes_2539);
				itemRefShapeMarksBs_3.MeasurementKey = SystemSettel.SystemSettel513;
				itemRefShapeMarksBs_3.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2547), (int)((byte)X.TelrozoTempMdlCsRes_2551));
				itemRefShapeMarksBs_3.SetNameValue(SystemSettel.SystemSettel530);
				refShapeMarksBs_3.Items.Add(itemRefShapeMarksBs_3);
				// Returning here means the code after this if runs only when the fourth shape
				// already exists, which has the same effect as an else branch.
				return;
			}

			// Picks the existing fourth shape by its input-type key.
			ISingleShape singleShapeCsBs_3 = shapeSizeBs_0.SingleShapes.FirstOrDefault(singleShape => singleShape.ShapeInputType.Key == X.TelrozoTempMdlCsRes_2886);
			IShapeElement shapeElementBs_3 = singleShapeCsBs_3.ShapeElement;
			Key16 keyBs_3 = shapeElementBs_3.ShapeColors.FirstOrDefault(color => color.Key % X.TelrozoTempMdlCsRes_2890 == X.TelrozoTempMdlCsRes_2894);
			// All three flags compare against SystemSettel865, one of the colour keys the create
			// branch adds. Grading and fabric rows use that value elsewhere as a PointKeyIndex.
			shapeElementBs_3.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2555), keyBs_3, X.TelrozoTempMdlCsRes_2559 != SystemSettel.SystemSettel865);
			shapeElementBs_3.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2562), keyBs_3, X.TelrozoTempMdlCsRes_2563 != SystemSettel.SystemSettel865);
			shapeElementBs_3.SetBorderHighlighting(new Key16((ushort)X.TelrozoTempMdlCsRes_2566), keyBs_3, X.TelrozoTempMdlCsRes_2567 != SystemSettel.SystemSettel865);
			ITableRefShapeLine refShapeLinesCsBs_3 = singleShapeCsBs_3.RefShapeLine;
			ITableItemRefShapeLine itemRefShapeLinesCsBs_3 = refShapeLinesCsBs_3.CreateItemRefShapeLine();
			itemRefShapeLinesCsBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2570);
			itemRefShapeLinesCsBs_3.ColorIndex = SystemSettel.SystemSettel890;
			itemRefShapeLinesCsBs_3.BorderLineKindIndex = SystemSettel.SystemSettel891;
			itemRefShapeLinesCsBs_3.BorderSizeIndex = SystemSettel.SystemSettel892;
			// Same start point SystemSettel873 as the create branch, with the chain continuing
			// through X.TelrozoTempMdlCsRes_2574, 2589 and 2600.
			itemRefShapeLinesCsBs_3.StartPointIndex = SystemSettel.SystemSettel873;
			itemRefShapeLinesCsBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2574;
			itemRefShapeLinesCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2578;
			itemRefShapeLinesCsBs_3.MeasurementKey = SystemSettel.SystemSettel509;
			itemRefShapeLinesCsBs_3.SetNameValue(SystemSettel.SystemSettel893);
			refShapeLinesCsBs_3.Items.Add(itemRefShapeLinesCsBs_3);
			itemRefShapeLinesCsBs_3 = refShapeLinesCsBs_3.CreateItemRefShapeLine();
			itemRefShapeLinesCsBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2581);
			itemRefShapeLinesCsBs_3.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2585);
			itemRefShapeLinesCsBs_3.ColorIndex = SystemSettel.SystemSettel894;
			itemRefShapeLinesCsBs_3.BorderLineKindIndex = SystemSettel.SystemSettel895;
			itemRefShapeLinesCsBs_3.BorderSizeIndex = SystemSettel.SystemSettel896;
			itemRefShapeLinesCsBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2574;
			itemRefShapeLinesCsBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2589;
			itemRefShapeLinesCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2593;
			itemRefShapeLinesCsBs_3.MeasurementKey = SystemSettel.SystemSettel510;
			itemRefShapeLinesCsBs_3.SetNameValue(SystemSettel.SystemSettel897);
			refShapeLinesCsBs_3.Items.Add(itemRefShapeLinesCsBs_3);
			itemRefShapeLinesCsBs_3 = refShapeLinesCsBs_3.CreateItemRefShapeLine();
			itemRefShapeLinesCsBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2596);
			itemRefShapeLinesCsBs_3.ColorIndex = SystemSettel.SystemSettel898;
			itemRefShapeLinesCsBs_3.BorderLineKindIndex = SystemSettel.SystemSettel899;
			itemRefShapeLinesCsBs_3.BorderSizeIndex = SystemSettel.SystemSettel900;
			itemRefShapeLinesCsBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2589;
			itemRefShapeLinesCsBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2600;
			itemRefShapeLinesCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2604;
			itemRefShapeLinesCsBs_3.MeasurementKey = SystemSettel.SystemSettel511;
			itemRefShapeLinesCsBs_3.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
			itemRefShapeLinesCsBs_3.SetNameValue(SystemSettel.SystemSettel901);
			refShapeLinesCsBs_3.Items.Add(itemRefShapeLinesCsBs_3);
			itemRefShapeLinesCsBs_3 = refShapeLinesCsBs_3.CreateItemRefShapeLine();
			itemRefShapeLinesCsBs_3.ShapeCurveTypeForMainLine = (ShapeCurveType)((byte)X.TelrozoTempMdlCsRes_2607);
			itemRefShapeLinesCsBs_3.LinePosition = (LineLocation)((byte)X.TelrozoTempMdlCsRes_2611);
			itemRefShapeLinesCsBs_3.ColorIndex = SystemSettel.SystemSettel902;
			itemRefShapeLinesCsBs_3.BorderLineKindIndex = SystemSettel.SystemSettel903;
			itemRefShapeLinesCsBs_3.BorderSizeIndex = SystemSettel.SystemSettel904;
			itemRefShapeLinesCsBs_3.StartPointIndex = X.TelrozoTempMdlCsRes_2615;
			itemRefShapeLinesCsBs_3.EndPointIndex = X.TelrozoTempMdlCsRes_2600;
			itemRefShapeLinesCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2619;
			itemRefShapeLinesCsBs_3.MeasurementKey = SystemSettel.SystemSettel513;
			itemRefShapeLinesCsBs_3.IsBetweenPointsDottedLine = SystemSettel.SystemSettel512;
			itemRefShapeLinesCsBs_3.SetNameValue(SystemSettel.SystemSettel905);
			refShapeLinesCsBs_3.Items.Add(itemRefShapeLinesCsBs_3);
			ITableRefShapeMark refShapeMarksCsBs_3 = singleShapeCsBs_3.RefShapeMark;
			// The marks mirror the create branch: grade SystemSettel459 and name values
			// SystemSettel889, 508 and 530.
			ITableItemRefShapeMark itemRefShapeMarksCsBs_3 = refShapeMarksCsBs_3.CreateItemRefShapeMark();
			itemRefShapeMarksCsBs_3.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2622);
			itemRefShapeMarksCsBs_3.RefGkKey = X.TelrozoTempMdlCsRes_2626;
			itemRefShapeMarksCsBs_3.MeasurementKey = X.TelrozoTempMdlCsRes_728;
			itemRefShapeMarksCsBs_3.MarkContentKind = (MarkContentKind)((byte)X.TelrozoTempMdlCsRes_2757);
			itemRefShapeMarksCsBs_3.ContentTextKey = X.TelrozoTempMdlCsRes_2760;
			itemRefShapeMarksCsBs_3.RefGradeKey = (ushort)SystemSettel.SystemSettel459;
			itemRefShapeMarksCsBs_3.SetNameValue(SystemSettel.SystemSettel889);
			refShapeMarksCsBs_3.Items.Add(itemRefShapeMarksCsBs_3);
			itemRefShapeMarksCsBs_3 = refShapeMarksCsBs_3.CreateItemRefShapeMark();
			itemRefShapeMarksCsBs_3.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2774);
			itemRefShapeMarksCsBs_3.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2778);
			itemRefShapeMarksCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2782;
			itemRefShapeMarksCsBs_3.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2786, X.TelrozoTempMdlCsRes_2794);
			itemRefShapeMarksCsBs_3.MeasurementKey = SystemSettel.SystemSettel510;
			itemRefShapeMarksCsBs_3.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2802), (int)((byte)X.TelrozoTempMdlCsRes_2806));
			itemRefShapeMarksCsBs_3.SetNameValue(SystemSettel.SystemSettel508);
			refShapeMarksCsBs_3.Items.Add(itemRefShapeMarksCsBs_3);
			itemRefShapeMarksCsBs_3 = refShapeMarksCsBs_3.CreateItemRefShapeMark();
			itemRefShapeMarksCsBs_3.MarkLineLocation = (ShapeMarkLinePos)((byte)X.TelrozoTempMdlCsRes_2810);
			itemRefShapeMarksCsBs_3.MarkSide = (ShapeSide)((byte)X.TelrozoTempMdlCsRes_2814);
			itemRefShapeMarksCsBs_3.RefGkKey = (ushort)X.TelrozoTempMdlCsRes_2818;
			itemRefShapeMarksCsBs_3.Offset = new Position<double>(X.TelrozoTempMdlCsRes_2822, X.TelrozoTempMdlCsRes_2830);
			itemRefShapeMarksCsBs_3.MeasurementKey = SystemSettel.SystemSettel513;
			itemRefShapeMarksCsBs_3.PointRangeIndex = new Position<int>((int)((byte)X.TelrozoTempMdlCsRes_2838), (int)((byte)X.TelrozoTempMdlCsRes_2842));
			itemRefShapeMarksCsBs_3.SetNameValue(SystemSettel.SystemSettel530);
			// Last statement of the method. Nothing is returned, and every change made above lives
			// in shapeData.
			refShapeMarksCsBs_3.Items.Add(itemRefShapeMarksCsBs_3);
		}
	}
}
