namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The pieces of the yarn to colour assignment item that its table calls and the item holds
    /// nowhere: the read-only interface its table hands it out as, the writable copy its
    /// GetWriteable gives, the text its table gives a placeholder row and the print job's print flag
    /// (kept as set).
    /// </summary>
    internal sealed partial class YarnToColorAssignmentTable : ITableItemYarnToColorAssignment
    {
        public Key16 TechniqueKey { get; set; }

        public string Constructions { get; set; }

        public bool PrintOn { get; set; }

        public double RelativeConsumption { get; set; }

        private ITableItemYarnToColorAssignmentRw Writeable()
        {
            return (ITableItemYarnToColorAssignmentRw)this.LanvemexClone();
        }
    }
}
