namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The application-wide defaults that the machine data (MachineData.Read) falls back to when
    /// only a machine is named: its gauge and needle hook gauge, those of the default machine the
    /// new pattern dialogs set up (gauge 8, needle hook gauge 8).
    /// </summary>
    internal sealed class DefaultValues
    {
        private static readonly DefaultValues instance = new DefaultValues();

        private readonly MachineDefaults machine = new MachineDefaults();

        public static DefaultValues Instance
        {
            get { return instance; }
        }

        public MachineDefaults Machine
        {
            get { return machine; }
        }

        /// <summary>
        /// The default machine's gauge ids.
        /// </summary>
        internal sealed class MachineDefaults
        {
            public byte GaugeId
            {
                get { return 8; }
            }

            public int NeedleHookGaugeId
            {
                get { return 8; }
            }
        }
    }
}
