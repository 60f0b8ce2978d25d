/*
 * Switches off the compiler warning for public members without XML comments (CS1591) for this part
 * of the size class, which adds plain settable values: flags, text identifiers, Key16 references
 * and Guid keys. Nothing checks or derives any of them, except that FirstSelectionSize reads and
 * writes SectorSpecification.
 */
#pragma warning disable 1591
namespace Lanvemex
{
    /// <summary>
    /// The values that the template 83 gives and the size holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class ShapeSize
    {
        public bool EnsureAllData { get; set; }

        public string SectorSpecification { get; set; }

        /// <summary>
        /// An alias with no storage of its own: setting FirstSelectionSize changes
        /// SectorSpecification, and the reverse.
        /// </summary>
        public string FirstSelectionSize
        {
            get { return SectorSpecification; }
            set { SectorSpecification = value; }
        }

        public bool MultipleShapeSizeStateSeriesSpecific { get; set; }

        public bool Mirror { get; set; }

        public bool IsothicId { get; set; }

        public bool IsNew { get; set; }

        public bool Deleted { get; set; }

        /// <summary>
        /// The referenced grading points, part and partners a template (setter 139) gives a size;
        /// each keeps what is set.
        /// </summary>
        public global::Lanvemex.Components.Data.Key16[] RefGradingPoints { get; set; }

        /// <summary>
        /// Key16 properties that were never set hold Key16's default, and the grading points array
        /// stays null until set. An assigned array is stored as given, so later changes to it show
        /// through.
        /// </summary>
        public global::Lanvemex.Components.Data.Key16 ReferencedPart1 { get; set; }

        public global::Lanvemex.Components.Data.Key16 Part4Partner { get; set; }

        public global::Lanvemex.Components.Data.Key16 HalfQuarterSplitPoint { get; set; }

        public global::Lanvemex.Components.Data.Key16 RightUpPartner { get; set; }

        public global::Lanvemex.Components.Data.Key16 LeftDownPartner { get; set; }

        public global::Lanvemex.Components.Data.Key16 RightDownPartner { get; set; }

        public global::Lanvemex.Components.Data.Key16 LeftUpPartner { get; set; }
        public int LanvemexExtern { get; set; }

        public bool IsComment { get; set; }

        /// <summary>
        /// The Guid properties read Guid.Empty until they are set.
        /// </summary>
        public System.Guid ReferencedSize { get; set; }

        public bool IsValid { get; set; }

        public string SizeSetId { get; set; }

        public bool IsSingle { get; set; }

        public System.Guid ShapeEntityKind { get; set; }

        public bool NaturalSize { get; set; }

        public System.Guid GroupKey { get; set; }

        public bool IsUsedForDesignerGradingCalculation { get; set; }

        public System.Guid TypeDescriptionId { get; set; }

        public System.Guid ProductKey { get; set; }
    }
}
