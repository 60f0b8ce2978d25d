namespace Lanvemex.Vision
{
    using System.Xml.Linq;
    using global::A;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Vision.Data;
    using global::Vision.Tables;

    /// <summary>
    /// The grading tables that the table set (<see cref="TableData"/>) creates for its presenter,
    /// and the old measurement table it still reads. Each grading table is a table of the
    /// grading table base (<see cref="TableRefCollection{TItem}"/>) whose entries are the base's
    /// plain items (key and used flag), the measurement table one of the plain table base
    /// (<see cref="TypedTable{TItem, TItemRw}"/>).
    /// </summary>
    internal static class TableDataPresenter
    {
        /// <summary>
        /// The base of every grading table: its entries are <see cref="GradingTableItem"/>s of the
        /// table's kind, and it loads as the grading table base does.
        /// </summary>
        internal abstract class Grading_Global_base : TableRefCollection<ITableItemRefBase>
        {
            protected Grading_Global_base(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override ITableItemRefBase CreateItem()
            {
                return new GradingTableItem(this.Kind);
            }

            /// <summary>
            /// Loads the entries of the table element; with <paramref name="overwriteExisting"/>,
            /// loaded entries are copied onto the entries of the same key.
            /// </summary>
            public bool Load(XElement node, bool overwriteExisting)
            {
                return this.HC(node, overwriteExisting);
            }
        }

        /// <summary>
        /// An entry of a grading table: the grading table base's item (key and used flag) of its
        /// table's kind.
        /// </summary>
        internal sealed class GradingTableItem : FJD
        {
            private readonly TableKind kind;

            public GradingTableItem(TableKind kind) : base(null)
            {
                this.kind = kind;
            }

            public override TableKind Kind
            {
                get { return this.kind; }
            }

            public override void CopyTo(ITableItemRefBase item, bool withKey)
            {
                CopyBaseTo((FJD)item, withKey);
            }

            public override ITableItemRefBase QC()
            {
                var clone = new GradingTableItem(this.kind);
                CopyTo(clone, true);
                return clone;
            }

            /// <summary>
            /// The entry has no change event of its own.
            /// </summary>
            protected override void OnPropertyChanged(TableItemRefBaseProperty property)
            {
            }
        }

        /// <summary>
        /// The grading table of the knitting instructions.
        /// </summary>
        internal sealed class KnittingInstructions : Grading_Global_base
        {
            public KnittingInstructions(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.KnittingInstructions; }
            }
        }

        /// <summary>
        /// The grading table of the cam settings.
        /// </summary>
        internal sealed class TRN_Cam : Grading_Global_base
        {
            public TRN_Cam(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.Cam; }
            }
        }

        /// <summary>
        /// The grading table of the cut and sew settings.
        /// </summary>
        internal sealed class CutSew : Grading_Global_base
        {
            public CutSew(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.CutAndSew; }
            }
        }

        /// <summary>
        /// The grading table of the fabric curl.
        /// </summary>
        internal sealed class GradingTable_FabricCurl : Grading_Global_base
        {
            public GradingTable_FabricCurl(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.FabricCurl; }
            }
        }

        /// <summary>
        /// The grading table of the fabric tension.
        /// </summary>
        internal sealed class GradingTable_Tension : Grading_Global_base
        {
            public GradingTable_Tension(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.FabricTension; }
            }
        }

        /// <summary>
        /// The grading table of the finishing end.
        /// </summary>
        internal sealed class FinishEnd : Grading_Global_base
        {
            public FinishEnd(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.FinishEnd; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (MK).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_MK : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_MK(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_MK; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (FF).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_FF : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_FF(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_FF; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement of the needle bed shift.
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Nadelbettverlegung : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Nadelbettverlegung(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_BedShift; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (EasyLace).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_EasyLace : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_EasyLace(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_EasyLace; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (ARSa).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_ARSa : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_ARSa(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_ARSa; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (Memory).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Memory : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Memory(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_Memory; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement (Memotech).
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Memotech : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Memotech(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_Memotech; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement of the wales.
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Wales : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Wales(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_Wales; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement of the jacquard.
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Jacquard : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Jacquard(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_Jacquard; }
            }
        }

        /// <summary>
        /// The grading table of the knitting frequency and speed.
        /// </summary>
        internal sealed class GradingTable_StrickfrequenzGeschwindigkeit : Grading_Global_base
        {
            public GradingTable_StrickfrequenzGeschwindigkeit(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.StitchFrequency; }
            }
        }

        /// <summary>
        /// The grading table of the stitch length (GRA).
        /// </summary>
        internal sealed class GradingTable_Stichlaenge_GRA : Grading_Global_base
        {
            public GradingTable_Stichlaenge_GRA(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.StitchLength_GRA; }
            }
        }

        /// <summary>
        /// The grading table of the yarn storage activity.
        /// </summary>
        internal sealed class YarnStorageActivity : Grading_Global_base
        {
            public YarnStorageActivity(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.YarnStorageActivity; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's kind.
        /// </summary>
        internal sealed class GradingTable_Art : Grading_Global_base
        {
            public GradingTable_Art(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_Art; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's tension.
        /// </summary>
        internal sealed class GradingDefinition_Tension : Grading_Global_base
        {
            public GradingDefinition_Tension(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_Tension; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's fabric curl.
        /// </summary>
        internal sealed class GradingDefinition_FabricCurl : Grading_Global_base
        {
            public GradingDefinition_FabricCurl(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_FabricCurl; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement.
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung : Grading_Global_base
        {
            public GradingTable_Nadelbewegung(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_new; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's markers.
        /// </summary>
        internal sealed class GradingTable_Marker : Grading_Global_base
        {
            public GradingTable_Marker(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_Marker; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's knitting frequency and speed.
        /// </summary>
        internal sealed class GradingDefinition_StrickfrequenzGeschwindigkeit : Grading_Global_base
        {
            public GradingDefinition_StrickfrequenzGeschwindigkeit(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.StichFrequenzGeschwindigkeit; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's stitch length (FIL).
        /// </summary>
        internal sealed class GradingDefinition_Stichlaenge_FIL : Grading_Global_base
        {
            public GradingDefinition_Stichlaenge_FIL(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_Stichlaenge_FIL; }
            }
        }

        /// <summary>
        /// The grading table of the grading definition's stitch length (GRA).
        /// </summary>
        internal sealed class GradingDefinition_Stichlaenge_GRA : Grading_Global_base
        {
            public GradingDefinition_Stichlaenge_GRA(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.GradingDefinition_Stichlaenge_GRA; }
            }
        }

        /// <summary>
        /// The grading table of the needle movement of a multi-gauge machine: a template loads it
        /// for one gauge, which the table keeps.
        /// </summary>
        internal sealed class GradingTable_Nadelbewegung_Multigauge : Grading_Global_base
        {
            public GradingTable_Nadelbewegung_Multigauge(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.NeedleMovement_Multigauge; }
            }

            /// <summary>
            /// Gets the gauge of the template the table was loaded from; null where no template gave one.
            /// </summary>
            public byte? GaugeId { get; private set; }

            /// <summary>
            /// Loads the entries of a template's table element for the given gauge.
            /// </summary>
            public bool Load(XElement node, bool overwriteExisting, byte gaugeId)
            {
                this.GaugeId = gaugeId;
                return this.Load(node, overwriteExisting);
            }
        }

        /// <summary>
        /// The grading table of the stitch length (FIL); it also takes over the entries of the
        /// stitch length table of older files.
        /// </summary>
        internal sealed class GradingTable_Stichlaenge_FIL : Grading_Global_base
        {
            public GradingTable_Stichlaenge_FIL(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.StitchLength_FIL; }
            }

            /// <summary>
            /// Loads the entries of an older file's stitch length table element into this table.
            /// </summary>
            public bool LoadLegacy(XElement node, bool overwriteExisting)
            {
                return this.Load(node, overwriteExisting);
            }
        }

        /// <summary>
        /// The measurement table of older files (<see cref="TableKind.Measurement"/>; newer files
        /// keep their measurements in the grading measurement table): plain items.
        /// </summary>
        internal sealed class Measurement : TypedTable<ITableItemBase, ITableItemBaseRw>
        {
            public Measurement(ITableDataPresenter presenter) : base(presenter)
            {
            }

            public override TableKind Kind
            {
                get { return TableKind.Measurement; }
            }

            public override ITableItemBase CreateDefaultItem(Lanvemex.Components.Data.Key16 key)
            {
                return new MeasurementItem { Key = key };
            }

            public override ITableItemBaseRw CreateItem()
            {
                return new MeasurementItem();
            }
        }

        /// <summary>
        /// An entry of the old measurement table: the table base's plain item.
        /// </summary>
        internal sealed class MeasurementItem : ItemDataBase
        {
            public override TableKind Kind
            {
                get { return TableKind.Measurement; }
            }
        }
    }
}
