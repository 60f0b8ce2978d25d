/*
 * Fills a shape's grading tables and three auxiliary outline shapes with a fixed set of template
 * entries. SetTemplateData works in this order: measurement rows, formula rows that cite those
 * rows and other measurement keys, dimensioning rows, grading points, fabric piece rows, custom
 * metadata, and finally single shapes on a comment shape size. Each table item is built the same
 * way: create it from its owning table, set its properties, attach child data, then pass it to
 * AddTableItemRef. Keys such as BA_GK_HL1_1 and BA_GK_HL1_2 link the sections, so renaming one
 * means changing every reference in the method. The table sections add entries on every call,
 * while the shape section first looks for existing shapes by key and creates them only when they
 * are missing.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates {
    /// <summary>
    /// Implementation of the template setter of the "TELROZO" type.  
    /// </summary>       
    [Guid("f2f19b2b-d95d-481f-855f-39f89406355c")]
    public sealed class TelrozoTemplateSetter27 : ITelrozoTemplateSetter
    {


        #region ITelrozoTemplateSetter Members

        /// <summary>
        /// Sets the data of a template.
        /// </summary>
        /// <param name="shapeData">The template specific data.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The literal is the same GUID as the class's Guid attribute and as each ShapeSizeId
            // assigned below. This local feeds KeyOfSizeSpecificElement in the dimensioning and
            // fabric piece sections, but the ShapeSizeId assignments repeat the literal instead of
            // using it. Changing the id therefore means editing this line and every repeated
            // literal together.
            System.Guid measurementGeneralOptionsModeGuid = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");


            #region HL Table Values
            {
                // Both measurement rows go into this one table reference. Each row sits in its own
                // brace block, which scopes tableData so the same name can be declared again for
                // the next row.
                ITableRefMeasurement tableRefMeasurement = shapeData.Grading.TableMeasurement;
                {
                    // A row is only created here; it enters the table at the AddTableItemRef call
                    // after its cell data is attached.
                    var tableData = tableRefMeasurement.CreateTableItemRef();
                    // "I".Length is 1, so 1 != 0 gives true and row A is marked used. Row B below
                    // uses "" != "", which gives false.
                    tableData.IsUsed = "I".Length != 0;
                    // This key is the one the later sections cite. Seven of the eight formula
                    // rows, several grading points, the second fabric piece row and the first line
                    // of shape 102 (through BA_GK_HL1_2) all refer back to the two keys defined
                    // here.
                    tableData.Key = "BA_GK_HL1_1".AsKey();
                    tableData.Identifier = "A";
                    tableData.Description = "";
                    {
                        // Each row gets one cell, created from the row itself, filled, and
                        // attached with AddMeasurementOrFormulaData before the row is added to the
                        // table.
                        var tableCellData = tableData.CreateMeasurementOrFormulaData();
                        tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                        // Worked value: for the size identified by the GUID above, row A holds 95
                        // cm and row B holds 60 cm. Both values are stored whether or not the row
                        // is marked used.
                        tableCellData.LengthInCm = 95;
                        tableData.AddMeasurementOrFormulaData(tableCellData);
                    }
                    // Adding the row last means its cell is already attached when the table
                    // receives it.
                    tableRefMeasurement.AddTableItemRef(tableData);
                }
                {
                    var tableData = tableRefMeasurement.CreateTableItemRef();
                    // "" != "" compares two equal strings, so IsUsed is false. Row B is still
                    // added to the table with its 60 cm value.
                    tableData.IsUsed = "" != "";
                    tableData.Key = "BA_GK_HL1_2".AsKey();
                    tableData.Identifier = "B";
                    tableData.Description = "";
                    {
                        var tableCellData = tableData.CreateMeasurementOrFormulaData();
                        tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                        tableCellData.LengthInCm = 60;
                        tableData.AddMeasurementOrFormulaData(tableCellData);
                    }
                    tableRefMeasurement.AddTableItemRef(tableData);
                }
            }
            #endregion

            #region HL Formula Values

            // Formula Table
            ITableRefFormula tableRefFormula= shapeData.Grading.TableFormula;

            // Formula rows differ from measurement rows. They get a Key, a list of source keys, a
            // ChangeState and a Description, and their cell carries only the size id, with no
            // length.
            var tf1= tableRefFormula.CreateTableItemRef();
            {
                // The eight formula keys run from suffix A to H in the order the rows are created,
                // and that matches the order in which they are added to the table.
                tf1.Key = "F_GK_HUE1_A".AsKey();
                // Every source reference in the eight formula rows passes "" != "", which is
                // false, as its first argument. Source keys are built with new Key16(string),
                // while row keys use AsKey().
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1"))
                                  };
                // The whole source array is handed over in one call, so the order of entries in
                // the array is the order the row receives.
                tf1.SetSourceOfMeasurementOrFormula(source);

                // All eight formula rows use the same ChangeState value "B".
                tf1.ChangeState = "B";
                // The description is plain text stored on the row; no code here parses or
                // evaluates it.
                tf1.Description = "D15/2+58 D32/2+58 kleiner 35 cm";
                {
                    // Unlike the measurement cells, this cell gets no LengthInCm, so its length
                    // stays at whatever CreateMeasurementOrFormulaData supplies.
                    var tableCellData = tf1.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf1.AddMeasurementOrFormulaData(tableCellData);
                }
                // The row is added after its sources, description and cell are set, the same order
                // the measurement rows use.
                tableRefFormula.AddTableItemRef(tf1);
            }

            // Row B cites four sources: C176, D346, U176 and the BA_GK_HL1_1 row. Row F below
            // repeats exactly this list.
            var tf2= tableRefFormula.CreateTableItemRef();
            {
                tf2.Key = "F_GK_HUE1_B".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-D346")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1"))
                                  };
                tf2.SetSourceOfMeasurementOrFormula(source);

                tf2.ChangeState = "B";
                tf2.Description = "D15/2+58+D24/6 kleiner 35 cm";
                {
                    var tableCellData = tf2.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf2.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf2);
            }
            // Row C cites C176, U176 and BA_GK_HL1_1. Row G later drops BA_GK_HL1_1 from this same
            // set.
            var tf3 = tableRefFormula.CreateTableItemRef();
            {
                tf3.Key = "F_GK_HUE1_C".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1"))
                                  };
                tf3.SetSourceOfMeasurementOrFormula(source);

                tf3.ChangeState = "B";
                tf3.Description = "D15/2+58 D32/2+58 größer 35 cm";
                {
                    var tableCellData = tf3.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf3.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf3);
            }
            // Row D is the first formula to cite BA_GK_HL1_2 as well as BA_GK_HL1_1, along with
            // D346 and U176. Row H repeats this list.
            var tf4 = tableRefFormula.CreateTableItemRef();
            {
                tf4.Key = "F_GK_HUE1_D".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-D346")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_2"))
                                  };
                tf4.SetSourceOfMeasurementOrFormula(source);

                tf4.ChangeState = "B";
                tf4.Description = "D15/2+58+D24/6 größer 35 cm";
                {
                    var tableCellData = tf4.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf4.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf4);
            }
            // Row E uses the same two sources as row A; the two differ only in key and description
            // text.
            var tf5 = tableRefFormula.CreateTableItemRef();
            {
                tf5.Key = "F_GK_HUE1_E".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1"))
                                  };
                tf5.SetSourceOfMeasurementOrFormula(source);

                tf5.ChangeState = "B";
                tf5.Description = "D15/2+65 D32/2+58 kleiner 35 cm";
                {
                    var tableCellData = tf5.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf5.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf5);
            }
            // Row F has the same four sources as row B and differs only in key and description.
            var tf6 = tableRefFormula.CreateTableItemRef();
            {
                tf6.Key = "F_GK_HUE1_F".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-D346")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1"))
                                  };
                tf6.SetSourceOfMeasurementOrFormula(source);

                tf6.ChangeState = "B";
                tf6.Description = "D15/2+65+D24/6 kleiner 35 cm";
                {
                    var tableCellData = tf6.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf6.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf6);
            }
            // Row G is the only formula row that cites neither BA_GK_HL1_1 nor BA_GK_HL1_2; its
            // sources are just C176 and U176.
            var tf7 = tableRefFormula.CreateTableItemRef();
            {
                tf7.Key = "F_GK_HUE1_G".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-C176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176"))
                                  };
                tf7.SetSourceOfMeasurementOrFormula(source);

                tf7.ChangeState = "B";
                tf7.Description = "D15/2+65 D32/2+58 größer 35 cm";
                {
                    var tableCellData = tf7.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf7.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf7);
            }
            // Row H repeats row D's four sources, including both measurement rows from the HL
            // table.
            var tf8 = tableRefFormula.CreateTableItemRef();
            {
                tf8.Key = "F_GK_HUE1_H".AsKey();
                var source = new[] { new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-D346")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_MES-D32-U176")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_1")),
                                     new UsedMeasurementOrFormulaReference("" != "", new Key16("BA_GK_HL1_2"))
                                  };
                tf8.SetSourceOfMeasurementOrFormula(source);

                tf8.ChangeState = "B";
                tf8.Description = "D15/2+65+D24/6 größer 35 cm";
                {
                    var tableCellData = tf8.CreateMeasurementOrFormulaData();
                    tableCellData.ShapeSizeId = new System.Guid("f2f19b2b-d95d-481f-855f-39f89406355c");
                    tf8.AddMeasurementOrFormulaData(tableCellData);
                }
                tableRefFormula.AddTableItemRef(tf8);
            }
            #endregion


            #region Dimensioning Table
        		// The dimensioning table receives five rows. Every row uses the same
        		// NameDimensioning value and the tag BA_MES-D32-C176, and each one attaches size
        		// data and concrete data before it is added.
        		ITableRefDimensioning tableRef1AF = shapeData.Grading.TableDimensioning;
        		
        		// Rows 1, 3 and 5 pair TypeOfChange -48 with up and down increments of 48. Rows 2
        		// and 4 use 0 for all three.
        		ITableItemRefDimensioning tableItemRef1AF1 = tableRef1AF.CreateTableItemRef();
        			// "" != "" gives false. Row 2 sets IsFromNature to true, and row 5 never
        			// assigns it, so row 5 keeps the value CreateTableItemRef gives it.
        			tableItemRef1AF1.IsFromNature = "" != "";
        			tableItemRef1AF1.NameDimensioning = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1AF1.Name2DimensioningTag = "BA_MES-D32-C176";
        	
        			// Size data is created from the row, and all of its properties are assigned
        			// before SetSizeData passes it to the row.
        			ISizeSpecificDimensioningData sizeInformation1AF2 = tableItemRef1AF1.CreateSizeData();
        				// The shared local GUID ties this size-specific entry to the same size id
        				// that the measurement and formula cells use.
        				sizeInformation1AF2.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        				// Worked pairing: -48 here goes with UpwardsIncrement 48 and
        				// DownwardsIncrement 48 in this row's concrete data. A change to one of
        				// these values usually means reviewing the other two in the same row.
        				sizeInformation1AF2.TypeOfChange = -48;
        				sizeInformation1AF2.EnlargementOptions = DimensioningTableChangeLimits.EnlargeByTableValue;
        			tableItemRef1AF1.SetSizeData(sizeInformation1AF2);
        			
        			// Concrete data follows the same create, fill and Set pattern as the size
        			// data, and it must be attached before the row is added below.
        			IConcreteDimensioningData concreteInformation1AF2 = tableItemRef1AF1.CreateConcreteData();
        				// Rows 1 and 2 use the millimetre value as the lower limit and the inch
        				// value as the upper limit. Rows 3 to 5 use the millimetre value for both
        				// limits.
        				concreteInformation1AF2.AbsoluteLowerLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformation1AF2.AbsoluteUpperLimit = ShapeUnit.InchAsTenthOfMillimeter;
        				concreteInformation1AF2.UpwardsIncrement = 48;
        				concreteInformation1AF2.DownwardsIncrement = 48;
        			tableItemRef1AF1.SetConcreteData(concreteInformation1AF2);
        		// The row is added only after both its size and concrete data are set.
        		tableRef1AF.AddTableItemRef(tableItemRef1AF1);  	
        		ITableItemRefDimensioning tableItemRefAF2 = tableRef1AF.CreateTableItemRef();
        			// "I" != "" compares a one-character string with an empty one, so this row is
        			// the only dimensioning row with IsFromNature true.
        			tableItemRefAF2.IsFromNature = "I" != "";
        			tableItemRefAF2.NameDimensioning = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRefAF2.Name2DimensioningTag = "BA_MES-D32-C176";
        		
        			ISizeSpecificDimensioningData sizeInformationAF3 = tableItemRefAF2.CreateSizeData();
        				sizeInformationAF3.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        				// Row 2 has zero change and, below, zero increments, which makes it the
        				// neutral counterpart of row 1 on the same tag.
        				sizeInformationAF3.TypeOfChange = 0;
        				sizeInformationAF3.EnlargementOptions = DimensioningTableChangeLimits.EnlargeByTableValue;
        			tableItemRefAF2.SetSizeData(sizeInformationAF3);
        			
        			IConcreteDimensioningData concreteInformationAF3 = tableItemRefAF2.CreateConcreteData();
        				concreteInformationAF3.AbsoluteLowerLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformationAF3.AbsoluteUpperLimit = ShapeUnit.InchAsTenthOfMillimeter;
        				concreteInformationAF3.UpwardsIncrement = 0;
        				concreteInformationAF3.DownwardsIncrement = 0;
        			tableItemRefAF2.SetConcreteData(concreteInformationAF3);
        		tableRef1AF.AddTableItemRef(tableItemRefAF2);  
        		
        		// Row 3 repeats row 1's change and increments but lowers the upper limit to the
        		// millimetre value.
        		ITableItemRefDimensioning tableItemRef1AF3 = tableRef1AF.CreateTableItemRef();
        			tableItemRef1AF3.IsFromNature = "" != "";
        			tableItemRef1AF3.NameDimensioning = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1AF3.Name2DimensioningTag = "BA_MES-D32-C176";
        		
        			ISizeSpecificDimensioningData sizeInformation1AF4 = tableItemRef1AF3.CreateSizeData();
        				sizeInformation1AF4.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        				sizeInformation1AF4.TypeOfChange = -48;
        				sizeInformation1AF4.EnlargementOptions = DimensioningTableChangeLimits.EnlargeByTableValue;
        			tableItemRef1AF3.SetSizeData(sizeInformation1AF4);
        			
        			IConcreteDimensioningData concreteInformation1AF4 = tableItemRef1AF3.CreateConcreteData();
        				concreteInformation1AF4.AbsoluteLowerLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				// Upper and lower limits are now the same value, unlike rows 1 and 2.
        				concreteInformation1AF4.AbsoluteUpperLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformation1AF4.UpwardsIncrement = 48;
        				concreteInformation1AF4.DownwardsIncrement = 48;
        			tableItemRef1AF3.SetConcreteData(concreteInformation1AF4);
        		tableRef1AF.AddTableItemRef(tableItemRef1AF3);   
        		// Row 4 is the zero-change counterpart of row 3, with matching millimetre limits.
        		ITableItemRefDimensioning tableItemRefAF4 = tableRef1AF.CreateTableItemRef();
        			tableItemRefAF4.IsFromNature = "" != "";
        			tableItemRefAF4.NameDimensioning = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRefAF4.Name2DimensioningTag = "BA_MES-D32-C176";
        		
        			ISizeSpecificDimensioningData sizeInformationAF5 = tableItemRefAF4.CreateSizeData();
        				sizeInformationAF5.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        				sizeInformationAF5.TypeOfChange = 0;
        				sizeInformationAF5.EnlargementOptions = DimensioningTableChangeLimits.EnlargeByTableValue;
        				// Precision is assigned only on this row; the other four leave it at the
        				// value CreateSizeData gives.
        				sizeInformationAF5.Precision = 1;
        			tableItemRefAF4.SetSizeData(sizeInformationAF5);
        			
        			IConcreteDimensioningData concreteInformationAF5 = tableItemRefAF4.CreateConcreteData();
        				concreteInformationAF5.AbsoluteLowerLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformationAF5.AbsoluteUpperLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformationAF5.UpwardsIncrement = 0;
        				concreteInformationAF5.DownwardsIncrement = 0;
        			tableItemRefAF4.SetConcreteData(concreteInformationAF5);
        		tableRef1AF.AddTableItemRef(tableItemRefAF4);
        		
        		// Row 5 skips the IsFromNature assignment that rows 1 to 4 make, and otherwise
        		// repeats row 3's values.
        		ITableItemRefDimensioning tableItemRef1AF5 = tableRef1AF.CreateTableItemRef();
        			tableItemRef1AF5.NameDimensioning = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1AF5.Name2DimensioningTag = "BA_MES-D32-C176";
        		
        			ISizeSpecificDimensioningData sizeInformation1AF6 = tableItemRef1AF5.CreateSizeData();
        				sizeInformation1AF6.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        				sizeInformation1AF6.TypeOfChange = -48;
        				sizeInformation1AF6.EnlargementOptions = DimensioningTableChangeLimits.EnlargeByTableValue;
        			tableItemRef1AF5.SetSizeData(sizeInformation1AF6);
        			IConcreteDimensioningData concreteInformation1AF6 = tableItemRef1AF5.CreateConcreteData();
        				concreteInformation1AF6.AbsoluteLowerLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformation1AF6.AbsoluteUpperLimit = ShapeUnit.MillimeterAsTenthOfMillimeter;
        				concreteInformation1AF6.UpwardsIncrement = 48;
        				concreteInformation1AF6.DownwardsIncrement = 48;
        			tableItemRef1AF5.SetConcreteData(concreteInformation1AF6);
        		tableRef1AF.AddTableItemRef(tableItemRef1AF5);
        			
            #endregion

            #region Grading Points Table

        		// The grading point table receives twelve rows. Every dependency in this section
        		// is created with the Variable kind and the OnHorizontalAxis orientation, and each
        		// dependency is attached to its row with AddGradingPointDependency before the row
        		// is added.
        		ITableRefGradingPoint tableRef1H = shapeData.Grading.TableGradingPoint;   		
        		// The first three rows share one pattern: a single dependency with numerator
        		// BA_MES-D32-U346, and Name2GradingPoint set to P_06D_HU.ALL after the dependency
        		// is attached.
        		ITableItemRefGradingPoint tableItemRef1H2 = tableRef1H.CreateTableItemRef();
        		
        			// Only this row is named with a ShapeUnit value; every later row is named with
        			// a Key16 key.
        			tableItemRef1H2.NameGradingPoint = ShapeUnit.InchAsTenthOfMillimeter;
        		
        			// The dependency is created from its own row, filled, then added back to that
        			// row; it does not reach the table until the row itself is added.
        			IGradingPointDependencyRef dependenceRef1H3 = tableItemRef1H2.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H3.Numerator = new Key16("BA_MES-D32-U346");
        			tableItemRef1H2.AddGradingPointDependency(dependenceRef1H3);

        			tableItemRef1H2.Name2GradingPoint = "P_06D_HU.ALL";
        		tableRef1H.AddTableItemRef(tableItemRef1H2); 
        		ITableItemRefGradingPoint tableItemRef1H4 = tableRef1H.CreateTableItemRef();
        		

        			// This row is named after the first HL measurement row, so renaming
        			// BA_GK_HL1_1 in the measurement table also means renaming it here.
        			tableItemRef1H4.NameGradingPoint = new Key16("BA_GK_HL1_1");
        		
        			IGradingPointDependencyRef dependenceRef1H5 = tableItemRef1H4.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H5.Numerator = new Key16("BA_MES-D32-U346");
        			tableItemRef1H4.AddGradingPointDependency(dependenceRef1H5);

        			tableItemRef1H4.Name2GradingPoint = "P_06D_HU.ALL";
        		tableRef1H.AddTableItemRef(tableItemRef1H4); 
        		
        		ITableItemRefGradingPoint tableItemRef1H6 = tableRef1H.CreateTableItemRef();

        			// This row is named after the second HL measurement row, BA_GK_HL1_2.
        			tableItemRef1H6.NameGradingPoint = new Key16("BA_GK_HL1_2");
        		
        			IGradingPointDependencyRef dependenceRef1H7 = tableItemRef1H6.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H7.Numerator = new Key16("BA_MES-D32-U346");
        			tableItemRef1H6.AddGradingPointDependency(dependenceRef1H7);

        			tableItemRef1H6.Name2GradingPoint = "P_06D_HU.ALL";
        		tableRef1H.AddTableItemRef(tableItemRef1H6); 
        		
        		ITableItemRefGradingPoint tableItemRef1H8 = tableRef1H.CreateTableItemRef();

        			// Eight rows below share the name -H, so the only things that set them apart
        			// are their dependencies and their position in the table.
        			tableItemRef1H8.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H9 = tableItemRef1H8.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H9.Numerator = new Key16("BA_GK_HL1_1");
        			tableItemRef1H8.AddGradingPointDependency(dependenceRef1H9);

        			// Three rows are built before any of them is added. They enter the table
        			// together further down, in the same order they were created.
        			ITableItemRefGradingPoint tableItemRefH10 = tableRef1H.CreateTableItemRef();
        			tableItemRefH10.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRefH11 = tableItemRefH10.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRefH11.Numerator = new Key16("BA_GK_HL1_2");
        			tableItemRefH10.AddGradingPointDependency(dependenceRefH11);

        			ITableItemRefGradingPoint tableItemRef1H12 = tableRef1H.CreateTableItemRef();
        			// The HU_BW.ALL row gets two dependencies that set only a Denominator, first
        			// BA_GK_HL1_2 and then BA_GK_HL1_1. No Numerator is assigned on either one.
        			tableItemRef1H12.NameGradingPoint = new Key16("HU_BW.ALL");
        		
        			IGradingPointDependencyRef dependenceRef1H13 = tableItemRef1H12.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H13.Denominator = new Key16("BA_GK_HL1_2");
        			tableItemRef1H12.AddGradingPointDependency(dependenceRef1H13); 			
        			
        			// A second dependency object is created for the same row, so the row ends up
        			// holding two separate entries rather than one combined entry.
        			IGradingPointDependencyRef dependenceRefH14 = tableItemRef1H12.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRefH14.Denominator = new Key16("BA_GK_HL1_1");
        			tableItemRef1H12.AddGradingPointDependency(dependenceRefH14);
        			
        		// Adding the three rows here places them in the order 1H8, H10, 1H12. That means
        		// HU_BW.ALL precedes the row further down that cites it as a numerator.
        		tableRef1H.AddTableItemRef(tableItemRef1H8);
        		tableRef1H.AddTableItemRef(tableItemRefH10);       		
        		tableRef1H.AddTableItemRef(tableItemRef1H12);
        		// This pair repeats the 1H8/H10 pattern: two -H rows with numerators BA_GK_HL1_1
        		// and then BA_GK_HL1_2.
        		ITableItemRefGradingPoint tableItemRef1H15 = tableRef1H.CreateTableItemRef();
        		

        			tableItemRef1H15.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H16 = tableItemRef1H15.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H16.Numerator = new Key16("BA_GK_HL1_1");
        			tableItemRef1H15.AddGradingPointDependency(dependenceRef1H16);

        			ITableItemRefGradingPoint tableItemRef1H17 = tableRef1H.CreateTableItemRef();
        			tableItemRef1H17.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H18 = tableItemRef1H17.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H18.Numerator = new Key16("BA_GK_HL1_2");
        			tableItemRef1H17.AddGradingPointDependency(dependenceRef1H18); 			
        			
        		// Both rows of the pair are added only after both have been built.
        		tableRef1H.AddTableItemRef(tableItemRef1H15);
        		tableRef1H.AddTableItemRef(tableItemRef1H17);
        		
        		// This pair reverses the previous order, citing BA_GK_HL1_2 first and BA_GK_HL1_1
        		// second.
        		ITableItemRefGradingPoint tableItemRef1H19 = tableRef1H.CreateTableItemRef();
        		

        			tableItemRef1H19.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H20 = tableItemRef1H19.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H20.Numerator = new Key16("BA_GK_HL1_2");
        			tableItemRef1H19.AddGradingPointDependency(dependenceRef1H20); 			
        			
        			ITableItemRefGradingPoint tableItemRef1H21 = tableRef1H.CreateTableItemRef();
        			tableItemRef1H21.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H22 = tableItemRef1H21.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H22.Numerator = new Key16("BA_GK_HL1_1");
        			tableItemRef1H21.AddGradingPointDependency(dependenceRef1H22); 			
        			
        		tableRef1H.AddTableItemRef(tableItemRef1H19);
        		tableRef1H.AddTableItemRef(tableItemRef1H21);
        		
        		// This -H row refers to the HU_BW.ALL grading point named earlier in the table.
        		ITableItemRefGradingPoint tableItemRef1H23 = tableRef1H.CreateTableItemRef();

        			tableItemRef1H23.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H24 = tableItemRef1H23.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H24.Numerator = new Key16("HU_BW.ALL");
        			tableItemRef1H23.AddGradingPointDependency(dependenceRef1H24);

        			// The local is reassigned only after the first dependency has been added, so
        			// the first one stays attached to the row. The new object gets only a
        			// Denominator, which spreads numerator and denominator across two entries.
        			dependenceRef1H24 = tableItemRef1H23.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			dependenceRef1H24.Denominator = new Key16("BA_GK_HL1_2");
        			tableItemRef1H23.AddGradingPointDependency(dependenceRef1H24);   			
        		tableRef1H.AddTableItemRef(tableItemRef1H23);
        		ITableItemRefGradingPoint tableItemRef1H25 = tableRef1H.CreateTableItemRef();

        			tableItemRef1H25.NameGradingPoint = new Key16("-H");
        		
        			IGradingPointDependencyRef dependenceRef1H26 = tableItemRef1H25.CreateGradingPointDependency(GradingPointDependendyKind.Variable, GradingPointDependencyOrientation.OnHorizontalAxis);
        			// Unlike row 1H23, this row puts Numerator and Denominator on a single
        			// dependency: BA_GK_HL1_2 over BA_GK_HL1_1.
        			dependenceRef1H26.Numerator = new Key16("BA_GK_HL1_2");
        			dependenceRef1H26.Denominator = new Key16("BA_GK_HL1_1");
        			tableItemRef1H25.AddGradingPointDependency(dependenceRef1H26);
        
        		tableRef1H.AddTableItemRef(tableItemRef1H25);
        	#endregion
            #region Fabric Piece Table

        		// The fabric piece table receives seven rows through one reused local. Each row is
        		// added before the local is reassigned to the next CreateTableItemRef result.
        		// Moving an assignment below the next create call would change the following row
        		// instead.
        		ITableRefFabricPiece tableRef1L = shapeData.Grading.TableFabricPiece;
        		
        		// All seven rows share the size GUID, both displacement values, LinkingRowPosition
        		// 0 and DisplacementDependingOnSize 23. They differ in ShapeKind, the
        		// protection-row flags, LowlightSingleShapes and KeyOfRelatedVariation.
        		ITableItemRefFabricPiece tableItemRef1931= tableRef1L.CreateTableItemRef();
        			// ShapeKind is cast from an integer. The seven rows use 4, 4, 8, 23, 23, 23
        			// and 23 in that order.
        			tableItemRef1931.ShapeKind = (SingleShapeKind)4;
        			tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        			// LowlightSingleShapes is false on the first six rows; only the seventh sets
        			// it to true.
        			tableItemRef1931.LowlightSingleShapes = "" != "";
        			tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.LinkingRowPosition = 0;
        			{
        				// GetProtectionRowsRef is called with true and then with false to reach
        				// two protection-row objects. No set call follows, so the properties are
        				// assigned directly on the returned objects. The brace blocks scope the
        				// two locals so the names can be reused in every row.
        				IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        				protectionRowRef1941.Inherit = "" != "";
        				// On every row the true-argument protection row has Inherit false and
        				// DiscriminatingCharacteristic 23.
        				protectionRowRef1941.DiscriminatingCharacteristic = 23;
        			}
        			{
        				IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        				// The false-argument protection row has Inherit true on the first five
        				// rows and false on the last two. ConsiderExceptionFlag is 23 on all
        				// seven.
        				protectionRowRef1951.Inherit = "I" != "";
        				protectionRowRef1951.ConsiderExceptionFlag =  23;
        			}
        			 tableItemRef1931.DisplacementDependingOnSize = 23;
        			// The related variations run C176, BA_GK_HL1_1, BA_GK_HL1_2,
        			// BA_PATDOC_D48-C176, an empty-string key twice, and P_GK_HUE3-P.
        			tableItemRef1931.KeyOfRelatedVariation = new Key16("BA_MES-D32-C176");
        		tableRef1L.AddTableItemRef(tableItemRef1931);

        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        			tableItemRef1931.ShapeKind = (SingleShapeKind)4;
        			tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        			tableItemRef1931.LowlightSingleShapes = "" != "";
        			tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.LinkingRowPosition = 0;
        			{
        				IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        				protectionRowRef1941.Inherit = "" != "";
        				protectionRowRef1941.DiscriminatingCharacteristic = 23;
        			}
        			{
        				IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        				protectionRowRef1951.Inherit = "I" != "";
        				protectionRowRef1951.ConsiderExceptionFlag =  23;
        			}
        			 tableItemRef1931.DisplacementDependingOnSize = 23;
        			// This row ties a fabric piece to the first HL measurement row.
        			tableItemRef1931.KeyOfRelatedVariation = new Key16("BA_GK_HL1_1");
        		tableRef1L.AddTableItemRef(tableItemRef1931);

        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        			tableItemRef1931.ShapeKind = (SingleShapeKind)8;
        			tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        			tableItemRef1931.LowlightSingleShapes = "" != "";
        			tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.LinkingRowPosition = 0;
        			{
        				IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        				protectionRowRef1941.Inherit = "" != "";
        				protectionRowRef1941.DiscriminatingCharacteristic = 23;
        			}
        			{
        				IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        				protectionRowRef1951.Inherit = "I" != "";
        				protectionRowRef1951.ConsiderExceptionFlag =  23;
        			}
        			 tableItemRef1931.DisplacementDependingOnSize = 23;
        			// This row ties a fabric piece to the second HL measurement row.
        			tableItemRef1931.KeyOfRelatedVariation = new Key16("BA_GK_HL1_2");
        		tableRef1L.AddTableItemRef(tableItemRef1931);

        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        			tableItemRef1931.ShapeKind = (SingleShapeKind)23;
        			tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        			tableItemRef1931.LowlightSingleShapes = "" != "";
        			tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.LinkingRowPosition = 0;
        			{
        				IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        				protectionRowRef1941.Inherit = "" != "";
        				protectionRowRef1941.DiscriminatingCharacteristic = 23;
        			}
        			{
        				IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        				protectionRowRef1951.Inherit = "I" != "";
        				protectionRowRef1951.ConsiderExceptionFlag =  23;
        			}
        			 tableItemRef1931.DisplacementDependingOnSize = 23;
        			tableItemRef1931.KeyOfRelatedVariation = new Key16("BA_PATDOC_D48-C176");
        		tableRef1L.AddTableItemRef(tableItemRef1931);

        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        			tableItemRef1931.ShapeKind = (SingleShapeKind)23;
        			tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        			tableItemRef1931.LowlightSingleShapes = "" != "";
        			tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        			tableItemRef1931.LinkingRowPosition = 0;
        			{
        				IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        				protectionRowRef1941.Inherit = "" != "";
        				protectionRowRef1941.DiscriminatingCharacteristic = 23;
        			}
        			{
        				IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        				protectionRowRef1951.Inherit = "I" != "";
        				protectionRowRef1951.ConsiderExceptionFlag =  23;
        			}
        			 tableItemRef1931.DisplacementDependingOnSize = 23;
        			// Rows 5 and 6 both pass an empty string to Key16. They differ only in the
        			// Inherit flag of their false-argument protection row.
        			tableItemRef1931.KeyOfRelatedVariation = new Key16("");
        		tableRef1L.AddTableItemRef(tableItemRef1931);

        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        		tableItemRef1931.ShapeKind = (SingleShapeKind)23;
        		tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        		tableItemRef1931.LowlightSingleShapes = "" != "";
        		tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        		tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        		tableItemRef1931.LinkingRowPosition = 0;
        		{
        			IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        			protectionRowRef1941.Inherit = "" != "";
        			protectionRowRef1941.DiscriminatingCharacteristic = 23;
        		}
        		{
        			IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        			// From this row on, the false-argument protection row has Inherit false,
        			// unlike rows 1 to 5.
        			protectionRowRef1951.Inherit = "" != "";
        			protectionRowRef1951.ConsiderExceptionFlag =  23;
        		}
        		tableItemRef1931.DisplacementDependingOnSize = 23;
        		tableItemRef1931.KeyOfRelatedVariation = new Key16("");        

        		tableRef1L.AddTableItemRef(tableItemRef1931);
        		tableItemRef1931= tableRef1L.CreateTableItemRef();
        		tableItemRef1931.ShapeKind = (SingleShapeKind)23;
        		tableItemRef1931.KeyOfSizeSpecificElement = measurementGeneralOptionsModeGuid;
        		// "I" != "" is true, which makes this the only fabric piece row with
        		// LowlightSingleShapes set.
        		tableItemRef1931.LowlightSingleShapes = "I" != "";
        		tableItemRef1931.DisplacementUpwards = ShapeUnit.InchAsTenthOfMillimeter;
        		tableItemRef1931.DisplacementDownwards = ShapeUnit.InchAsTenthOfMillimeter;
        		tableItemRef1931.LinkingRowPosition = 0;
        		{
        			IProtectionRowsRef   protectionRowRef1941 = tableItemRef1931.GetProtectionRowsRef(true);
        			protectionRowRef1941.Inherit = "" != "";
        			protectionRowRef1941.DiscriminatingCharacteristic = 23;
        		}
        		{
        			IProtectionRowsRef   protectionRowRef1951 = tableItemRef1931.GetProtectionRowsRef(false);
        			protectionRowRef1951.Inherit = "" != "";
        			protectionRowRef1951.ConsiderExceptionFlag =  23;
        		}
        		tableItemRef1931.DisplacementDependingOnSize = 23;
        		tableItemRef1931.KeyOfRelatedVariation = new Key16("P_GK_HUE3-P");        
        		
        		tableRef1L.AddTableItemRef(tableItemRef1931);
            #endregion

            #region Shape Lines, Marks and Miscs
            // get data from shape, if no data is available add default values
            CustomMetaData ldadaContmetaData = shapeData.MetaData.GetCustomMetaData("IgnoreSymmetryTheseShapeKeys");
            // When the shape has no entry under this metadata name, a read-only entry holding an
            // empty List<Key16> is built, so the code below always works on a list.
            if (ldadaContmetaData == null)
            {
                ldadaContmetaData = new CustomMetaData
                {
                    ReadOnlyMetaData = "I" != "",
                    Value = new List<Key16>()
                };
            }

            // The Value has to hold a List<Key16>. The as cast returns null for any other type,
            // and AddRange on the next line would then throw NullReferenceException.
            var ignoreSymmetryKeys = ldadaContmetaData.Value as List<Key16>;
            // Keys 101 to 104 are built with the integer Key16 constructor. List.AddRange keeps
            // existing entries and does not skip duplicates, so each call appends these four keys
            // again.
            ignoreSymmetryKeys.AddRange(new Key16[] { new Key16(101), new Key16(102), new Key16(103), new Key16(104) });
            // A new read-only CustomMetaData is stored under the same name, wrapping the list
            // object that was just extended.
            shapeData.MetaData.SetCustomMetaData("IgnoreSymmetryTheseShapeKeys", new CustomMetaData
            {
                ReadOnlyMetaData = "I" != "",
                Value = ignoreSymmetryKeys
            });

            // The auxiliary shape is found by LanvemexExtern 4274. A new one is created only when
            // none exists, so any later edit to the lookup value must match the value assigned on
            // creation.
            var symbolicLine = shapeData.ShapeSizes.FirstOrDefault(x => x.LanvemexExtern == 4274);
            // The rest of the method hangs its single shapes on this shape size, so it has to
            // exist before the key checks below.
            if (symbolicLine == null)
            {
                symbolicLine = shapeData.CreateShapeSize(4274);
                // "I" != "" is true, so a newly created auxiliary size is marked as a comment.
                symbolicLine.IsComment = "I" != "";
                symbolicLine.LanvemexExtern = 4274;
            }


            // Single shapes are identified by MetaData.Key. Shape 102 is built in full only when
            // no shape on this size has that key; otherwise the else branch updates the one that
            // exists.
            if (!symbolicLine.SingleShapes.Any(w => w.MetaData.Key == 102))
            {
                // The new shape is created with key 102 but joins the size only at AddSingleShape,
                // after its lines and marks are attached.
                var n = shapeData.CreateSingleShape(symbolicLine, 102);
                // The first argument, "I".Length != 0, is true and the second is false. Shape 101
                // passes false and false, and shape 100 passes false and true.
                n.TransmissionOfChanges = new SingleShapeTransmissionChanges("I".Length != 0, "" != "", 0);
                n.ShapeInputType = 0;
                n.MirroringModel = 0;
                var b = n.Outline;
                // Shape 102 sets three metric-point reference triples on its outline. The else
                // branch repeats the same three calls with the same arguments.
                b.SetReferencesOfMetricPoints(93, 95, 24);
                b.SetReferencesOfMetricPoints(96, 101, 23);
                b.SetReferencesOfMetricPoints(102, 112, 23);
                // Lines are added through the outline's LineReference. One local is reused for
                // each line, and each line is added before the local is reassigned.
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    // byte.MinValue is the constant 0, so this gives the enum its zero value. The
                    // next line uses (ShapeCurveType)2 instead.
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    // Split, deflection, maximum-change and text-style values are the same on
                    // every line built in this method.
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    // The first line uses the D346 shape table, and it is the only line of shape
                    // 102 that sets a related variation, BA_GK_HL1_2 from the measurement table.
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_GK_HL1_2");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    // Lines with curve type 2 also set LineLocationForMainLine to the zero value.
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    // On shape 102 the second line is striped; on shapes 101 and 100 the second
                    // line keeps the zero main line type.
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    // KeyOfStyle is assigned only on the third and fourth lines of each shape.
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    // Lines three to five of shape 102 use the D56-U346 shape table. Shape 101
                    // uses D48-U346 for the same positions.
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    // The fifth line is the only one that sets KeyOfGraphicalObject, to the
                    // position (22, 37), and it is striped like line two.
                    lineTableItemRef225.KeyOfGraphicalObject = new Position<double>(22, 37);
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                }
                // Mark reference 0 receives the first two marks of the shape.
                var m = n.GetMarkReference(0);
                {
                    // The first mark is tied to position key 1199, the U346 shape table and
                    // variation, and a referenced mark at (20, -32). Its Optional value comes from
                    // a fresh Converter parsing "0001".
                    ITableItemRefShapeMark markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.SideName = ShapeSide.Left;
                    markTableItemRef225.KeyForPosition = 1199;
                    markTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-U346");
                    markTableItemRef225.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-U346");
                    markTableItemRef225.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef225.Optional = new Converter().ConvertStringToShort("0001");
                    markTableItemRef225.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    m.AddMark(markTableItemRef225);
                    markTableItemRef225 = m.CreateMark();
                    // The second mark uses the same position key 1199 but an integer-zero shape
                    // table key, a referenced point at (20, -35) and a position offset of (-29,
                    // 0).
                    markTableItemRef225.MarkType = ShapeMarkKind.Circle;
                    markTableItemRef225.SizeReference = ShapeMarkLinePos.Exterior;
                    markTableItemRef225.KeyOfGraphicalObject = KeyOfMarkContent.PointErrorSmallCross2;
                    markTableItemRef225.KeyForPosition = 1199;
                    markTableItemRef225.ReferencedPoint = new Position<double>(20, -35);
                    markTableItemRef225.KeyOfShapeTable = new Key16(0);
                    markTableItemRef225.PositionReference = new Position<int>(-29, 0);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-U346");
                    m.AddMark(markTableItemRef225);
                }
                {
                    ITableItemRefShapeMark markTableItemRef226 = n.GetMarkReference((ShapePrimaryOrSupplementaryLineType)1).CreateMark();
                    // This mark repeats the first mark's side, position key, shape table and
                    // coordinates, but it uses the Z_PATDOC-MITTELSTRICH variation, parses "0000",
                    // and sets LineForPosition.
                    markTableItemRef226.SideName = ShapeSide.Left;
                    markTableItemRef226.KeyForPosition = 1199;
                    markTableItemRef226.KeyOfShapeTable = new Key16("BA_MES-D32-U346");
                    markTableItemRef226.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef226.KeyOfRelatedVariation = new Key16("Z_PATDOC-MITTELSTRICH");
                    markTableItemRef226.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef226.Optional = new Converter().ConvertStringToShort("0000");
                    markTableItemRef226.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    markTableItemRef226.LineForPosition = true;
                    m.AddMark(markTableItemRef226);
                }
                // The shape is attached to the auxiliary size only after all its lines and marks
                // are in place.
                symbolicLine.AddSingleShape(n);
            }
            else
            {
                // The Any check above found a shape with key 102, so FirstOrDefault returns it
                // here and does not return null.
                var singleShape = symbolicLine.SingleShapes.FirstOrDefault(w => w.MetaData.Key == 102);
                // This branch reapplies the outline references and passes the same five lines to
                // AddLine again, so each call adds lines to the existing shape. The marks of shape
                // 102 are not touched on this path.
                var b = singleShape.Outline;
                b.SetReferencesOfMetricPoints(93, 95, 24);
                b.SetReferencesOfMetricPoints(96, 101, 23);
                b.SetReferencesOfMetricPoints(102, 112, 23);
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_GK_HL1_2");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);

                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.KeyOfGraphicalObject = new Position<double>(22, 37);
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                }
            }

            // Shape 101 follows the same create-or-update pattern with its own outline, lines and
            // marks.
            if (!symbolicLine.SingleShapes.Any(x => x.MetaData.Key == 101))
            {
                var n = shapeData.CreateSingleShape(symbolicLine, 101);
                // Both flags are false here ("" != "").
                n.TransmissionOfChanges = new SingleShapeTransmissionChanges("" != "", "" != "", 0);
                n.ShapeInputType = 0;
                n.MirroringModel = 0;
                var b = n.Outline;
                // Shape 101 sets two metric-point triples, both ending in 16. The else branch
                // repeats them.
                b.SetReferencesOfMetricPoints(121, 118, 16);
                b.SetReferencesOfMetricPoints(119, 116, 16);
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    // The first line of shape 101 uses D346 as both its shape table and its
                    // related variation.
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    // The first four lines of shape 101 use the change type key "I". Only its
                    // fifth line uses "MES", which shapes 102 and 100 use on every line.
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    // Lines three to five of shape 101 use the D48-U346 shape table.
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D48-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D48-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    // The fifth line of shape 101 has curve type 2, whereas the fifth line of
                    // shape 102 keeps the zero curve type.
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.KeyOfGraphicalObject = new Position<double>(22, 37);
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D48-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                }
                var m = n.GetMarkReference(0);
                {

                    ITableItemRefShapeMark markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.SideName = ShapeSide.Left;
                    // All three marks of shape 101 use position key 1191 and the D346 table.
                    markTableItemRef225.KeyForPosition = 1191;
                    markTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef225.Optional = new Converter().ConvertStringToShort("0001");
                    markTableItemRef225.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    m.AddMark(markTableItemRef225);
                    markTableItemRef225 = m.CreateMark();
                    // Shape 101's second mark is a box with the zero size reference, where shape
                    // 102 uses a circle with an exterior size reference.
                    markTableItemRef225.MarkType = ShapeMarkKind.Box;
                    markTableItemRef225.SizeReference = byte.MinValue;
                    markTableItemRef225.KeyOfGraphicalObject = KeyOfMarkContent.PointErrorSmallCross2;
                    markTableItemRef225.KeyForPosition = 1191;
                    markTableItemRef225.ReferencedPoint = new Position<double>(20, -35);
                    markTableItemRef225.KeyOfShapeTable = new Key16(0);
                    markTableItemRef225.PositionReference = new Position<int>(-29, 0);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    m.AddMark(markTableItemRef225);
                }
                {
                    ITableItemRefShapeMark markTableItemRef226 = n.GetMarkReference((ShapePrimaryOrSupplementaryLineType)1).CreateMark();
                    markTableItemRef226.SideName = ShapeSide.Left;
                    markTableItemRef226.KeyForPosition = 1191;
                    markTableItemRef226.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    markTableItemRef226.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef226.KeyOfRelatedVariation = new Key16("Z_PATDOC-MITTELSTRICH");
                    markTableItemRef226.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef226.Optional = new Converter().ConvertStringToShort("0000");
                    markTableItemRef226.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    // "I" != "" is true, which matches the LineForPosition value set on shape
                    // 102's third mark.
                    markTableItemRef226.LineForPosition = "I" != "";
                    m.AddMark(markTableItemRef226);
                }
                symbolicLine.AddSingleShape(n);
            }
            else
            {
                // This branch reapplies the two outline triples and passes four lines to AddLine
                // again on each call; the striped fifth line and the marks are not repeated here.
                var singleShape = symbolicLine.SingleShapes.FirstOrDefault(w => w.MetaData.Key == 101);
                var b = singleShape.Outline;
                b.SetReferencesOfMetricPoints(121, 118, 16);
                b.SetReferencesOfMetricPoints(119, 116, 16);
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D48-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D48-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("I");
                    l.AddLine(lineTableItemRef225);
                }
            }

            // Shape 100 follows the same pattern. Its update branch is the only one that also
            // re-adds marks.
            if (!symbolicLine.SingleShapes.Any(x => x.MetaData.Key == 100))
            {
                var n = shapeData.CreateSingleShape(symbolicLine, 100);
                // The first flag is false and the second, "I".Length != 0, is true.
                n.TransmissionOfChanges = new SingleShapeTransmissionChanges("" != "", "I".Length != 0, 0);
                n.ShapeInputType = 0;
                n.MirroringModel = 0;
                var b = n.Outline;
                // Shape 100 sets a single metric-point triple on its outline.
                b.SetReferencesOfMetricPoints(154, 156, 16);
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    // The first line of shape 100 takes U346 as its related variation while using
                    // D346 as its shape table.
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.KeyOfGraphicalObject = new Position<double>(22, 37);
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                }
                var m = n.GetMarkReference(0);
                {
                    ITableItemRefShapeMark markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.SideName = ShapeSide.Left;
                    // All marks of shape 100 use position key 1207.
                    markTableItemRef225.KeyForPosition = 1207;
                    markTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef225.Optional = new Converter().ConvertStringToShort("0001");
                    markTableItemRef225.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    m.AddMark(markTableItemRef225);
                    markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.MarkType = ShapeMarkKind.Circle;
                    markTableItemRef225.SizeReference = byte.MinValue;
                    // Shape 100's second mark uses PointErrorSmallCross, whereas shapes 102 and
                    // 101 use PointErrorSmallCross2.
                    markTableItemRef225.KeyOfGraphicalObject = KeyOfMarkContent.PointErrorSmallCross;
                    markTableItemRef225.KeyForPosition = 1207;
                    markTableItemRef225.ReferencedPoint = new Position<double>(20, -35);
                    markTableItemRef225.KeyOfShapeTable = new Key16(0);
                    markTableItemRef225.PositionReference = new Position<int>(-29, 0);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    m.AddMark(markTableItemRef225);
                }
                {
                    // This third mark does not assign LineForPosition, unlike the matching marks
                    // on shapes 102 and 101.
                    ITableItemRefShapeMark markTableItemRef226 = n.GetMarkReference((ShapePrimaryOrSupplementaryLineType)1).CreateMark();
                    markTableItemRef226.SideName = ShapeSide.Left;
                    markTableItemRef226.KeyForPosition = 1207;
                    markTableItemRef226.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    markTableItemRef226.ReferencedMark = new Position<double>(20, -32.96062992);
                    markTableItemRef226.KeyOfRelatedVariation = new Key16("Z_PATDOC-MITTELSTRICH");
                    markTableItemRef226.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef226.Optional = new Converter().ConvertStringToShort("0000");
                    markTableItemRef226.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    m.AddMark(markTableItemRef226);
                }
                symbolicLine.AddSingleShape(n);
            }
            else
            {
                // The Any check guarantees a match, so the existing shape 100 is updated in place
                // with the same triple and the same five lines.
                var singleShape = symbolicLine.SingleShapes.FirstOrDefault(w => w.MetaData.Key == 100);
                var b = singleShape.Outline;
                b.SetReferencesOfMetricPoints(154, 156, 16);
                var l = b.LineReference;
                {
                    ITableItemRefShapeLine lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.ShapeMainLineType = byte.MinValue;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                    lineTableItemRef225 = l.CreateLine();
                    lineTableItemRef225.ShapeCurveTypeForMainLine = (ShapeCurveType)2;
                    lineTableItemRef225.LineLocationForMainLine = byte.MinValue;
                    lineTableItemRef225.DeflectionXInLine = 43;
                    lineTableItemRef225.DeflectionYInLine = 42;
                    lineTableItemRef225.KeyOfStyle = 0;
                    lineTableItemRef225.SplitOfChange = 20;
                    lineTableItemRef225.LMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.DMaxOfChange = ShapeUnit.MillimeterAsTenthOfMillimeter;
                    lineTableItemRef225.TextStyleNumber = 0;
                    lineTableItemRef225.KeyOfGraphicalObject = new Position<double>(22, 37);
                    lineTableItemRef225.ShapeMainLineType = ShapeMainLineType.Striped126;
                    lineTableItemRef225.KeyOfShapeTable = new Key16("BA_PATDOC-D56-U346");
                    lineTableItemRef225.RightLineChangeType = new Key16("MES");
                    l.AddLine(lineTableItemRef225);
                }
                // On each call this branch creates the first two marks again and adds them to mark
                // reference 0 of the existing shape; the third mark is not recreated here.
                var m = singleShape.GetMarkReference(0);
                {
                    ITableItemRefShapeMark markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.SideName = ShapeSide.Left;
                    markTableItemRef225.KeyForPosition = 1207;
                    markTableItemRef225.KeyOfShapeTable = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.ReferencedMark = new Position<double>(20, -32);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    markTableItemRef225.MarkContentKind = MarkContentKind.ExclusivelyReferencedMark;
                    markTableItemRef225.Optional = new Converter().ConvertStringToShort("0001");
                    markTableItemRef225.KeyOfTextStyle = new Key16("BA_MES-T30_AG");
                    m.AddMark(markTableItemRef225);
                    markTableItemRef225 = m.CreateMark();
                    markTableItemRef225.MarkType = ShapeMarkKind.Circle;
                    markTableItemRef225.SizeReference = byte.MinValue;
                    markTableItemRef225.KeyOfGraphicalObject = KeyOfMarkContent.PointErrorSmallCross;
                    markTableItemRef225.KeyForPosition = 1207;
                    markTableItemRef225.ReferencedPoint = new Position<double>(20, -35);
                    markTableItemRef225.KeyOfShapeTable = new Key16(0);
                    markTableItemRef225.PositionReference = new Position<int>(-29, 0);
                    markTableItemRef225.KeyOfRelatedVariation = new Key16("BA_MES-D32-D346");
                    m.AddMark(markTableItemRef225);
                }
            }
            #endregion
        }

        #endregion
    }
}
