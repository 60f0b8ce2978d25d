using Lanvemex.Components.Data.PatternData.Shape;
using Melnoro.Localization.Application;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// The base of the printed shape cards (knitting ranges, stitch densities, facets of a tour based
    /// shape): the column headers the cards' tables share, in the unit of the card's shape. Cards'
    /// Create methods read these headers. The texts are in TranslationsPrinting.resx.
    /// </summary>
    internal abstract class PrintableShapeCardViewModel : BindingBase
    {
        /// <summary>
        /// The input unit of the card's shape, which the unit headers name.
        /// </summary>
        public ShapeInputUnit InputUnit { get; set; }

        public string UnitNameOfShape
        {
            get
            {
                switch (InputUnit)
                {
                    case ShapeInputUnit.cm:
                        return TranslationsPrinting.Unit_cm;
                    case ShapeInputUnit.inch:
                        return TranslationsPrinting.UnitShortcutInch;
                    case ShapeInputUnit.Stitch:
                        return TranslationsPrinting.Unit_Stitch;
                    case ShapeInputUnit.Row:
                        return TranslationsPrinting.Unit_Row;
                    default:
                        return string.Empty;
                }
            }
        }

        public string DescriptionColumnWithUnitHeader
        {
            get { return string.Format("{0} ({1})", TranslationsPrinting.Card_Description, UnitNameOfShape); }
        }

        public string FillElementColumnHeaderWithUnitInCm
        {
            get { return string.Format("{0} ({1})", TranslationsPrinting.Card_FillElement, TranslationsPrinting.Unit_cm); }
        }

        public string ExcelFactorHeader
        {
            get { return TranslationsPrinting.Card_Factor; }
        }

        public string KnittingRangeEndColumnHeader
        {
            get { return TranslationsPrinting.Card_KnittingRangeEnd; }
        }

        public string CorrectionHeader
        {
            get { return TranslationsPrinting.Card_Correction; }
        }
    }
}
