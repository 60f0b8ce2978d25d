using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    /// <summary>
    /// One row of the measurement table's XML import (<see cref="TableRefMeasurement.ReadXML"/>): a measurement, a
    /// formula (a row with formula text) or a dimensioning (a row with a dimensioning type), with its
    /// size correction and concrete dimension. The row's attribute names are those of
    /// <see cref="TableRefMeasurement.JZD"/>; each field is read under
    /// the names that the dilatation row (<see cref="Lanvemex.Components.Infrastructure.TD.FTD"/>,
    /// the same names) reads for values of the same types, free names for the rest.
    /// </summary>
    internal sealed class FTD
    {
        private readonly List<SingleShapeCorrection> sizeCorrections = new List<SingleShapeCorrection>();

        private readonly List<ConcreteDimension> concreteDimensions = new List<ConcreteDimension>();

        public Key16 BBlockId { get; private set; }

        public string BDescription { get; private set; }

        public string BFormulaText { get; private set; }

        public bool BIsFormula => BFormulaText != null;

        public int BDimensioningType { get; private set; }

        public bool BIsMeasurement { get; private set; }

        public bool? BIsPrintOut { get; private set; }

        public double? BDefinedMeasurement { get; private set; }

        public bool? BIsVisible { get; private set; }

        public ushort BBlended { get; private set; }

        public IEnumerable<SingleShapeCorrection> BSizeCorrections => sizeCorrections;

        public IEnumerable<ConcreteDimension> BConcreteDimensions => concreteDimensions;

        /// <summary>
        /// Reads the row from <paramref name="node"/>: false when a value does not parse.
        /// </summary>
        public bool ReadXML(XElement node)
        {
            Key16 blockId = Key16.Empty;
            if (!TryRead(node, TableRefMeasurement.JZD.K, s => Key16.TryParse(s, out blockId)))
            {
                return false;
            }
            BBlockId = blockId;
            BDescription = (string)node.Attribute(TableRefMeasurement.JZD.I.ToString());
            BFormulaText = (string)node.Attribute(TableRefMeasurement.JZD.F.ToString());
            int dimensioningType = 0;
            if (!TryRead(node, TableRefMeasurement.JZD.Gt, s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out dimensioningType)))
            {
                return false;
            }
            BDimensioningType = dimensioningType;
            BIsMeasurement = node.Attribute(TableRefMeasurement.JZD.Gt.ToString()) == null;
            bool flag = false;
            if (!TryRead(node, TableRefMeasurement.JZD.Is, s => bool.TryParse(s, out flag)))
            {
                return false;
            }
            BIsPrintOut = node.Attribute(TableRefMeasurement.JZD.Is.ToString()) != null ? flag : null;
            if (!TryRead(node, TableRefMeasurement.JZD.H, s => bool.TryParse(s, out flag)))
            {
                return false;
            }
            BIsVisible = node.Attribute(TableRefMeasurement.JZD.H.ToString()) != null ? flag : null;
            double value = 0.0;
            if (!TryRead(node, TableRefMeasurement.JZD.D, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)))
            {
                return false;
            }
            BDefinedMeasurement = node.Attribute(TableRefMeasurement.JZD.D.ToString()) != null ? value : null;
            ushort blended = 0;
            if (!TryRead(node, TableRefMeasurement.JZD.b, s => ushort.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out blended)))
            {
                return false;
            }
            BBlended = blended;

            // TableRefMeasurement reads every descendant as a row, so a row has no child elements: it carries at
            // most one size correction (where its size is given) and one concrete dimension (where
            // its start point is given).
            if (node.Attribute(TableRefMeasurement.JZD.C.ToString()) != null)
            {
                Guid sizeId = Guid.Empty;
                double sizeValue = 0.0, top = 0.0, correction = 0.0;
                int correctionOperator = 0;
                if (!TryRead(node, TableRefMeasurement.JZD.C, s => Guid.TryParse(s, out sizeId))
                    || !TryRead(node, TableRefMeasurement.JZD.Ha, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out sizeValue))
                    || !TryRead(node, TableRefMeasurement.JZD.Fa, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out top))
                    || !TryRead(node, TableRefMeasurement.JZD.Ssc, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out correction))
                    || !TryRead(node, TableRefMeasurement.JZD.Gv, s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out correctionOperator)))
                {
                    return false;
                }
                double? valueTop = node.Attribute(TableRefMeasurement.JZD.Fa.ToString()) != null ? top : null;
                sizeCorrections.Add(new SingleShapeCorrection(new KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection>(
                    new MeasurementSizeValue<double>(sizeId, sizeValue, valueTop), new DimensioningCorrection(correction, correctionOperator))));
            }
            if (node.Attribute(TableRefMeasurement.JZD.Sp.ToString()) != null)
            {
                Key16 start = Key16.Empty, end = Key16.Empty;
                double x = 0.0, y = ConcreteDimension.DefaultFactorValue;
                if (!TryRead(node, TableRefMeasurement.JZD.Sp, s => Key16.TryParse(s, out start))
                    || !TryRead(node, TableRefMeasurement.JZD.Ep, s => Key16.TryParse(s, out end))
                    || !TryRead(node, TableRefMeasurement.JZD.Of, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                    || !TryRead(node, TableRefMeasurement.JZD.Of2, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out y)))
                {
                    return false;
                }
                concreteDimensions.Add(new ConcreteDimension(new StartEndPoint(new KeyValuePair<Key16, Key16>(start, end)), x, y));
            }
            return true;
        }

        // An absent attribute keeps the default; a present one has to parse.
        private static bool TryRead(XElement element, TableRefMeasurement.JZD name, Func<string, bool> parse)
        {
            XAttribute attribute = element.Attribute(name.ToString());
            return attribute == null || parse(attribute.Value);
        }
    }
}
