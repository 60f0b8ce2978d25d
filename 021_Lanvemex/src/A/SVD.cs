namespace A
{
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Vision;

    /// <summary>
    /// The parameter table items' base (QAD, PVD, TableItemRefStitchLength and
    /// TableItemRefTakeDownAuxiliary derive from it): a table item that adds the values of
    /// <see cref="ITableItemRefParameterBase"/>, each recorded for undo and announced through
    /// <see cref="KC"/> under its <see cref="DAD"/> name, as the readable TableDataItemRefBase does.
    /// </summary>
    internal abstract class SVD : FJD, ITableItemRefParameterBase
    {
        private DataColor itemColor = DataColor.Empty;
        private bool isFavorite;
        private bool isOverwritable = true;
        private bool isInSetup;
        private bool isUsedInSintralFunction;
        private ushort sortIndex;

        protected SVD(TableRefCollectionBase table)
            : base(table)
        {
        }

        public DataColor ItemColor
        {
            get { return itemColor; }
            set { if (!(itemColor == value)) { ZA(itemColor, value, DAD.ItemColor); itemColor = value; Changed(DAD.ItemColor); } }
        }

        public bool IsFavorite
        {
            get { return isFavorite; }
            set { if (isFavorite != value) { ZA(isFavorite, value, DAD.IsFavorite); isFavorite = value; Changed(DAD.IsFavorite); } }
        }

        public bool IsOverwritable
        {
            get { return isOverwritable; }
            set { if (isOverwritable != value) { ZA(isOverwritable, value, DAD.IsOverwritable); isOverwritable = value; Changed(DAD.IsOverwritable); } }
        }

        public bool IsInSetup
        {
            get { return isInSetup; }
            set { if (isInSetup != value) { ZA(isInSetup, value, DAD.IsInSetup); isInSetup = value; Changed(DAD.IsInSetup); } }
        }

        public bool IsUsedInSintralFunction
        {
            get { return isUsedInSintralFunction; }
            set { if (isUsedInSintralFunction != value) { ZA(isUsedInSintralFunction, value, DAD.IsUsedInSintralFunction); isUsedInSintralFunction = value; Changed(DAD.IsUsedInSintralFunction); } }
        }

        public ushort SortIndex
        {
            get { return sortIndex; }
            set { if (sortIndex != value) { ZA(sortIndex, value, DAD.SortIndex); sortIndex = value; Changed(DAD.SortIndex); } }
        }

        public abstract bool IsDirectValue { get; }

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

        /// <summary>The table sets itself as owner through SetTable: MC is this build's name of it.</summary>
        internal override void SetTable(TableRefCollectionBase table)
        {
            MC(table);
        }

        /// <summary>Copies the base values and this base's values to the target.</summary>
        protected void UC(SVD target, bool withKey)
        {
            CopyBaseTo(target, withKey);
            target.ItemColor = itemColor;
            target.IsFavorite = isFavorite;
            target.IsOverwritable = isOverwritable;
            target.IsInSetup = isInSetup;
            target.IsUsedInSintralFunction = isUsedInSintralFunction;
            target.SortIndex = sortIndex;
        }

        /// <summary>Called when one of this base's values changed.</summary>
        protected abstract void KC(DAD property);

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);
            DAD? property = dataTaskRef.Property as DAD?;
            if (!property.HasValue)
            {
                return;
            }
            bool redo = processType == ProcessType.Redo;
            switch (property.Value)
            {
                case DAD.ItemColor:
                    ItemColor = redo ? ((IDataTaskRef<DataColor>)dataTaskRef).NewValue : ((IDataTaskRef<DataColor>)dataTaskRef).OldValue;
                    break;
                case DAD.IsFavorite:
                    IsFavorite = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case DAD.IsOverwritable:
                    IsOverwritable = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case DAD.IsInSetup:
                    IsInSetup = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case DAD.IsUsedInSintralFunction:
                    IsUsedInSintralFunction = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case DAD.SortIndex:
                    SortIndex = redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
                    break;
            }
        }

        /// <summary>Writes the values that differ from their defaults, then the item base's in the same node.</summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            if (!(itemColor == DataColor.Empty)) targetNode.SetAttributeValue(nameof(DAD.ItemColor), itemColor.ToString());
            if (isFavorite) targetNode.SetAttributeValue(nameof(DAD.IsFavorite), isFavorite);
            if (!isOverwritable) targetNode.SetAttributeValue(nameof(DAD.IsOverwritable), isOverwritable);
            if (isInSetup) targetNode.SetAttributeValue(nameof(DAD.IsInSetup), isInSetup);
            if (isUsedInSintralFunction) targetNode.SetAttributeValue(nameof(DAD.IsUsedInSintralFunction), isUsedInSintralFunction);
            if (sortIndex != 0) targetNode.SetAttributeValue(nameof(DAD.SortIndex), sortIndex);
            base.Save(schema, targetNode);
            return targetNode;
        }

        /// <summary>Reads this base's values (fields set directly, as the item base does), then the item base's.</summary>
        public override bool Load(XElement node)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case nameof(DAD.ItemColor): itemColor = DataColor.Parse(attribute.Value); break;
                    case nameof(DAD.IsFavorite): isFavorite = bool.Parse(attribute.Value); break;
                    case nameof(DAD.IsOverwritable): isOverwritable = bool.Parse(attribute.Value); break;
                    case nameof(DAD.IsInSetup): isInSetup = bool.Parse(attribute.Value); break;
                    case nameof(DAD.IsUsedInSintralFunction): isUsedInSintralFunction = bool.Parse(attribute.Value); break;
                    case nameof(DAD.SortIndex): sortIndex = ushort.Parse(attribute.Value); break;
                }
            }
            return base.Load(node);
        }

        private void Changed(DAD property)
        {
            cap?.SetModified();
            KC(property);
        }
    }
}
