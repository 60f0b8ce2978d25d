/*
 * Translation keys for the tables' column headers and tool tips, each constant equal to its own
 * name. A header key and its tool tip key pair up through the "_ToolTip" suffix.
 */
namespace Lanvemex.Components.UI.Tables.Resources
{
    /// <summary>
    /// The translation keys of the tables' column headers and tool tips: each key is its own name.
    /// </summary>
    public static class LanguageKeys
    {
        /// <summary>
        /// These are const, so their values are compiled into every calling assembly; if a value
        /// changes, those assemblies must be rebuilt to see it.
        /// </summary>
        public const string JacquardTable_ColorSequence = "JacquardTable_ColorSequence";
        public const string JacquardTable_ColorSequence2 = "JacquardTable_ColorSequence2";
        public const string JacquardTable_ColorSequence2_ToolTip = "JacquardTable_ColorSequence2_ToolTip";
        public const string JacquardTable_ColorSequence_ToolTip = "JacquardTable_ColorSequence_ToolTip";
        public const string JacquardTable_KnittingElement = "JacquardTable_KnittingElement";
        public const string JacquardTable_KnittingElement_ToolTip = "JacquardTable_KnittingElement_ToolTip";
        public const string JacquardTable_MainIndex = "JacquardTable_MainIndex";
        public const string JacquardTable_MainIndex_ToolTip = "JacquardTable_MainIndex_ToolTip";
        public const string JacquardTable_NetBackNarrowerWidth = "JacquardTable_NetBackNarrowerWidth";
        public const string JacquardTable_NetBackNarrowerWidth_ToolTip = "JacquardTable_NetBackNarrowerWidth_ToolTip";
        public const string JacquardTable_Offset_X = "JacquardTable_Offset_X";
        public const string JacquardTable_Offset_X_ToolTip = "JacquardTable_Offset_X_ToolTip";
        public const string JacquardTable_PictureSide = "JacquardTable_PictureSide";
        public const string JacquardTable_PictureSide_ToolTip = "JacquardTable_PictureSide_ToolTip";
        public const string JacquardTable_StitchLength = "JacquardTable_StitchLength";
        public const string JacquardTable_StitchLength_ToolTip = "JacquardTable_StitchLength_ToolTip";
        /// <summary>
        /// This tool tip key has no matching header key.
        /// </summary>
        public const string Tables_Jacquards_GlobalStateTooltip = "Tables_Jacquards_GlobalStateTooltip";
    }
}
