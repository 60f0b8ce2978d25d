/*
 * Gives the user-interface texts for measure, tab, frame, unit and other labels as static
 * properties. Each property is expression-bodied, so every read looks up its key in
 * TranslationManager.Translation afresh and converts the entry with ToString. Nothing is cached,
 * so a text read after the translation table changes shows the change. Each key is a string
 * literal equal to its property's name.
 */
using Lanvemex.Translation;

namespace Lanvemex.Components.Resources.Common
{
    /// <summary>
    /// The user interface texts the size business names its size name lists with: each text is the
    /// translation table's entry of its name.
    /// </summary>
    internal static class UIStringResource
    {
        /// <summary>
        /// A missing entry behaves however the Translation indexer handles unknown keys; if it
        /// yields null, ToString throws NullReferenceException at the moment of reading, not at
        /// start-up.
        /// </summary>
        public static string BalanceOffsetX => TranslationManager.Translation["BalanceOffsetX"].ToString();

        public static string BalanceOffsetY => TranslationManager.Translation["BalanceOffsetY"].ToString();

        public static string BalanceThreadPosition => TranslationManager.Translation["BalanceThreadPosition"].ToString();

        public static string Camera => TranslationManager.Translation["Camera"].ToString();

        public static string CameraFileRec => TranslationManager.Translation["CameraFileRec"].ToString();

        public static string Circumference => TranslationManager.Translation["Circumference"].ToString();

        public static string EngraveNumber => TranslationManager.Translation["EngraveNumber"].ToString();

        public static string FixedInnerYarn => TranslationManager.Translation["FixedInnerYarn"].ToString();

        public static string FixedYarnEnd => TranslationManager.Translation["FixedYarnEnd"].ToString();

        /// <summary>
        /// The key is a literal, not nameof: renaming the property keeps the old key. Editing the
        /// literal needs a matching entry in the translation table, or the lookup falls to the
        /// indexer's handling of unknown keys.
        /// </summary>
        public static string FrameParamChainstitchSeamAllowance => TranslationManager.Translation["FrameParamChainstitchSeamAllowance"].ToString();

        public static string FrameParamChainstitchStitchSpeed => TranslationManager.Translation["FrameParamChainstitchStitchSpeed"].ToString();

        public static string FrameParamLockstitchSeamAllowance => TranslationManager.Translation["FrameParamLockstitchSeamAllowance"].ToString();

        public static string FrameParamLockstitchShrinkage => TranslationManager.Translation["FrameParamLockstitchShrinkage"].ToString();

        public static string FrameParamLockstitchStitchSpeed => TranslationManager.Translation["FrameParamLockstitchStitchSpeed"].ToString();

        public static string FrameParamLooseYarn => TranslationManager.Translation["FrameParamLooseYarn"].ToString();

        public static string GuideLines => TranslationManager.Translation["GuideLines"].ToString();

        public static string IntarsiaNumber => TranslationManager.Translation["IntarsiaNumber"].ToString();

        public static string KnittedColorArea => TranslationManager.Translation["KnittedColorArea"].ToString();

        public static string LoopNumber => TranslationManager.Translation["LoopNumber"].ToString();

        /// <summary>
        /// A caller that stores the returned string keeps that text, so a list of names built
        /// before the language changes shows the old language until it is built again.
        /// </summary>
        public static string MeasureBackBottomLength => TranslationManager.Translation["MeasureBackBottomLength"].ToString();

        public static string MeasureBackEdge2NecklineLength => TranslationManager.Translation["MeasureBackEdge2NecklineLength"].ToString();

        public static string MeasureBackLength => TranslationManager.Translation["MeasureBackLength"].ToString();

        public static string MeasureBackShoulderLeft => TranslationManager.Translation["MeasureBackShoulderLeft"].ToString();

        public static string MeasureBackShoulderRight => TranslationManager.Translation["MeasureBackShoulderRight"].ToString();

        public static string MeasureBackSlantChestLowerLeft => TranslationManager.Translation["MeasureBackSlantChestLowerLeft"].ToString();

        public static string MeasureBackSlantChestLowerRight => TranslationManager.Translation["MeasureBackSlantChestLowerRight"].ToString();

        public static string MeasureBackSlantChestUpperLeft => TranslationManager.Translation["MeasureBackSlantChestUpperLeft"].ToString();

        public static string MeasureBackSlantChestUpperRight => TranslationManager.Translation["MeasureBackSlantChestUpperRight"].ToString();

        public static string MeasureBackUpperLength => TranslationManager.Translation["MeasureBackUpperLength"].ToString();

        public static string MeasureFrontShoulderLeft => TranslationManager.Translation["MeasureFrontShoulderLeft"].ToString();

        public static string MeasureFrontShoulderRight => TranslationManager.Translation["MeasureFrontShoulderRight"].ToString();

        public static string MeshData => TranslationManager.Translation["MeshData"].ToString();

        public static string MeshDensity => TranslationManager.Translation["MeshDensity"].ToString();

        public static string MeshOpeningLength => TranslationManager.Translation["MeshOpeningLength"].ToString();

        public static string SewingThreadTensionF => TranslationManager.Translation["SewingThreadTensionF"].ToString();

        public static string SewingThreadTensionR => TranslationManager.Translation["SewingThreadTensionR"].ToString();

        /// <summary>
        /// Each read costs one table lookup, so a loop that reads the same text many times repeats
        /// the lookup each time.
        /// </summary>
        public static string TabDevelopmentParameterItemCount => TranslationManager.Translation["TabDevelopmentParameterItemCount"].ToString();

        public static string TabDevelopmentParameterValue => TranslationManager.Translation["TabDevelopmentParameterValue"].ToString();

        public static string TabGuideLength => TranslationManager.Translation["TabGuideLength"].ToString();

        public static string TabLength => TranslationManager.Translation["TabLength"].ToString();

        public static string TabNumber => TranslationManager.Translation["TabNumber"].ToString();

        public static string TabPitchNumber => TranslationManager.Translation["TabPitchNumber"].ToString();

        public static string TabPitchRangeCount => TranslationManager.Translation["TabPitchRangeCount"].ToString();

        public static string TabPitchRangeLength => TranslationManager.Translation["TabPitchRangeLength"].ToString();

        public static string TabPositionNumber => TranslationManager.Translation["TabPositionNumber"].ToString();

        public static string TabPositionRangeCount => TranslationManager.Translation["TabPositionRangeCount"].ToString();

        public static string TabPositionRangeLength => TranslationManager.Translation["TabPositionRangeLength"].ToString();

        /// <summary>
        /// UnitCM and UnitCentimeters, like UnitIN and UnitInches, are separate keys, so each of a
        /// pair can carry its own text and a change to one entry leaves the other as it was.
        /// </summary>
        public static string UnitCM => TranslationManager.Translation["UnitCM"].ToString();

        public static string UnitCentimeters => TranslationManager.Translation["UnitCentimeters"].ToString();

        public static string UnitEU => TranslationManager.Translation["UnitEU"].ToString();

        public static string UnitIN => TranslationManager.Translation["UnitIN"].ToString();

        public static string UnitInches => TranslationManager.Translation["UnitInches"].ToString();

        public static string UnitPoints => TranslationManager.Translation["UnitPoints"].ToString();

        public static string UnitQuarterInches => TranslationManager.Translation["UnitQuarterInches"].ToString();

        public static string UnitUK => TranslationManager.Translation["UnitUK"].ToString();

        public static string UnitUS => TranslationManager.Translation["UnitUS"].ToString();

        public static string VisionThreadTensionF => TranslationManager.Translation["VisionThreadTensionF"].ToString();

        public static string VisionThreadTensionR => TranslationManager.Translation["VisionThreadTensionR"].ToString();

        /// <summary>
        /// Each key here must exist in every translation the table can load, because the property
        /// has no fallback text of its own.
        /// </summary>
        public static string Zone => TranslationManager.Translation["Zone"].ToString();
    }
}
