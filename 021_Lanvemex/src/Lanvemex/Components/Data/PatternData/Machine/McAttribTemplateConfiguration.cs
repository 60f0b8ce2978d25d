namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The cam, carriage, clamp, rack and yarn carrier sets the template manager chooses its
    /// template files and yarn carrier defaults by, answered from a machine's attribute sets: the
    /// yarn carriers are the tracks times the carriers a track holds, the systems the machine's
    /// system count, the clamps split where the systems are. The machine database holds no rows
    /// per cam, default racking, rack side or clamp counts: the template manager's own values stand
    /// for them (8 rows per cam as for elements without a machine, racking not adjusted, rack on
    /// the left, no clamp counts, so that the system count is taken).
    /// </summary>
    internal sealed class McAttribTemplateConfiguration : IMcAttribCamConfiguration, IMcAttribCarriageConfiguration,
        IMcAttribClampConfiguration, IMcAttribRack, IMcAttribYarnCarrierConfiguration
    {
        private readonly IMcAttrib attrib;

        public McAttribTemplateConfiguration(IMcAttrib attrib)
        {
            this.attrib = attrib;
        }

        public int RowsPerCam
        {
            get { return 8; }
        }

        public bool AdjustRackDefault
        {
            get { return false; }
        }

        public IMcAttribClampConfiguration ClampConfiguration
        {
            get { return this; }
        }

        public long CamCount
        {
            get { return 0; }
        }

        public long SyringeCount
        {
            get { return 0; }
        }

        public bool IsSplit
        {
            get { return attrib.System.IsSplit; }
        }

        public bool IsRightRack
        {
            get { return false; }
        }

        public int Count
        {
            get { return attrib.TrackYcConfig.TrackCount * attrib.TrackYcConfig.YcCountPerTrack; }
        }

        public int SystemCount
        {
            get { return attrib.System.SysCount; }
        }
    }
}
