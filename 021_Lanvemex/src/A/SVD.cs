namespace A
{
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Vision;

    /// <summary>
    /// The parameter table items' base under the name its items call it by (TableItemRefRackingCorrection, TableItemRefStitchLengthSecond,
    /// TableItemRefStitchLength and TableItemRefTakeDownAuxiliary derive from it):
    /// TableDataItemRefBase, whose values it announces through <see cref="KC"/> under their
    /// <see cref="DAD"/> name, with the members that base doesn't hold.
    /// </summary>
    internal abstract class SVD : Lanvemex.Vision.Pattern.Tables.TableDataItemRefBase
    {
        protected SVD(TableRefCollectionBase table)
            : base(table)
        {
        }

        /// <summary>
        /// The flags of the parameter rows of old (version 0) files, kept as loaded; no later
        /// version writes them.
        /// </summary>
        public bool IsLocked { get; set; }

        public bool IsVisible { get; set; }

        public bool IsActive { get; set; }

        public bool IsDefault { get; set; }

        public bool IsHidden { get; set; }

        /// <summary>The enabled and selected flags of an old main take-down row, kept as loaded.</summary>
        public bool IsEnabled { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The number and system flag of an old (version 1) carriage speed row, kept as loaded.
        /// </summary>
        public ushort Number { get; set; }

        public bool IsSystem { get; set; }

        /// <summary>The read-only flag of an old (version 1) Ypi row, kept as loaded.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>Sets the owning table (the items hand it on to their nodes).</summary>
        internal virtual void MC(TableRefCollectionBase table)
        {
            base.SetTable(table);
        }

        /// <summary>The table sets itself as owner through SetTable: MC is another name of it.</summary>
        internal override void SetTable(TableRefCollectionBase table)
        {
            MC(table);
        }

        /// <summary>Copies the base values and this base's values to the target.</summary>
        protected void UC(SVD target, bool withKey)
        {
            CopyBaseTo(target, withKey);
        }

        /// <summary>Called when one of this base's values changed.</summary>
        protected abstract void KC(DAD property);

        protected override void OnChange(DAD change)
        {
            KC(change);
        }
    }
}
