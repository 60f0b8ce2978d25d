/*
 * Part of the ShapeLines class that creates, fills and rearranges line records in a shape line
 * table for one shape element. Record-building methods copy values from a LineObject into a table
 * record, derive two fields as products of other fields, and scale two more by ratios taken from
 * either the shape or an IShapeLineParameter, rounding through XHZ.J. The update method rewrites
 * an existing record, copies its values into a parent record when one is set, and can go on to the
 * next key of the same kind. Search helpers walk the element's key array from GJZ.J and compare
 * values such as HYZ.J, KYZ.J and PTZ.J to find first or last records, filter by main number,
 * import chained copies of lines and map positions between main and sub lines. All methods work on
 * the table and element passed in and change records in place, so their results depend on the
 * order in which the caller runs them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xaml;
using System.Xml.Serialization;
using System.Xml.Schema;
using A;

namespace Lanvemex.Vision.Business
{
    internal sealed partial class ShapeLines : ShapeLineBase, Lanvemex.Components.Business.IShapeLines, Lanvemex.Components.Business.IShapeLinesBase
    {
        /// <summary>
        /// Rewrites the record for lineKey from a line object and keeps its parent and the
        /// following line in step. The parameter, the record and its line object are built first; a
        /// connected line object is built only when EYZ.J returns a real key. If VUN.WH rejects the
        /// data the method leaves without any write, otherwise it writes the record back, copies
        /// values to the parent and may hand the next key to BJZ.J.
        /// </summary>
        private void J(
          Lanvemex.Components.Data.PatternData.Shape.ISingleShape shape,
          Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement,
          Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable,
          Lanvemex.Components.Data.Key16 lineKey,
          Lanvemex.Components.Business.CoordinateType coordinateType)
        {
            // The parameter is built from the record for lineKey and is passed on unchanged to
            // BJZ.J for the next line, so both lines are scaled with the same values.
            var lineParameter = FYZ.J(
                this,
                shape,
                shapeElement,
                CYZ.J(shapeLineTable, lineKey));

            var line = CYZ.J(
                shapeLineTable,
                lineKey);

            var lineObject = ZYZ.J(line, lineParameter);

            // EYZ.J receives a bool made from a constant, compared with zero. This same "constant
            // != 0" pattern is used for every bool argument in this file.
            var connectedKey = EYZ.J(
                this,
                shapeLineTable,
                shapeElement,
                lineKey,
                CUJ.J(58504) != 0);

            // RPT.J() is used as the no-key value all through this file: the search methods below
            // return it when nothing matches, and every key check compares against its Key. The
            // connected record is only looked up and wrapped when a real key came back. Otherwise
            // null goes to VUN.WH.
            var connectedLineObject = connectedKey.Key != RPT.J().Key ?
              ZYZ.J(
                CYZ.J(
                  shapeLineTable,
                  connectedKey),
                THZ.WH(lineObject)) :
              null;

            // The main-line decision is taken from lineObject before XYZ.J writes anything, so it
            // reflects the incoming data rather than the updated record.
            var convertToMainLine = NYZ.J(lineObject, coordinateType);

            // When this check fails, nothing is written: the record, its parent and the next line
            // all stay as they were.
            if (!VUN.WH(lineObject, coordinateType, connectedLineObject, null, CUJ.J(58508)))
            {
                return;
            }

            if (convertToMainLine)
            {
                RYZ.J(
                    line,
                    (Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(byte)CUJ.J(58512));
            }

            // XYZ.J runs before the parent copy below, which reads its values from this record, so
            // moving it later would copy stale values to the parent.
            XYZ.J(
                lineObject,
                line,
                coordinateType);

            YYZ.J(this, shapeElement, shapeLineTable, line, CUJ.J(58516));

            // A parent key other than the no-key value means this record has a parent. The
            // thirteen setter/getter pairs then copy its values over to the parent, which is then
            // converted and passed to YYZ.J like the record itself.
            if (TYZ.J(CYZ.J(shapeLineTable, lineKey)).Key != RPT.J().Key)
            {
                var parentKey = TYZ.J(CYZ.J(shapeLineTable, lineKey));
                var parentLine = CYZ.J(shapeLineTable, parentKey);

                GWZ.J(parentLine, GBN.J(line));
                MWZ.J(parentLine, MBN.J(line));
                WHZ.J(parentLine, WWZ.J(line));
                OWZ.J(parentLine, OBN.J(line));
                RHZ.J(parentLine, JWZ.J(line));
                YHZ.J(parentLine, DWZ.J(line));
                DHZ.J(parentLine, VWZ.J(line));
                AHZ.J(parentLine, AWZ.J(line));
                CHZ.J(parentLine, CWZ.J(line));
                IWZ.J(parentLine, IBN.J(line));
                SWZ.J(parentLine, LBN.J(line));
                EWZ.J(parentLine, SBN.J(line));
                NWZ.J(parentLine, FBN.J(line));

                if (convertToMainLine)
                {
                    RYZ.J(parentLine, (Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(byte)CUJ.J(58520));
                }

                YYZ.J(this, shapeElement, shapeLineTable, parentLine, CUJ.J(58524));
            }

            // The follow-on step runs only for shapes whose EJZ.J value matches the constant and
            // when AYZ.J(this) is false. The element's keys are listed in order, and the key at an
            // offset from lineKey's position is taken as the next line.
            if ((byte)EJZ.J(shape) == CUJ.J(58528))
            {
                if (!AYZ.J(this))
                {
                    var keys = GJZ.J(shapeElement).ToList();
                    var nextIndex = PYZ.J(keys, lineKey) + CUJ.J(58532);

                    // The bounds check keeps the last key of the element from reading past the
                    // end. The HYZ.J comparison makes sure the next record is of the same kind as
                    // this one before BJZ.J is called.
                    if (nextIndex < keys.Count)
                    {
                        if (HYZ.J(CYZ.J(shapeLineTable, WYZ.J(keys, nextIndex))) == HYZ.J(CYZ.J(shapeLineTable, lineKey)))
                        {
                            // The two OJZ.J calls bracket BJZ.J, so whatever they set on this is
                            // in place only while the next line is processed.
                            OJZ.J(this, CUJ.J(58536) != 0);
                            bool result = BJZ.J(this, shape, shapeElement, shapeLineTable, WYZ.J(keys, nextIndex), coordinateType, lineParameter);
                            OJZ.J(this, CUJ.J(58540) != 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one new record per part of the group and returns their keys in creation order.
        /// Because lineKey is passed by ref, each call to the record-creating overload replaces it
        /// with the key just made. That key is added to the list, so the caller's lineKey ends as
        /// the last new key.
        /// </summary>
        private IEnumerable<Lanvemex.Components.Data.Key16> J(Lanvemex.Components.Data.PatternData.Shape.ISingleShape shape, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, ref Lanvemex.Components.Data.Key16 lineKey, ref Lanvemex.Components.Data.Key16 referenceKey, Lanvemex.Components.Business.GroupedLineObjects lines, bool flag, Lanvemex.Components.Business.IShapeLineParameter parameter = null)
        {
            // JVZ.J checks lines against null. When it returns true, the exception from HUJ.J is
            // thrown before any record is created.
            if (JVZ.J(lines, null))
            {
                throw IWY.J(HUJ.J(70015));
            }

            var keys = MTT.J();
            // nextKey is computed once from the incoming lineKey, before the loop changes it.
            // Every part gets the same nextKey.Key as its number, and CVZ.J(lines) as its main
            // number.
            var nextKey = UYZ.J(shapeLineTable, lineKey);
            foreach (var part in DVZ.J(lines))
            {
                var lineObject = (Lanvemex.Components.Business.LineObject)part;
                Lanvemex.Components.Data.Key16 addedKey = this.J(
                    shape,
                    shapeElement,
                    shapeLineTable,
                    ref lineKey,
                    ref referenceKey,
                    lineObject,
                    flag,
                    parameter,
                    nextKey.Key,
                    CVZ.J(lines));

                STT.J(keys, lineKey);
            }

            return keys;
        }

        /// <summary>
        /// Creates and adds a record that takes its new key from UYZ.J for lineKey and its HYZ.J
        /// value from lineKey's record. It sets nothing from a line object and, unlike the ref
        /// overload, leaves lineKey unchanged; the new record itself is returned.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine J(Lanvemex.Components.Data.PatternData.Shape.ISingleShape shape, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.Key16 lineKey, Lanvemex.Components.Data.Key16 referenceKey, bool flag, Lanvemex.Components.Business.IShapeLineParameter parameter = null)
        {
            var line = ONZ.J(shapeLineTable);
            NWN.J(line, UYZ.J(shapeLineTable, lineKey));

            // If UYZ.J yields the no-key value, an exception is thrown before the record reaches
            // the table, so a record without a key is never added.
            if (IAX.J(line).Key == RPT.J().Key)
            {
                throw OCY.J(HUJ.J(69856));
            }

            GYZ.J(
                line,
                HYZ.J(CYZ.J(shapeLineTable, lineKey)));

            // With a reference key, SYZ.J gets the sum of that key and TZZ.J of the new record,
            // passed through QIT.J. With the no-key value the field is left as ONZ.J created it.
            if (referenceKey.Key != RPT.J().Key)
            {
                SYZ.J(
                    line,
                    QIT.J(referenceKey.Key + TZZ.J(line)));
            }

            var added = QYZ.J(
                shapeLineTable,
                line);

            return line;
        }

        /// <summary>
        /// Fills an existing record from a line object without adding it to the table. It sets the
        /// same fields, in the same order, as the overload that creates a new record, but it does
        /// not assign a key or a reference.
        /// </summary>
        private void J(Lanvemex.Components.Data.PatternData.Shape.ISingleShape shape, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.Key16 lineKey, Lanvemex.Components.Business.LineObject lineObject, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine line, bool flag, Lanvemex.Components.Business.IShapeLineParameter parameter = null, ushort number = 0, ushort mainNumber = 1)
        {
            // GNZ.J runs only when ZNZ.J(line) is false or LCZ.WH(lineObject) is false, so a
            // record that passes both checks keeps what GNZ.J would otherwise change.
            if (!ZNZ.J(line) || !LCZ.WH(lineObject))
            {
                GNZ.J(line);
            }

            RHZ.J(line, LON.J(lineObject));
            YHZ.J(line, ION.J(lineObject));
            IWZ.J(line, QWZ.WH(lineObject));
            SWZ.J(line, LWZ.WH(lineObject));
            DHZ.J(line, JHZ.WH(lineObject));
            ZZZ.J(line, EZZ.J(lineObject));
            MYZ.J(line, number);
            CRZ.J(line, mainNumber);

            // The record takes its HYZ.J value from the record stored under lineKey, not from the
            // line object.
            GYZ.J(
                line,
                HYZ.J(CYZ.J(shapeLineTable, lineKey)));

            NZZ.J(line, LCZ.WH(lineObject));
            NWZ.J(line, ZWZ.WH(lineObject));
            TWZ.J(line, XWZ.WH(lineObject));
            YWZ.J(line, RWZ.WH(lineObject));

            // First derived field: JWZ.J times VWZ.J, so 4 and 3 give 12. WWZ.J is read only after
            // this setter has run, and the parent copy in the update method pairs WHZ.J with
            // WWZ.J, so this order has to stay.
            WHZ.J(line, JWZ.J(line) * VWZ.J(line));

            // When FBN.J is true, OWZ.J gets DWZ.J times VWZ.J less a constant, but only while
            // VWZ.J is above a threshold; otherwise it gets a fixed constant. When FBN.J is false
            // it gets the full product, so DWZ.J of 5 and VWZ.J of 3 give 15.
            if (FBN.J(line))
            {
                if (VWZ.J(line) > CUJ.J(58544))
                {
                    OWZ.J(line, DWZ.J(line) * (VWZ.J(line) - CUJ.J(58548)));
                }
                else
                {
                    OWZ.J(line, CUJ.J(58552));
                }
            }
            else
            {
                OWZ.J(line, DWZ.J(line) * VWZ.J(line));
            }

            // Without a parameter, the two scaled fields use ratios from the shape: NJZ.J over
            // TJZ.J for the value from WWZ.J, and NJZ.J over YJZ.J for the value from OBN.J. Both
            // are rounded by XHZ.J with constant digits and MidpointRounding mode, and YTZ.J gets
            // a constant as its last argument.
            if (parameter == null)
            {
                GWZ.J(
                   line,
                   XHZ.J(
                     WWZ.J(line) * (NJZ.J(shape) / TJZ.J(shape)),
                     CUJ.J(58556),
                     (MidpointRounding)CUJ.J(58560)));

                MWZ.J(
                    line,
                    XHZ.J(OBN.J(line) * (NJZ.J(shape) / YJZ.J(shape)),
                    CUJ.J(58564),
                        (MidpointRounding)CUJ.J(58568)));

                YTZ.J(this, flag, shapeElement, shapeLineTable, line, CUJ.J(58572));
            }
            else
            {
                GWZ.J(
                    line,
                    XHZ.J(
                        WWZ.J(line) * (ZHZ.J(parameter) / EHZ.J(parameter)),
                        CUJ.J(58576),
                        (MidpointRounding)CUJ.J(58580)));

                MWZ.J(
                    line,
                    XHZ.J(OBN.J(line) * (ZHZ.J(parameter) / NHZ.J(parameter)),
                        CUJ.J(58584),
                        (MidpointRounding)CUJ.J(58588)));

                XZZ.J(
                    line,
                    YVZ.J(parameter));

                YTZ.J(this, flag, shapeElement, shapeLineTable, line, XPZ.J(parameter));
            }

            // These two fields are reset to constants last, after YTZ.J has run.
            CHZ.J(line, CUJ.J(58592));
            AHZ.J(line, CUJ.J(58596));
        }

        /// <summary>
        /// Creates a new record from a line object, adds it to the table and returns its key. The
        /// same key is written into lineKey so the group loop above can collect it. GNZ.J runs
        /// unconditionally here, and the key and reference are set before the derived fields.
        /// </summary>
        private Lanvemex.Components.Data.Key16 J(Lanvemex.Components.Data.PatternData.Shape.ISingleShape shape, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, ref Lanvemex.Components.Data.Key16 lineKey, ref Lanvemex.Components.Data.Key16 referenceKey, Lanvemex.Components.Business.LineObject lineObject, bool flag, Lanvemex.Components.Business.IShapeLineParameter parameter = null, ushort number = 0, ushort mainNumber = 1)
        {
            var line = ONZ.J(shapeLineTable);
            GNZ.J(line);
            NWN.J(line, UYZ.J(shapeLineTable, lineKey));

            // A no-key result from UYZ.J aborts with an exception before anything is added to the
            // table.
            if (IAX.J(line).Key == RPT.J().Key)
            {
                throw OCY.J(HUJ.J(69856));
            }

            RHZ.J(line, LON.J(lineObject));
            YHZ.J(line, ION.J(lineObject));
            IWZ.J(line, QWZ.WH(lineObject));
            SWZ.J(line, LWZ.WH(lineObject));
            DHZ.J(line, JHZ.WH(lineObject));
            ZZZ.J(line, EZZ.J(lineObject));
            MYZ.J(line, number);
            CRZ.J(line, mainNumber);

            GYZ.J(
                line,
                HYZ.J(CYZ.J(shapeLineTable, lineKey)));

            NZZ.J(line, LCZ.WH(lineObject));
            NWZ.J(line, ZWZ.WH(lineObject));
            TWZ.J(line, XWZ.WH(lineObject));
            YWZ.J(line, RWZ.WH(lineObject));

            if (referenceKey.Key != RPT.J().Key)
            {
                SYZ.J(
                    line,
                    QIT.J(referenceKey.Key + TZZ.J(line)));
            }

            WHZ.J(line, JWZ.J(line) * VWZ.J(line));

            if (FBN.J(line))
            {
                if (VWZ.J(line) > CUJ.J(58600))
                {
                    OWZ.J(line, DWZ.J(line) * (VWZ.J(line) - CUJ.J(58604)));
                }
                else
                {
                    OWZ.J(line, CUJ.J(58608));
                }
            }
            else
            {
                OWZ.J(line, DWZ.J(line) * VWZ.J(line));
            }

            if (parameter == null)
            {
                GWZ.J(
                    line,
                    XHZ.J(
                        WWZ.J(line) * (NJZ.J(shape) / TJZ.J(shape)),
                        CUJ.J(58612),
                        (MidpointRounding)CUJ.J(58616)));

                MWZ.J(
                    line,
                    XHZ.J(OBN.J(line) * (NJZ.J(shape) / YJZ.J(shape)),
                        CUJ.J(58620),
                        (MidpointRounding)CUJ.J(58624)));

                YTZ.J(this, flag, shapeElement, shapeLineTable, line, CUJ.J(58628));
            }
            else
            {
                GWZ.J(
                   line,
                   XHZ.J(
                       WWZ.J(line) * (ZHZ.J(parameter) / EHZ.J(parameter)),
                       CUJ.J(58632),
                       (MidpointRounding)CUJ.J(58636)));

                MWZ.J(
                    line,
                    XHZ.J(OBN.J(line) * (ZHZ.J(parameter) / NHZ.J(parameter)),
                        CUJ.J(58640),
                        (MidpointRounding)CUJ.J(58644)));

                XZZ.J(
                    line,
                    YVZ.J(parameter));

                YTZ.J(this, flag, shapeElement, shapeLineTable, line, XPZ.J(parameter));
            }

            CHZ.J(line, CUJ.J(58648));
            AHZ.J(line, CUJ.J(58652));

            // The record is added to the table only after every field, including the scaled ones,
            // has been set.
            var added = QYZ.J(
                shapeLineTable,
                line);

            lineKey = IAX.J(line);

            return IAX.J(line);
        }

        /// <summary>
        /// Keeps, in their original order, the keys whose record has an HYZ.J value of zero. The
        /// query is deferred, so it reads the table when enumerated, not when called.
        /// </summary>
        private IEnumerable<Lanvemex.Components.Data.Key16> J(
            Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable,
            Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement,
            IList<Lanvemex.Components.Data.Key16> lines)
        {
            return lines
                .Where(key => HYZ.J(CYZ.J(shapeLineTable, key)) == 0)
                .Select(key => key);
        }

        /// <summary>
        /// Lazy iterator that yields only keys whose YXY.J(XXY.J(key)) value equals the constant.
        /// It skips the rest without changing the order, and nothing is evaluated until a caller
        /// enumerates it.
        /// </summary>
        private IEnumerable<Lanvemex.Components.Data.Key16> J(
            IEnumerable<Lanvemex.Components.Data.Key16> lines)
        {
            foreach (var key in lines)
            {
                if (YXY.J(
                    XXY.J(
                        key)) != CUJ.J(58668))
                {
                    continue;
                }

                yield return key;
            }
        }

        /// <summary>
        /// Unlike the deferred filters around it, this one builds its list at once: keys whose
        /// AEJ.J(VYZ.J(key)) equals the ShapeMainLineType cast from the constant are stored through
        /// STT.J and returned.
        /// </summary>
        private static IEnumerable<Lanvemex.Components.Data.Key16> HH(
            IEnumerable<Lanvemex.Components.Data.Key16> lines)
        {
            var mainLines = MTT.J();

            foreach (var key in lines
                .Select(line => line)
                .Where(line => AEJ.J(
                    VYZ.J(
                        line)) == (Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(byte)CUJ.J(58676)))
            {
                STT.J(mainLines, key);
            }

            return mainLines;
        }

        /// <summary>
        /// Deferred filter for keys whose record has a KYZ.J value equal to the constant.
        /// </summary>
        private IEnumerable<Lanvemex.Components.Data.Key16> J(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, ICollection<Lanvemex.Components.Data.Key16> lines)
        {
            return lines
                .Where(key => KYZ.J(CYZ.J(shapeLineTable, key)) == CUJ.J(58680))
                .Select(key => key);
        }

        /// <summary>
        /// Finds a position in keys for key's main number (PTZ.J). With findLast it starts at key's
        /// own index and steps forward while the key at the checked offset still has the same main
        /// number and the index stays below the bound. It thus stops at the end of that run.
        /// Without findLast it builds a key from key, its main number and a constant through CTZ.J,
        /// and returns that key's index from PYZ.J.
        /// </summary>
        private int J(System.Collections.Generic.List<Lanvemex.Components.Data.Key16> keys, Lanvemex.Components.Data.Key16 key, bool findLast)
        {
            var mainKey = PTZ.J(key);

            if (findLast)
            {
                var index = PYZ.J(
                     keys,
                     key);

                while (index < ZQT.J(keys) - CUJ.J(58668) &&
                    PTZ.J(WYZ.J(keys, index + CUJ.J(58672))) == mainKey)
                {
                    index += CUJ.J(58664);
                }

                return index;
            }

            var firstKey = CTZ.J(
                key,
                mainKey,
                (ushort)CUJ.J(58676));

            return PYZ.J(keys, firstKey);
        }

        /// <summary>
        /// Returns the first key, in element order and stepping by the constant, whose record's
        /// HYZ.J byte equals the constant. If none does, it returns the no-key value. The insert
        /// method below uses this as its anchor.
        /// </summary>
        private static Lanvemex.Components.Data.Key16 J(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement)
        {
            var keys = GJZ.J(shapeElement);

            for (var index = CUJ.J(58680); index < keys.Length; index += CUJ.J(58688))
            {
                var key = keys[index];

                if ((byte)HYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        key)) == CUJ.J(58684))
                {
                    return key;
                }
            }

            return RPT.J();
        }

        /// <summary>
        /// Same walk as above, but matches records whose HYZ.J value is zero and returns the first
        /// one found.
        /// </summary>
        private static Lanvemex.Components.Data.Key16 WH(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement)
        {
            var keys = GJZ.J(shapeElement);

            for (var index = CUJ.J(58692); index < keys.Length; index += CUJ.J(58696))
            {
                var key = keys[index];

                if (HYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        key)) == 0)
                {
                    return key;
                }
            }

            return RPT.J();
        }

        /// <summary>
        /// Matches the same way as the first search but does not stop at a match: each later match
        /// overwrites result, so the last matching key is returned, or the no-key value.
        /// </summary>
        private static Lanvemex.Components.Data.Key16 HH(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement)
        {
            var result = RPT.J();
            var keys = GJZ.J(shapeElement);

            for (var index = CUJ.J(58700); index < keys.Length; index += CUJ.J(58708))
            {
                var key = keys[index];

                if ((byte)HYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        key)) == CUJ.J(58704))
                {
                    result = key;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the last key whose record has an HYZ.J value of zero, found by overwriting
        /// result on each match. It returns the no-key value when there is none.
        /// </summary>
        private static Lanvemex.Components.Data.Key16 CH(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement)
        {
            var result = RPT.J();
            var keys = GJZ.J(shapeElement);

            for (var index = CUJ.J(58712); index < keys.Length; index += CUJ.J(58716))
            {
                var key = keys[index];

                if (HYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        key)) == 0)
                {
                    result = key;
                }
            }

            return result;
        }

        /// <summary>
        /// Places key in the element: when the first-match search finds an anchor, ZTZ.J is given
        /// the key, that anchor and a constant flag; with no anchor, BNZ.J is used instead.
        /// </summary>
        private void J(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.Key16 key)
        {
            var firstKey = J(shapeLineTable, shapeElement);

            if (firstKey.Key != RPT.J().Key)
            {
                ZTZ.J(
                    shapeElement,
                    key,
                    firstKey,
                    CUJ.J(58720) != 0);
            }
            else
            {
                BNZ.J(shapeElement, key);
            }
        }

        /// <summary>
        /// Deferred filter that keeps the lines sharing key's main number, as given by PTZ.J.
        /// </summary>
        private IEnumerable<Lanvemex.Components.Data.Key16> J(IEnumerable<Lanvemex.Components.Data.Key16> lines, Lanvemex.Components.Data.Key16 key)
        {
            var mainNumber = PTZ.J(key);

            return lines
                .Where(line => PTZ.J(line) == mainNumber);
        }

        /// <summary>
        /// Imports copies of the lines that share mainNumber and returns the new records. If none
        /// of the keys from UJZ.J match, an empty list comes back and no record is changed.
        /// </summary>
        private IList<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine> J(Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, ushort mainNumber, System.Collections.Generic.IList<Lanvemex.Components.Data.Key16> lines)
        {
            var importedLines = QRZ.J();
            // The first key passed by the lazy constant filter is the mother: its UYZ.J value
            // supplies every new key, and it is what UJZ.J is asked about. First() throws
            // InvalidOperationException when no key passes.
            var mother = this.J(lines).First();

            var mainLinesFittingLength =
                UJZ.J(
                    this,
                    shapeLineTable,
                    shapeElement,
                    mother);

            var matchingLines = QRZ.J();

            foreach (var key in mainLinesFittingLength)
            {
                if (KYZ.J(CYZ.J(shapeLineTable, key)) == mainNumber)
                {
                    FZZ.J(matchingLines, CYZ.J(shapeLineTable, key));
                }
            }

            if (!matchingLines.Any())
            {
                return importedLines;
            }

            // The number of rounds comes from HTZ.J of the first matching record. Insertion starts
            // after the last matching record, so the copies follow the existing lines.
            var amountRequired = HTZ.J(matchingLines.First());
            var lastImported = IAX.J(matchingLines.Last());

            // Every matching record has its MYZ.J and CRZ.J values reset to constants before any
            // copies are made.
            foreach (var line in matchingLines)
            {
                MYZ.J(line, (ushort)CUJ.J(58724));
                CRZ.J(line, (ushort)CUJ.J(58728));
            }

            // Import the lines for the previously ignored shapes, make them children of last ignored line.
            for (var round = CUJ.J(58732); round < amountRequired; round += CUJ.J(58744))
            {
                // Each round makes one new record per matching line. ZTZ.J places each copy after
                // lastImported, which then moves on to the copy, so copies stay in order. FWN.J
                // connects the source record, looked up again by its key, with the copy. A copy
                // whose key comes back as the no-key value is skipped silently; it is not added to
                // the element or the result.
                foreach (var lineKey in matchingLines.Select(line => line.Key))
                {
                    var newLine = ONZ.J(shapeLineTable);
                    NWN.J(newLine, UYZ.J(shapeLineTable, mother));

                    if (IAX
                        .J(
                            newLine)
                        .Key != RPT.J().Key)
                    {
                        ZTZ.J(
                            shapeElement,
                            IAX
                                .J(
                                    newLine),
                            lastImported,
                                    CUJ.J(58736) != 0);

                        FZZ.J(
                            importedLines,
                            newLine);

                        FWN.J(
                            CYZ.J(
                                shapeLineTable,
                                lineKey),
                                    newLine,
                                    CUJ.J(58740) != 0);

                        lastImported =
                            IAX
                                .J(
                                    newLine);
                    }
                }
            }
            return importedLines;
        }

        /// <summary>
        /// Returns the given keys in the order of their positions in the element. Each key is
        /// stored in result under its index from PYZ.J in the element's key list, and SZZ.J(result)
        /// supplies the output sequence.
        /// </summary>
        private List<Lanvemex.Components.Data.Key16> J(
            Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement,
            IEnumerable<Lanvemex.Components.Data.Key16> keys)
        {
            var result =
                IZZ.J();

            var elementKeys =
                GJZ.J(
                    shapeElement)
                    .ToList();

            foreach (var key in keys)
            {
                LZZ.J(result, PYZ.J(elementKeys, key), key);
            }

            return
                SZZ.J(result)
                    .ToList();
        }

        // Tests if all main lines with the given number are directly following each other.
        private bool acta(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, IList<Lanvemex.Components.Data.Key16> lines)
        {
            // If the first and last entries of lines differ in their HYZ.J value, false is
            // returned at once (the comparison uses the constant index and Count - 1).
            if (HYZ.J(
                CYZ.J(
                    shapeLineTable,
                    PRZ.J(lines, CUJ.J(58748))))
                    !=
                HYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        PRZ.J(lines, VRZ.J(lines) - 1))))
            {
                return CUJ.J(58756) != 0;
            }

            // JYZ.J of the first entry decides which records are compared: the element's keys
            // whose KYZ.J is 3 when it is true, or 0 when it is false, in element order.
            var useSubLines = JYZ.J(
                CYZ.J(
                    shapeLineTable,
                    PRZ.J(lines, CUJ.J(58760))));

            var output =
                GJZ.J(shapeElement)
                    .Where(key => useSubLines
                        ? KYZ.J(
                            CYZ.J(
                                shapeLineTable,
                                key)) ==
                        3
                        : KYZ.J(
                            CYZ.J(
                                shapeLineTable,
                                key)) ==
                        0)
                    .ToList();

            // Starting at the first line's position in that filtered list, each entry of lines
            // must have the same main number (PTZ.J) as the filtered key at the same offset. The
            // first difference returns false, and a full match returns true.
            var startIndex = PYZ.J(
                output,
                PRZ.J(lines, CUJ.J(58764)));

            for (var index = CUJ.J(58768); index < VRZ.J(lines); index += CUJ.J(58776))
            {
                if (PTZ.J(
                    WYZ.J(
                        output,
                        startIndex + index)) != PTZ.J(
                            PRZ.J(
                                lines,
                                index)))
                {
                    return CUJ.J(58772) != 0;
                }
            }

            return CUJ.J(58780) != 0;
        }

        /// <summary>
        /// Changes the key of the given main number to the new value.
        /// </summary>
        /// <param name="oldNumber">
        /// The old key.
        /// </param>
        /// <param name="newNumber">
        /// The new key.
        /// </param>
        private void J(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, ushort oldNumber, ushort newNumber)
        {
            var images = GJZ.J(shapeElement);

            // Each record whose KYZ.J value equals oldNumber gets CRZ.J set to newNumber; the loop
            // does not stop at the first match.
            for (var index = CUJ.J(58784); index < images.Length; index += CUJ.J(58788))
            {
                var key = images[index];

                if (KYZ.J(
                    CYZ.J(
                        shapeLineTable,
                        key)) == oldNumber)
                {
                    CRZ.J(
                        CYZ.J(
                            shapeLineTable,
                            key),
                        newNumber);
                }
            }
        }

        /// <summary>
        /// Returns the index of the element <paramref name="eleKey"/> corresponds in the list when all double sub lines are counted as one(0,0,1,2,3,4,5,5,6,...)
        /// </summary>
        private int J(Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine shapeLineTable, Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement, Lanvemex.Components.Data.Key16 eleKey, bool refLinkFirst, bool unify)
        {
            var images = GJZ.J(shapeElement).ToList();
            var recordsCount = images.Count;

            // With the no-key value, no search is done: the result is computed from the element's
            // key count and a constant, chosen by refLinkFirst and unify.
            if (eleKey.Key == RPT.J().Key)
            {
                if (refLinkFirst)
                {
                    if (unify)
                    {
                        return images.Count / CUJ.J(58792);
                    }
                    else
                    {
                        return images.Count - CUJ.J(58796);
                    }
                }
                else
                {
                    if (unify)
                    {
                        return CUJ.J(58800);
                    }
                    else
                    {
                        return images.Count / CUJ.J(58804);
                    }
                }
            }

            // Records whose HYZ.J byte equals the constant take this branch. With unify their own
            // index is returned. Otherwise a record with a parent yields the parent's index, and a
            // record without one is mapped to the other kind of record.
            if ((byte)HYZ.J(
                CYZ.J(
                    shapeLineTable,
                    eleKey)) == CUJ.J(58808))
            {
                int r1 = images.IndexOf(eleKey);

                if (unify)
                {
                    return r1;
                }

                var r1_parent =
                    TYZ.J(
                        CYZ.J(
                            shapeLineTable,
                            eleKey));

                if (r1_parent.Key != RPT.J().Key)
                {
                    var parentIndex = images.IndexOf(
                        TYZ.J(
                            CYZ.J(
                                shapeLineTable,
                                eleKey)));

                    return parentIndex;
                }

                // The OBN.J counts of HYZ-zero records before this record are added up. Then
                // records of this branch's kind are counted from the start, and the first position
                // where their running total reaches that sum is returned.
                var amount_subs =
                    CUJ.J(58812);

                for (var l = CUJ.J(58816); l < r1; l += CUJ.J(58820))
                {
                    if (HYZ.J(
                        CYZ.J(
                            shapeLineTable,
                            WYZ.J(images, l))) == 0)
                    {
                        amount_subs
                            +=
                                OBN.J(
                                    CYZ.J(
                                    shapeLineTable,
                                        WYZ.J(images, l)));
                    }
                }

                var amount_main = CUJ.J(58824);

                for (var l = CUJ.J(58828); l < recordsCount; l += CUJ.J(58836))
                {
                    if ((byte)HYZ.J(
                        CYZ.J(
                            shapeLineTable,
                            WYZ.J(images, l))) == CUJ.J(58832))
                    {
                        amount_main +=
                            OBN.J(CYZ.J(
                                 shapeLineTable,
                                 WYZ.J(
                                     images,
                                     l)));
                    }

                    if (amount_main >= amount_subs)
                    {
                        return l;
                    }
                }

                // When the running total never reaches the target, the fallback is the record
                // count less a constant.
                return recordsCount - CUJ.J(58840);
            }
            else
            {
                // Mirror of the branch above for every other record: the raw index is returned
                // when unify is false rather than true, and without a parent the two kinds swap
                // roles in the totals.
                int r1 = images.IndexOf(eleKey);

                if (!unify)
                {
                    return r1;
                }

                var r1_parent =
                    TYZ.J(
                        CYZ.J(
                            shapeLineTable,
                            eleKey));

                if (r1_parent.Key != RPT.J().Key)
                {
                    var parentIndex = images.IndexOf(
                        TYZ.J(
                            CYZ.J(
                                shapeLineTable,
                                eleKey)));

                    return parentIndex;
                }

                // Sums the OBN.J counts of records of the other branch's kind before this record.
                int main_amount_children = CUJ.J(58844);
                for (int l = CUJ.J(58848); l < r1; l += CUJ.J(58856))
                {
                    if ((byte)HYZ.J(CYZ.J(shapeLineTable, WYZ.J(images, l))) == CUJ.J(58852))
                    {
                        main_amount_children += OBN.J(CYZ.J(shapeLineTable, WYZ.J(images, l)));
                    }
                }
                // Counts HYZ-zero records from the start and returns the first position where
                // their running total reaches that sum, with the same fallback as the other
                // branch.
                int sub_amount = CUJ.J(58860);
                for (int l = CUJ.J(58864); l < recordsCount; l += CUJ.J(58868))
                {
                    if (HYZ.J(CYZ.J(shapeLineTable, WYZ.J(images, l))) == 0)
                    {
                        sub_amount += OBN.J(CYZ.J(shapeLineTable, WYZ.J(images, l)));
                    }

                    if (sub_amount >= main_amount_children)
                    {
                        return l;
                    }
                }

                return recordsCount - CUJ.J(58872);
            }
        }
    }
}
