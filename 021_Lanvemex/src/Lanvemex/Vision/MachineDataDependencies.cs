using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Brings pattern data in line with the machine. Notices gathered in the evidences list are
    /// published to the output window at the end of an update.
    /// </summary>
    internal sealed class MachineDataDependencies : IMachineDataDependencies
    {
        /// <summary>
        /// Notices are appended by SetFlagsFromDongle, SetYcItemYernRateValues and
        /// ReloadSintralFunctions. Nothing shown here ever clears the list.
        /// </summary>
        readonly List<EvidenceMessage> evidences = new List<EvidenceMessage>();

        public MachineDataDependencies()
        {

        }

        #region Implementation of IMachineDataDependencies
        /// <summary>
        /// A null patternData is accepted: every step either skips it or passes null along, so only
        /// the evidences are published.
        /// </summary>
        public void UpdateMachineDependendData(IPatternData patternData)
        {
            #region SetDEBUG

            evidences.SetDEBUG();

            #endregion

            #region SetFlagsFromDongle

            // This runs before the yarn-rate steps, so tubular and clamp settings already match
            // the machine when carriers are updated.
            this.SetFlagsFromDongle(patternData);

            #endregion

            #region SetYernRate

            patternData.SetYernRateValues();

            #endregion

            #region SetYcItemYernRate

            // Both arguments are null when patternData is null, and SetYcItemYernRateValues then
            // does nothing.
            this.SetYcItemYernRateValues(
                patternData != null ? patternData.Tables.TableOf<ITableYc>(TableKind.Yc) : null,
                (patternData != null) ? patternData.MachineData : null);

            #endregion

            #region Set UsedFlags

            if (patternData != null)
            {
                DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().Initialize(
                    patternData,
                    patternData.MachineData.McFlags().SoftwareFlags().OutDigitsEnabled());
            }

            #endregion

            // Every notice in the list is published, including those added by earlier calls.
            this.evidences.ForEach(e => EventAggregator.Publish(new OutputWindowMessage(e)));
        }
        #endregion

        #region Implementation of ISintralFunctionsDependencies
        /// <summary>
        /// Reloads all defined GlobalSintralFunctions used in design or knitprogramm
        /// </summary>
        /// <param name="patternData">The given Pattern</param>
        public void ReloadSintralFunctions(IPatternData patternData)
        {
            // The mandatory keys are captured before the functions are reloaded, so they can be
            // compared with the state afterwards.
            var refGlobalsIncompleteTable = patternData?.TableGlobalSintralFunctionCall;

            if (patternData != null && refGlobalsIncompleteTable != null)
            {
                var refGlobalsIncompleteKeys =
                            refGlobalsIncompleteTable.Where(itemRef => itemRef.IsMandatory).Select(itemRef => itemRef.Key).ToHashSet();

                var sintralFunctions = DependencyInjectionFactory.GetInstance<ISintralFunctions>();
                // Functions are cleared before being rebuilt from the active design regions, so
                // those regions become the only source.
                sintralFunctions.ClearFunctions(useCopy: false);

                foreach (var designRegion in patternData.DesignStateData.Regions)
                {
                    sintralFunctions.AddSintralFunctionsFromDesign(patternData, designRegion);
                }
                
                // A change in the set of mandatory incomplete calls after the reload adds a notice
                // that sheets must be switched.
                if (refGlobalsIncompleteTable.Where(itemRef => itemRef.IsMandatory)
                                             .Select(itemRef => itemRef.Key).ToHashSet().SetEquals(refGlobalsIncompleteKeys) == false)
                {
                    this.evidences.Add(new SwitchSheetsNeededEvidence());
                }

            }
        }
        #endregion

        #region SetYcItemYernRate

        /// <summary>
        /// A null table skips everything. machineData is dereferenced without a check, so it must
        /// be non-null whenever the table is set.
        /// </summary>
        private void SetYcItemYernRateValues(ITableYc globaltableYC, IMachineData machineData)
        {
            if (globaltableYC != null)
            {
                var machineYcItemDependencies = DependencyInjectionFactory.GetInstance<IYarnCarrierDependencies>();

                if (machineYcItemDependencies != null)
                {
                    if (machineYcItemDependencies.HasInvalidYarnCarrierAssigned(globaltableYC))
                    {
                        machineYcItemDependencies.MoveInvalidYarnCarrierToMagazine(globaltableYC);
                    }
                }
                // The machine's standard carrier entry is picked by the software flag: the
                // negative type when negative carrier numbers are enabled, otherwise the positive
                // one.
                var globalYcItemRateValueRepresentation = machineData.Attrib.SupportedYc.PossibleYcTypes
                    .FirstOrDefault(ycItemRateValueRepr => ycItemRateValueRepr.YcType ==
                                                           (machineData.McFlags().SoftwareFlags().NegativeYcNrsEnabled() ?
                                                                YcType.StandardNegative :
                                                                YcType.StandardPositive));

                var needsPatternRecalculation = Constants.False;
                foreach (var globalYcItem in globaltableYC) // ------> Check that the Global's TableYc Standard items are given in the Supported YCItems of the Machine Attrib
                {
                    // Check Connected YernRate and current value

                    var globalYcItemRw = globalYcItem.GetWriteable();
                    // Only connected carriers are changed. All supported machine items must share
                    // the carrier's type, and a standard entry must exist.
                    if (globalYcItemRw.IsUsed)
                    {
                        // Check that all supported YC items of the McAttrib match the item's YC type
                        if (machineData.Attrib.SupportedYc.PossibleYcTypes
                            .All(ycItemRateValueRepr =>
                                ycItemRateValueRepr.YcType == globalYcItemRw.YarnCarrierType) &&
                            (globalYcItemRateValueRepresentation != null))
                        {
                            // The rate is taken from the machine entry only when it is above
                            // NONE_7. Otherwise Yern10 is used as the fallback.
                            globalYcItemRw.SetYernRate((machineData.McFlags().SoftwareFlags().NegativeYcNrsEnabled()) ?
                                YcType.StandardNegative :
                                YcType.StandardPositive,
                                (globalYcItemRateValueRepresentation.YernRate() > YernRateNumber.NONE_7)
                                    ? (int)globalYcItemRateValueRepresentation.YernRate()
                                    : (int)YernRateNumber.Yern10);
                            // The changed item is recorded so the table can pick it up, and a
                            // single notice is raised after the loop.
                            globaltableYC.Set(globalYcItemRw);
                            needsPatternRecalculation = Constants.True;
                        }
                    }
                }
                if (needsPatternRecalculation)
                {
                    this.evidences.Add(new SYCRwYernRateEvidences());
                }
            }
        }
        #endregion

        #region SetFlagsFromDongle

        /// <summary>
        /// Tubular mode follows the machine: it is enabled when McSystem is non-zero. The clamp
        /// auto-pattern flag is copied from MachHdDev.
        /// </summary>
        private void SetFlagsFromDongle(IPatternData patternDataOrNull)
        {
            if (patternDataOrNull != null)
            {
                bool needsRecalculation = patternDataOrNull.MachineData.Attrib.McSystem() != 0;
                bool isAutoPattern = patternDataOrNull.MachineData.MachHdDev().AutoPattern();
                // The settings are written and a notice is raised only when either value differs,
                // so repeat calls stay silent.
                if (patternDataOrNull.Configuration.IsTubularEnabled() != needsRecalculation ||
                    patternDataOrNull.Configuration.CombAndClampData.AutoPattern() != isAutoPattern)
                {
                    patternDataOrNull.Configuration.SetTubularEnabled(patternDataOrNull.MachineData.Attrib.McSystem() != 0);
                    // The clamp data is edited through a read-write copy and then written back
                    // with UpdateCombAndClampData.
                    var combAndClampData = patternDataOrNull.Configuration.CombAndClampData.GetWriteable();
                    combAndClampData.SetAutoPattern(patternDataOrNull.MachineData.MachHdDev().AutoPattern());
                    patternDataOrNull.Configuration.SetCombAndClampData(combAndClampData);

                    this.evidences.Add(new TubularOrClampAngleChangedEvidence());
                }
                // These resets run on every call, for both the minimum and the maximum cylinder
                // value, whether or not anything changed above.
                patternDataOrNull.Configuration.ResetNeedleCylinderRowsUsed(patternDataOrNull.MachineData.MachHdDev().MinNCylinder());
                patternDataOrNull.Configuration.ResetNeedleCylinderRowsUsed(patternDataOrNull.MachineData.MachHdDev().MaxNCylinder());

                foreach (var designRegion in patternDataOrNull.DesignStateData.Regions)
                {
                    designRegion.Configuration.ResetToParent(ConfigurationProperties.AutoPatternDisabled);
                    designRegion.Configuration.ResetToParent(ConfigurationProperties.AutoPatternEnabled);
                }

            }
        }

        #endregion
    }
}
