/*
 * Loads the yarn-carrier settings of up to three feeder levels (Normal, Clamp, KaW) for one
 * machine type from the local database into three lists, and hands one list back on request. The
 * database constructor reads the Mctype row first and uses two of its columns to decide which
 * levels apply. For each level that applies, it reads the matching row ids, then the settings of
 * those rows. PossibleDalranixYcSettings picks a list by its flags, and GetPresetDescriptions
 * builds on it for the non-clamp lists, with optional sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Vision.Models;

namespace Lanvemex.Vision.Intern.Machine
{
    /// <summary>
    /// Implementation of IMcAttribYcSettings. Provides the McTypeAttribYcSettings information for a specific machine.
    /// </summary>
    internal sealed class McAttribYcSettings : IMcAttribYcSettings, IDataContract
    {
        #region constructor

        /// <summary>
        /// Leaves all three lists empty, so every lookup on such an instance returns an empty
        /// sequence.
        /// </summary>
        public McAttribYcSettings()
        {
        }

        #region named constructors

        /// <summary>
        /// Named constructor to initialize attributes from the 'local' database of the application
        /// </summary>
        /// <param name="machineDataBase">MachineDataBase instance for accessing the 'local' database</param>
        /// <param name="mcTypeId">The machine type id used in database query</param>
        public McAttribYcSettings(MachineDataBase machineDataBase, int mcTypeId)
        {
            string query =
                @"SELECT McMinDistMissingFeeder, McMinDistMissingContractAct, McMinDistMissingAux, IsStixxFeederFixed FROM Mctype WHERE McTypeId=" + mcTypeId;
            IEnumerable<DatabaseRecord> minDistAttribDbRecord = machineDataBase.Execute(query);
            // Throws when the machine type has no Mctype row; when there are several rows, only
            // the first is read below.
            if (!minDistAttribDbRecord.Any())
            {
                throw new ArgumentException("McTypeId=" + mcTypeId + " not found");
            }

            // The flag named isStixxFeederFixed is true when McMinDistMissingFeeder is above zero,
            // and it gates the Clamp level; isStixxFeeder comes from the IsStixxFeederFixed column
            // and gates the KaW level.
            bool isStixxFeederFixed = minDistAttribDbRecord.First().GetInt("McMinDistMissingFeeder") > 0;

            bool isStixxFeeder = minDistAttribDbRecord.First().GetBool("IsStixxFeederFixed");

            string[] stixxFeederLevelLabels = new[] { "Normal", "Clamp", "KaW" };

            for (int i = 0; i < stixxFeederLevelLabels.Length; i++)
            {
                // Normal (i = 0) is always read, Clamp (i = 1) only when isStixxFeederFixed is
                // true, and KaW (i = 2) only when isStixxFeeder is true. Example:
                // McMinDistMissingFeeder 0 with IsStixxFeederFixed true reads Normal and KaW and
                // leaves the Clamp list empty.
                if ((isStixxFeederFixed || i != 1) && (isStixxFeeder || i != 2))
                {
                    string query2 = "SELECT Id FROM McTypeLevelPosStxNKC WHERE Spool='" + stixxFeederLevelLabels[i] + "' AND McTypeId=" + mcTypeId;

                    IEnumerable<DatabaseRecord> levelPosAttribDbRecords = machineDataBase.Execute(query2);
                    // Each level that is read must have at least one row, otherwise the
                    // constructor throws with the same message as for a missing machine type.
                    if (!levelPosAttribDbRecords.Any())
                    {
                        throw new ArgumentException("McTypeId=" + mcTypeId + " not found");
                    }

                    int[] levelPosIds = levelPosAttribDbRecords.Select(d => d.GetInt("Id")).ToArray();

                    StringBuilder settingsQuery = new StringBuilder();
                    // The second query fetches the settings of exactly the ids just found; the
                    // label index i, not a column value, decides which list receives each row.
                    settingsQuery.Append("SELECT LevelPos, YcTypeId, PlysMin, ClampingRange FROM McTypeLevelPosStxNKC WHERE Id IN (").Append(string.Join(",", levelPosIds)).Append(")");

                    foreach (DatabaseRecord d in machineDataBase.Execute(settingsQuery.ToString()))
                    {
                        McAttribYcSettingItem attribData = new McAttribYcSettingItem();
                        attribData.LevelPos = d.GetInt("LevelPos");
                        attribData.YcTypeId = (YcType)d.GetInt("YcTypeId");
                        attribData.PlysMin = d.GetInt("PlysMin");
                        attribData.ClampingRange = d.GetInt("ClampingRange");

                        switch (i)
                        {
                            case 0:
                                this.ycSettingsNormal.Add(attribData);
                                break;
                            case 1:
                                this.ycSettingsClamp.Add(attribData);
                                break;
                            case 2:
                                this.ycSettingsKaW.Add(attribData);
                                break;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
        #region internal state

        private readonly List<McAttribYcSettingItem> ycSettingsNormal = new List<McAttribYcSettingItem>();
        private readonly List<McAttribYcSettingItem> ycSettingsClamp = new List<McAttribYcSettingItem>();
        private readonly List<McAttribYcSettingItem> ycSettingsKaW = new List<McAttribYcSettingItem>();

        #endregion
        #region McAttribYcSettings
        /// <summary>
        /// Clamp takes priority over kaw, so (true, true) returns the Clamp list. The internal List
        /// instances themselves are returned, not copies.
        /// </summary>
        public IEnumerable<IMcAttribYcSettingItem> PossibleDalranixYcSettings(bool clamp, bool kaw)
        {
            if (clamp)
            {
                return this.ycSettingsClamp;
            }
            else
            {
                if (kaw)
                {
                    return this.ycSettingsKaW;
                }
                return this.ycSettingsNormal;
            }

        }

        public IEnumerable<IMcAttribYcSettingItem> GetPresetDescriptions(bool withPresetSorting, bool kaw)
        {
            // Always passes clamp as false, so only the KaW or the Normal list can come back;
            // OrderBy is deferred and sorts the live list by YcID each time the result is
            // enumerated.
            var settings = this.PossibleDalranixYcSettings(false, kaw);
            return withPresetSorting ? settings.OrderBy(s => s.YcID) : settings;
        }

        #endregion
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }

        public bool Load(XElement node)
        {
            return true;
        }

    }
}
