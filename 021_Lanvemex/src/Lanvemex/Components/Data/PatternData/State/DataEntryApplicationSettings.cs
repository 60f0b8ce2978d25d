namespace Lanvemex.Components.Data.PatternData.State
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The data entry's application settings: the named values the design state reads (the
    /// proposal for a new region's name, a format with the number as {0}; the sequences'
    /// directory and version), the row renumbering flag and the resource assignments' name.
    /// </summary>
    internal sealed class DataEntryApplicationSettings
    {
        /// <summary>
        /// The named values.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>
        {
            { "NewRegionNameProposal", "Region {0}" },
            { "SpaSequenceDirectory", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lanvemex", "Sequences") },
            { "SpaSequenceVersion", Lanvemex.Properties.Text.spa_seq_1_1 },
        };

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static DataEntryApplicationSettings Instance { get; } = new DataEntryApplicationSettings();

        /// <summary>
        /// Gets or sets the value of the named setting.
        /// </summary>
        public object this[string name]
        {
            get { return this.values[name]; }
            set { this.values[name] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether row numbers are being renumbered.
        /// </summary>
        public bool IsUpdatingRowNumbers { get; set; }

        /// <summary>
        /// Gets or sets the name of the resource assignments' assembly (without extension).
        /// </summary>
        public string ResourceAssignments { get; set; } = "Lanvemex";
    }
}
