using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Interface for the configuration data.
  /// </summary>
  [Guid("58C8AD16-D6D5-4BF2-BED7-02A51F97EA65")]
  public interface IConfigurationData : IDataContract {
    /// <summary>
    ///   The presenter.
    /// </summary>
    IConfigurationDataPresenter Presenter {get; set;}

    /// <summary>
    ///   Indicates if this instance is modified.
    /// </summary>
    bool IsModified {get;}

    /// <summary>
    ///   True if one configuration property is set, otherwise all configuration properties
    ///   are taken from parent file, if available or from current configuration values.
    /// </summary>
    bool IsConfigurationInitialized {get;}

    /// <summary>
    ///   Whether the configuration is a Ygnf one, whose yarn carriers take their right precision
    ///   from <see cref="CommonInfo"/> (ConfigurationDependency.UpdateYcTableForYgnf).
    /// </summary>
    bool IsYgnfConfiguration { get; }

    /// <summary>
    ///   The settings the configuration shares with every yarn carrier.
    /// </summary>
    IConfigurationCommonInfo CommonInfo { get; }

    /// <summary>
    ///   Create a configuration value instance which is initialized with parent values.
    /// </summary>
    /// <returns>Configuration value instance</returns>
    IConfigurationData CreateInheritConfiguration();

    /// <summary>
    ///   Gets or sets the Ydf for Offset, number of uncombed needles from reco for Storage >8391
    /// </summary>
    ushort YDF {get; set;}

    /// <summary>
    ///   Stitch length in mm instead of Caliber index default value is true.
    /// </summary>
    bool IsStitchLengthInMM {get; set;}

    /// <summary>
    ///   S0Y will be ouput on Mc start.
    /// </summary>
    bool DoS0YOnMcStart {get; set;}

    /// <summary>
    ///   S0Y will be ouput on Mc stop.
    /// </summary>
    bool DoS0YBeforeMcStop {get; set;}

    /// <summary>
    ///   If we have a S0Y output then we setup second message that is output on Sintral only.
    /// </summary>
    string MessageTextMcStop {get; set;}

    /// <summary>
    ///   Further commands for the MCs from the editor.
    /// </summary>
    string FurtherCommands {get; set;}

    /// <summary>
    ///   Setup settings will be written to Sintral (MC > 8391) or into the McComments (MC < 8391)
    /// </summary>
    bool DoWriteSetupToSintral {get; set;}

    /// <summary>
    ///   T0/T1 will be combined if possible
    /// </summary>
    bool DoGroupTransferRows {get; set;}

    /// <summary>
    ///   After the first transfer row all needles at same side will be transferd together.
    /// </summary>
    bool DoMinimizeSintralByFunction {get; set;}

    /// <summary>
    ///   Cycle switch on Sintral, if we have transfers left on the first part.
    /// </summary>
    CycleSwitchInSintral CycleSwitchInSintralSetup1 {get; set;}

    /// <summary>
    ///   Cycle switch on Sintral 1 when we have two parts, default is already changed in the database (old system OnStart or None).
    /// </summary>
    CycleSwitchInSintral CycleSwitchInSintralSetup2 {get; set;}

    /// <summary>
    ///   ms K : knitting slack.
    /// </summary>
    ushort ValueMsecK { get; set; }

    /// <summary>
    ///   if we ouput and MSK we can set just for the first n transfers this value.
    /// </summary>
    ushort MsecKRows { get; set; }

    /// <summary>
    ///   comment for MSK for better reading.
    /// </summary>
    string CommentMsecK { get; set; }

    /// <summary>
    ///   ms I : waits after cast on, in the transfer of the second part.
    /// </summary>
    ushort ValueMsecI { get; set; }

    /// <summary>
    ///   comment for MSI for better reading.
    /// </summary>
    string CommentMsecI { get; set; }

    /// <summary>
    ///   ms C : waits if ydd yf during a stroke.
    /// </summary>
    ushort ValueMsecC { get; set; }

    /// <summary>
    ///   comment for MSC for better reading.
    /// </summary>
    string CommentMsecC { get; set; }

    /// <summary>
    ///   Use Wmp to adjust the knitting speed.
    /// </summary>
    bool UseCarriageSpeedNpj { get; set; }

    /// <summary>
    ///   ms P : waits if ydd yf during a stroke.
    /// </summary>
    ushort ValueMsecNpj { get; set; }

    /// <summary>
    ///   comment for MSP for better reading.
    /// </summary>
    string CommentMsecNpj { get; set; }

    /// <summary>
    ///   NPK will be output.
    /// </summary>
    short ValueNpk { get; set; }

    /// <summary>
    ///   comment for NPK for better reading.
    /// </summary>
    string CommentNpk { get; set; }

    /// <summary>
    ///   NPSK will be output.
    /// </summary>
    short ValueNpsk { get; set; }

    /// <summary>
    ///   Comment for NPSK for better reading.
    /// </summary>
    string CommentNpsk { get; set; }

    /// <summary>
    ///   napping speed (npr) for LOT systems.
    /// </summary>
    short ValueNprRearToRight { get; set; }

    /// <summary>
    ///   napping speed (npr) for LOT systems.
    /// </summary>
    short ValueNprRearToLeft { get; set; }

    /// <summary>
    ///   napping speed (npr) for LOT systems.
    /// </summary>
    short ValueNprFrontToRight { get; set; }

    /// <summary>
    ///   napping speed (npr) for LOT systems.
    /// </summary>
    short ValueNprFrontToLeft { get; set; }

    /// <summary>
    ///   comment for NPR for better reading.
    /// </summary>
    string CommentNpr { get; set; }

    /// <summary>
    ///   value of WmP - Delay knitting time in smgs.
    /// </summary>
    short ValueWmP { get; set; }

    /// <summary>
    ///   comment for WmP for better reading.
    /// </summary>
    string CommentWmP { get; set; }

    /// <summary>
    ///   value of WmKP - Delay knitting time in smgs.
    /// </summary>
    short ValueWmKP { get; set; }

    /// <summary>
    ///   comment for WmKP for better reading.
    /// </summary>
    string CommentWmKP { get; set; }

    /// <summary>
    ///   Sintral function before start key for each MC.
    /// </summary>
    Key16 SintralFunctionBeforeStartKey {get; set;}

    /// <summary>
    ///   Sintral function comb thread (one part program) for each MC.
    /// </summary>
    Key16 SintralFunctionCombTheadKey {get; set;}

    /// <summary>
    ///   Sintral function comb thread (two part program) for each MC.
    /// </summary>
    Key16 SintralFunctionCombThead2PieceKey {get; set;}

    /// <summary>
    ///   Sintral function transfer for each MC.
    /// </summary>
    Key16 SintralFunctionTransferKey {get; set;}

    /// <summary>
    ///   systeme-actuator starting position (0 = left; 1 =  right; 2 = center; 3 = at knitting row).
    /// </summary>
    Sen1StartPosition Sen1StartPosition { get; set; }

    /// <summary>
    ///   launch point (needle) for programs of row-related systems-actuators (quote x_min, x_max and symmetrically about center).
    /// </summary>
    uint Sen1StartAtNeedleIndex { get; set; }

    /// <summary>
    ///   used systems actuators (0-2).
    /// </summary>
    byte SensUsed { get; set; }

    /// <summary>
    ///   distance for analog systems control: Longest (x_max) side of pattern Slit between actuators (mm).
    /// </summary>
    uint SenDistance { get; set; }

    /// <summary>
    ///   This ke will be knitted before cast off to minimize the open neck.
    /// </summary>
    UnionKeyOrId YgForOpenNeckKe {get; set;}

    /// <summary>
    ///   ke  Let ke will be knitted after start to fix the Co.
    /// </summary>
    UnionKeyOrId KnitYgHomeKe {get; set;}

    /// <summary>
    ///   If set the protection row will be knitted on start.
    /// </summary>
    bool UseProtectionRow {get; set;}

    /// <summary>
    ///   this ke will be knitted on start of a comb thread modul.
    /// </summary>
    UnionKeyOrId ProtectionRowWithCombKe {get; set;}

    /// <summary>
    ///   this ke will be knitted on start.
    /// </summary>
    UnionKeyOrId ProtectionRowWithoutCombKe {get; set;}

    /// <summary>
    ///   Use a extra colour for the protection row if not we taking the last colour for knitting.
    /// </summary>
    bool UseProtectionRowKeColor { get; set; }

    /// <summary>
    ///   colour for the protection row.
    /// </summary>
    Key16 ProtectionRowColorKey {get; set;}

    /// <summary>
    ///   ke knitted on the side.
    /// </summary>
    UnionKeyOrId ProtectionRowKnotKe {get; set;}

    /// <summary>
    ///   On = yes Off = no.
    /// </summary>
    ushort SizeTableSwitch {get; set;}

    /// <summary>
    ///   On = Yes Off = No Turn size correction on/off.
    /// </summary>
    bool DoSizeCorrection {get; set;}

    /// <summary>
    ///   Pos of switch in the pattern area left.
    /// </summary>
    ushort SizeCorrectionSwitchLeft {get; set;}

    /// <summary>
    ///   Pos of switch in the pattern area right.
    /// </summary>
    ushort SizeCorrectionSwitchRight {get; set;}

    /// <summary>
    ///   first part auxiliary counter for ax1.
    /// </summary>
    ushort Part1AuxCounter1 {get; set;}

    /// <summary>
    ///   first part auxiliary counter for ax2.
    /// </summary>
    ushort Part1AuxCounter2 {get; set;}

    /// <summary>
    ///   first part auxiliary counter ax3.
    /// </summary>
    ushort Part1AuxCounter3 {get; set;}

    /// <summary>
    ///   second part auxiliary counter ax1.
    /// </summary>
    ushort Part2AuxCounter1 {get; set;}

    /// <summary>
    ///   second part auxiliary counter ax2.
    /// </summary>
    ushort Part2AuxCounter2 {get; set;}

    /// <summary>
    ///   second part auxiliary counter ax3.
    /// </summary>
    ushort Part2AuxCounter3 {get; set;}

    /// <summary>
    ///   Knitting element used for multi gauge coarse to fine.
    /// </summary>
    UnionKeyOrId MultiGaugeCoarseToFineKe {get; set;}

    /// <summary>
    ///   Knitting element used for multi gauge fine to coarse.
    /// </summary>
    UnionKeyOrId MultiGaugeFineToCoarseKe {get; set;}

    /// <summary>
    ///   On = Yes Off = No Turn adjusting program on/off.
    /// </summary>
    bool UseAdjustingProgram {get; set;}

    /// <summary>
    ///   Knitting element for adjusting program.
    /// </summary>
    UnionKeyOrId AdjustingProgramKe {get; set;}

    /// <summary>
    ///   Turn on/off the knit in section, when yes a configuration for each fabric piece is needed.
    /// </summary>
    bool DoKnitInWithKnot {get; set;}

    /// <summary>
    ///   Knitting element part1 from binding off a fabric piece with knot knitted in.
    /// </summary>
    UnionKeyOrId IntarsiaKnitInBindingKe {get; set;}

    /// <summary>
    ///   Knitting element from feeding in a additional fabric piece with knot knitted in.
    /// </summary>
    UnionKeyOrId IntarsiaKnitInFeedingKe {get; set;}

    /// <summary>
    ///   Turn on/off the knit out section, when yes a configuration for each fabric piece is needed.
    /// </summary>
    bool DoKnitOutWithKnot {get; set;}

    /// <summary>
    ///   Knitting element part1 from cast off a fabric piece with knot knitted out.
    /// </summary>
    UnionKeyOrId IntarsiaKnitOutBindingKe {get; set;}

    /// <summary>
    ///   Knitting element from feeding out a fabric piece with knot knitted out.
    /// </summary>
    UnionKeyOrId IntarsiaKnitOutFeedingKe {get; set;}

    /// <summary>
    ///   minimal distance during limited bindung off a adding in a fabric piece, in smgs the max value has to be evaluated.
    /// </summary>
    byte FloatBindingDistance {get; set;}

    /// <summary>
    ///   can knit in a stitch in the length total 2.
    /// </summary>
    bool CanPickUpOneNeedle {get; set;}

    /// <summary>
    ///   Knitting element for the intarsia knit in.
    /// </summary>
    UnionKeyOrId JacquardIntarsiaStartKe {get; set;}

    /// <summary>
    ///   Knitting element for the intarsia knit out.
    /// </summary>
    UnionKeyOrId JacquardIntarsiaEndKe {get; set;}

    /// <summary>
    ///   Knitting element for Start Jaquard Block.
    /// </summary>
    UnionKeyOrId JacquardBlockStartKe {get; set;}

    /// <summary>
    ///   Knitting element End Jaquard Block.
    /// </summary>
    UnionKeyOrId JacquardBlockEndKe {get; set;}

    /// <summary>
    ///   Use comb.
    /// </summary>
    bool UseComb {get; set;}

    /// <summary>
    ///   reduced comb hooks.
    /// </summary>
    bool CanReducedCombHooks {get; set;}

    /// <summary>
    ///   Flag for clamping after knitting part 1 in intarsia.
    /// </summary>
    bool IsClampingDisableAfterKnitIn {get; set;}

    /// <summary>
    ///   level for Combthread on M1 and in the WMP default 2.
    /// </summary>
    CombThreadType UsedCombThreadType { get; set; }

    /// <summary>
    ///   Knitting element to Combthread one part program (ConbType = one part).
    /// </summary>
    UnionKeyOrId CombThreadOnePartKe {get; set;}

    /// <summary>
    ///   Knitting element part1 to Combthread two part knitting.
    /// </summary>
    UnionKeyOrId CombThreadTwoPartsKe {get; set;}

    /// <summary>
    ///   Active flag for knit-in section on start.
    /// </summary>
    bool IsKnitInBeforeStart {get; set;}

    /// <summary>
    ///   Knitting element used by knit In before Start.
    /// </summary>
    UnionKeyOrId KnitInOnePartKe {get; set;}

    /// <summary>
    ///   Knitting element before cast on (part 1).
    /// </summary>
    UnionKeyOrId KnitInTwoPartsKe {get; set;}

    /// <summary>
    ///   Knitting element between the different parts by cast on and cast off (part 2).
    /// </summary>
    UnionKeyOrId KnitInBetweenPartsKe {get; set;}

    /// <summary>
    ///   Activates intarsion in the overwidths for np =5, Size =2.
    /// </summary>
    bool CanKnitInOverwidth {get; set;}

    /// <summary>
    ///   Activates intarsion up to center of the needle bed for np =5, size =2.
    /// </summary>
    bool DoKnitInUpToCenter {get; set;}

    /// <summary>
    ///   Knitting element until intarsion up to center or overwidth during knitting.
    /// </summary>
    uint KnitInNeedles {get; set;}

    /// <summary>
    ///   Knitting element until intarsion up to center or overwidth after casting off.
    /// </summary>
    uint KnitInInch {get; set;}

    /// <summary>
    ///   M2. Comb and clamp data.
    /// </summary>
    ICombAndClampData CombAndClampData { get; }

    /// <summary>
    ///   sets the comb and clamp data.
    /// </summary>
    /// <param name="combAndClampDataRw">internal used interface.</param>
    void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw);

    /// <summary>
    ///   M2.
    /// </summary>
    Key16 SintralPrintKeyRs17 { get; set; }

    /// <summary>
    ///   if true we combine with Comb und Clamp otherwise we use KnitinBeforeStart.
    /// </summary>
    bool UseCombFromSintralPrint { get; set; }

    /// <summary>
    ///   Intarsion of sinker juxtaposition for np = 5.
    /// </summary>
    SeparatePatternAreasInstruction SeparatePatternAreasInstruction {get; set;}

    /// <summary>
    ///   new - if true the fabric sensor Netan before knitting in rear is switched off.
    /// </summary>
    bool IsSwitchOffFabriceSensorOnW0 {get; set;}

    /// <summary>
    ///   Different stitch length on rows.
    /// </summary>
    bool CanHaveDifferentStichLengthOnRow {get; set;}

    /// <summary>
    ///   not supported different stitch length on shape edge.
    /// </summary>
    bool CanHaveDifferentStichLengthShapeEdge {get; set;}

    /// <summary>
    ///   new - how to hand over fabric pieces which do not start not at the limit.
    /// </summary>
    TakeDownInEmptyRows TakeDownInEmptyRows {get; set;}

    /// <summary>
    ///   Determines, how pattern positions without many combs are usefulaly combined.
    /// </summary>
    Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YcCombine YcCombineInstruction { get; set; }

    /// <summary>
    ///   Positoinal difference which is added to the previous position (Positionsdifferenz, um die über die vorherige Position hinaus hinausgefahren werden kann)
    /// </summary>
    ushort AdditionalDistanceForYcCorrection { get; set; }

    /// <summary>
    ///   The collect value for knitting in racking.
    /// </summary>
    KnittingInRackingCollect KnittingInRackingCollect { get; set; }

    /// <summary>
    ///   Determines if the needle action to a different actuator (needle close or Daxx) is a enabling factor
    ///   for knitting in racking.
    /// </summary>
    bool CanShiftNeedleActionWhileKnitInRacking { get; set; }

    /// <summary>
    ///   Differences between knitting in racking and knitting with increasing stitching are resolved with a
    ///   exchange over center due to the lateral offset of the two rolls.
    /// </summary>
    bool UseKnittingInRacking { get; set; }

    /// <summary>
    ///   NPJ value P.
    /// </summary>
    ushort ValueNpjP { get; set; }

    /// <summary>
    ///   NPJ value N.
    /// </summary>
    ushort ValueNpjN { get; set; }

    /// <summary>
    ///   Defines working mode of Yarn Length Control - none, working in mm,...
    /// </summary>
    YarnLengthControlWorkingMode YarnLengthControlWorkingMode { get; set; }
    /// <summary>
    /// Free text that accompanies the working mode value, stored under YlcWmD.
    /// </summary>
    string YarnLengthControlWorkingModeDescription { get; set; }

    /// <summary>
    ///   YLC global cuts
    /// </summary>
    short YarnLengthControlCorrectionAllWheels { get; set; }
    /// <summary>
    /// Free text that accompanies the all-wheels correction, stored under YlcCwD.
    /// </summary>
    string YarnLengthControlCorrectionAllWheelsDescription { get; set; }

    /// <summary>
    ///   YLC max. deviation per row
    /// </summary>
    ushort YarnLengthControlMaxDeviationPerRow { get; set; }
    /// <summary>
    /// Free text that accompanies the maximal deviation per row, stored under YlcMdrD.
    /// </summary>
    string YarnLengthControlMaxDeviationPerRowDescription { get; set; }

    /// <summary>
    ///   Yarn Length control correction value with the settings of the machine.
    /// </summary>
    short YarnLengthControlCorrectionOriginal { get; set; }
    /// <summary>
    /// Free text that accompanies the original correction value, stored under YlcCoD.
    /// </summary>
    string YarnLengthControlCorrectionOriginalDescription { get; set; }

    /// <summary>
    ///   Yarn Length control minimal yarn spinning distance. suggested value is without knitting changes.
    /// </summary>
    short YarnLengthControlMinDistanceOriginal { get; set; }

    /// <summary>
    ///   Yarn Length control minimal yarn spinning distance. suggested value is with knitting changes.
    /// </summary>
    short YarnLengthControlMinDistanceOriginalChangedNeedles { get; set; }
    /// <summary>
    /// A single description is shared by both minimal distance values above; it is stored under
    /// YlcMdoD.
    /// </summary>
    string YarnLengthControlMinDistanceOriginalDescription { get; set; }

    /// <summary>
    ///   On Stroke a transfer will be added to raise the number of needles moved at stroke boundaries.
    /// </summary>
    bool DoEqualizeRackingOnStroke { get; set; }

    /// <summary>
    ///   In Middle Racking, this middle racking has to be used.
    /// </summary>
    bool UseMiddleRacking { get; set; }

    /// <summary>
    ///   In Single-Bed knitting a transfer will be added to raise the number of needles moved at stroke boundaries.
    /// </summary>
    bool DoEqualizeRackingOnStrokeInSingleBedKnitting { get; set; }

    /// <summary>
    ///   Reduce the number of strokes in a technological row (slower KS systems).
    /// </summary>
    bool DoOptimizeStrokeOnTechRun { get; set; }

    /// <summary>
    ///   Reduce the number of strokes in a technological row (slower KS systems).
    /// </summary>
    bool DoOptimizeStrokeOnSecondTechRun { get; set; }

    /// <summary>
    ///   YD Sinkerplatine Optimierung.
    /// </summary>
    bool DoOptimizeYd { get; set; }

    /// <summary>
    ///   YD Sinkerplatine Optimierung: Minimale Distanz des zweiten YCs zu den anderen YC-Positionen.
    /// </summary>
    ushort YdDistanceFirstYc { get; set; }

    /// <summary>
    ///   YD Sinkerplatine Optimierung: Distanz des zweiten YCs vor den Mustern.
    /// </summary>
    ushort YdDistanceYcStaggering { get; set; }

    /// <summary>
    ///   YD Sinkerplatine Optimierung: Distanz zwischen zwei optimierten YD-Positionen.
    /// </summary>
    ushort YdOptPositions { get; set; }

    /// <summary>
    ///   Gets all knitting elements used within this configuration.
    /// </summary>
    IEnumerable<UnionKeyOrId> UsedKnittingElements { get; }

    /// <summary>
    /// Copies only the listed properties from the given configuration. An empty array leaves this
    /// instance unchanged as far as this loop of keys goes.
    /// </summary>
    void CopyFrom(IConfigurationData configuration, ConfigurationProperties[] properties);
    /// <summary>
    /// Returns the keys whose values are set on this instance rather than taken from the parent.
    /// </summary>
    IEnumerable<ConfigurationProperties> GetNoneInheritProperties();
    /// <summary>
    /// Drops the local value for one key so that it is taken from the parent again.
    /// </summary>
    void ResetToParent(ConfigurationProperties configurationProperty);

    bool IsTubularEnabled();

    void SetTubularEnabled(bool value);

    void ResetNeedleCylinderRowsUsed(int cylinder);

    /// <summary>
    ///   Ikat plating.
    /// </summary>
    bool DoDalranixIkatPlating { get; set; }

    /// <summary>
    ///   Distance between needles after that the machine breaks on cycles, set to 0 if not used.
    /// </summary>
    ushort IkatNeedleCountForSystemSplit { get; set; }

    /// <summary>
    ///   1 where the single bed templates are adjusted to double bed ones, as the template manager
    ///   reads it.
    /// </summary>
    byte AdjustSingleToDouble { get; set; }

    /// <summary>
    ///   Whether the yarn carriers' tensions follow the machine's clamp configuration.
    /// </summary>
    bool UseClampConfiguration { get; set; }

    /// <summary>
    ///   The stitch width, in tenths, the template manager sets from the machine's gauge.
    /// </summary>
    ushort StitchWidth { get; set; }

    /// <summary>
    ///   Raises <see cref="Changed"/> for the given property.
    /// </summary>
    void RaisePropertyChanged(ConfigurationProperties property);

    event EventHandler<EventArgs<ConfigurationProperties>> Changed;
  }
}
