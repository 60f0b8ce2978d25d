#pragma warning disable 1591
namespace Lanvemex.Components
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The values that the template 83 gives and the measurement or formula item holds nowhere else: each keeps what is set.
    /// </summary>
    internal abstract partial class TableItemRefMeasurementOrFormulaBase
    {
        public int NameKey { get; set; }

        public int ShortNameImageKey { get; set; }

        private string templateGuid;

        // Implemented explicitly: a member named Guid would hide the type in the class's code.
        string ITableItemRefMeasurementOrFormulaBase.Guid
        {
            get { return templateGuid; }
            set { templateGuid = value; }
        }

        public string UserId { get; set; }
        public string ChangeState { get; set; }

        public string UserKey { get; set; }

        public bool IsDirectlyUsedInFabricPiece { get; set; }

        public bool IsBodyMeasurement { get; set; }

        public string MeasurementId { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public string Note { get; set; }

        public bool PrintOnMS { get; set; }

        public System.Guid GroupKey { get; set; }

        public string PrintInfo { get; set; }

        public System.Guid SizeKey { get; set; }

        public string DataTypeDescription { get; set; }

        public string Unit { get; set; }

        public string MarkKey { get; set; }

        public bool UsedInDataExchange { get; set; }
    }
}
