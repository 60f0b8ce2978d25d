/*
 * Describes an editable configuration as one flat set of properties, grouped into regions for
 * IKA&FST, IKA Plating, Gauge, Stroke and Yc at Yd. Almost every property has a setter.
 * IsConfigurationInitialized and IsModified have none, so callers can only read them. The comb and
 * clamp data can't be set as a property either: it is read through CombAndClampData and replaced
 * by passing a read-write ICombAndClampDataRw to SetCombAndClampData. Subscribers learn of changes
 * through ConfigurationChanged, whose event arguments are typed by ConfigurationProperties.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IConfigurationViewModel
    {
        #region IKA&FST

        /// <summary>
        /// A bool paired with a ushort count, so the count can't go below 0 or above 65535.
        /// </summary>
        bool DoDalranixIkatPlating { get; set; }
        ushort IkatNeedleCountForSystemSplit { get; set; }

        #region IKA Plating

        ushort YDF { get; set; }
        bool IsStitchLengthInMM { get; set; }

        #endregion

        #endregion

        bool IsConfigurationInitialized { get; }

        bool IsModified { get; }

        bool DoS0YOnMcStart { get; set; }
        bool DoS0YBeforeMcStop { get; set; }

        string MessageTextMcStop { get; set; }
        string FurtherCommands { get; set; }

        bool DoWriteSetupToSintral { get; set; }
        bool DoGroupTransferRows { get; set; }
        bool DoMinimizeSintralByFunction { get; set; }
        /// <summary>
        /// Setup 1 and setup 2 each get their own property of the same CycleSwitchInSintral type.
        /// </summary>
        CycleSwitchInSintral CycleSwitchInSintralSetup1 { get; set; }
        CycleSwitchInSintral CycleSwitchInSintralSetup2 { get; set; }

        /// <summary>
        /// The Msec values for K, I, C and Npj are ushort, from 0 to 65535, so none can be
        /// negative. Each has its own comment string, and K also has a row count in MsecKRows.
        /// </summary>
        ushort ValueMsecK { get; set; }
        ushort MsecKRows { get; set; }
        string CommentMsecK { get; set; }

        ushort ValueMsecI { get; set; }
        string CommentMsecI { get; set; }

        ushort ValueMsecC { get; set; }
        string CommentMsecC { get; set; }

        bool UseCarriageSpeedNpj { get; set; }

        ushort ValueMsecNpj { get; set; }
        string CommentMsecNpj { get; set; }

        /// <summary>
        /// The Npk, Npsk, Npr, WmP and WmKP values are short rather than ushort, so they accept
        /// negatives from -32768 to 32767.
        /// </summary>
        short ValueNpk { get; set; }
        string CommentNpk { get; set; }

        short ValueNpsk { get; set; }
        string CommentNpsk { get; set; }

        /// <summary>
        /// Four separate Npr values, one for each Rear/Front and Right/Left pairing, all share the
        /// single CommentNpr string below.
        /// </summary>
        short ValueNprRearToRight { get; set; }
        short ValueNprRearToLeft { get; set; }
        short ValueNprFrontToRight { get; set; }
        short ValueNprFrontToLeft { get; set; }

        string CommentNpr { get; set; }

        short ValueWmP { get; set; }
        string CommentWmP { get; set; }

        short ValueWmKP { get; set; }
        string CommentWmKP { get; set; }

        /// <summary>
        /// Sen1StartAtNeedleIndex and SenDistance are uint, while SensUsed is a byte and so tops
        /// out at 255.
        /// </summary>
        Sen1StartPosition Sen1StartPosition { get; set; }
        uint Sen1StartAtNeedleIndex { get; set; }
        byte SensUsed { get; set; }
        uint SenDistance { get; set; }

        /// <summary>
        /// Most knitting element references in this interface are UnionKeyOrId.
        /// ProtectionRowColorKey and SintralPrintKeyRs17 are typed as Key16 instead.
        /// </summary>
        UnionKeyOrId YgForOpenNeckKe { get; set; }
        UnionKeyOrId KnitYgHomeKe { get; set; }

        bool UseProtectionRow { get; set; }
        UnionKeyOrId ProtectionRowWithCombKe { get; set; }
        UnionKeyOrId ProtectionRowWithoutCombKe { get; set; }
        bool UseProtectionRowKeColor { get; set; }
        Key16 ProtectionRowColorKey { get; set; }
        UnionKeyOrId ProtectionRowKnotKe { get; set; }

        ushort SizeTableSwitch { get; set; }
        bool DoSizeCorrection { get; set; }
        ushort SizeCorrectionSwitchLeft { get; set; }
        ushort SizeCorrectionSwitchRight { get; set; }
        /// <summary>
        /// Six aux counters, three for Part1 and three for Part2, all ushort.
        /// </summary>
        ushort Part1AuxCounter1 { get; set; }
        ushort Part1AuxCounter2 { get; set; }
        ushort Part1AuxCounter3 { get; set; }
        ushort Part2AuxCounter1 { get; set; }
        ushort Part2AuxCounter2 { get; set; }
        ushort Part2AuxCounter3 { get; set; }
        UnionKeyOrId MultiGaugeCoarseToFineKe { get; set; }
        UnionKeyOrId MultiGaugeFineToCoarseKe { get; set; }

        bool UseAdjustingProgram { get; set; }
        UnionKeyOrId AdjustingProgramKe { get; set; }

        bool DoKnitInWithKnot { get; set; }
        UnionKeyOrId IntarsiaKnitInBindingKe { get; set; }
        UnionKeyOrId IntarsiaKnitInFeedingKe { get; set; }

        bool DoKnitOutWithKnot { get; set; }
        UnionKeyOrId IntarsiaKnitOutBindingKe { get; set; }
        UnionKeyOrId IntarsiaKnitOutFeedingKe { get; set; }

        byte FloatBindingDistance { get; set; }
        bool CanPickUpOneNeedle { get; set; }
        UnionKeyOrId JacquardIntarsiaStartKe { get; set; }
        UnionKeyOrId JacquardIntarsiaEndKe { get; set; }
        UnionKeyOrId JacquardBlockStartKe { get; set; }
        UnionKeyOrId JacquardBlockEndKe { get; set; }

        bool UseComb { get; set; }
        bool CanReducedCombHooks { get; set; }
        bool IsClampingDisableAfterKnitIn { get; set; }
        CombThreadType UsedCombThreadType { get; set; }

        UnionKeyOrId CombThreadOnePartKe { get; set; }
        UnionKeyOrId CombThreadTwoPartsKe { get; set; }

        bool IsKnitInBeforeStart { get; set; }
        UnionKeyOrId KnitInOnePartKe { get; set; }
        UnionKeyOrId KnitInTwoPartsKe { get; set; }
        UnionKeyOrId KnitInBetweenPartsKe { get; set; }

        ICombAndClampData CombAndClampData { get; }
        void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw);

        Key16 SintralPrintKeyRs17 { get; set; }
        bool UseCombFromSintralPrint { get; set; }

        bool CanKnitInOverwidth { get; set; }
        bool DoKnitInUpToCenter { get; set; }
        /// <summary>
        /// Both the needle and inch values are uint, so neither can be negative.
        /// </summary>
        uint KnitInNeedles { get; set; }
        uint KnitInInch { get; set; }

        SeparatePatternAreasInstruction SeparatePatternAreasInstruction { get; set; }

        bool IsSwitchOffFabriceSensorOnW0 { get; set; }

        bool CanHaveDifferentStichLengthOnRow { get; set; }
        bool CanHaveDifferentStichLengthShapeEdge { get; set; }

        TakeDownInEmptyRows TakeDownInEmptyRows { get; set; }

        /// <summary>
        /// The type is written out in full because this file's using directives don't import the
        /// State namespace that holds IControlDataEnums.
        /// </summary>
        Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YcCombine YcCombineInstruction { get; set; }
        ushort AdditionalDistanceForYcCorrection { get; set; }

        KnittingInRackingCollect KnittingInRackingCollect { get; set; }
        bool CanShiftNeedleActionWhileKnitInRacking { get; set; }
        bool UseKnittingInRacking { get; set; }

        ushort ValueNpjP { get; set; }
        ushort ValueNpjN { get; set; }

        /// <summary>
        /// Each yarn length control value has its own Description string, except the two min
        /// distance values, which share one.
        /// </summary>
        YarnLengthControlWorkingMode YarnLengthControlWorkingMode { get; set; }
        string YarnLengthControlWorkingModeDescription { get; set; }

        /// <summary>
        /// The corrections are short and may be negative, while the maximum deviation per row is a
        /// ushort and can't be.
        /// </summary>
        short YarnLengthControlCorrectionAllWheels { get; set; }
        string YarnLengthControlCorrectionAllWheelsDescription { get; set; }

        ushort YarnLengthControlMaxDeviationPerRow { get; set; }
        string YarnLengthControlMaxDeviationPerRowDescription { get; set; }

        short YarnLengthControlCorrectionOriginal { get; set; }
        string YarnLengthControlCorrectionOriginalDescription { get; set; }

        short YarnLengthControlMinDistanceOriginal { get; set; }
        short YarnLengthControlMinDistanceOriginalChangedNeedles { get; set; }
        string YarnLengthControlMinDistanceOriginalDescription { get; set; }

        #region Gauge

        bool DoEqualizeRackingOnStroke { get; set; }

        bool UseMiddleRacking { get; set; }
        bool DoEqualizeRackingOnStrokeInSingleBedKnitting { get; set; }

        #endregion

        #region Stroke

        bool DoOptimizeStrokeOnTechRun { get; set; }
        bool DoOptimizeStrokeOnSecondTechRun { get; set; }

        #region Yc at Yd

        bool DoOptimizeYd { get; set; }

        /// <summary>
        /// The two Yd distances and YdOptPositions are ushort, so each stays within 0 to 65535.
        /// </summary>
        ushort YdDistanceFirstYc { get; set; }
        ushort YdDistanceYcStaggering { get; set; }
        ushort YdOptPositions { get; set; }

        #endregion

        #endregion

        event EventHandler<EventArgs<ConfigurationProperties>> ConfigurationChanged;
    }
}
