/*
 * Holds one shape line entry of a pattern table. Its values live in private fields, and the
 * hand-written setters all run the same sequence: ZA gets the old and new values, the field is
 * assigned, QYK.J runs on the owning collection when there is one, and KC is called with the
 * property kind. Process replays a data task onto the entry by mapping the task's property kind to
 * one helper and taking either the primary or the other value from the task. Parts such as
 * narrowing, widening and fade-out are created on first read with the owning collection.
 * LoadElement fills the fields straight from XML attributes, bypassing the setters, and fills the
 * parts from child elements.
 */
namespace A;

using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using GoreDataRef = Lanvemex.Vision.Models.DataTasks.PatternData.Tables.GoreDataRef;
using FadeOutRef = Lanvemex.Vision.Models.DataTasks.PatternData.Tables.FadeOutRef;
using MultiStepNarrowingRef = Lanvemex.Vision.DataModel.MultiStepNarrowingRef;
using RasterizeInformation = Lanvemex.Vision.Data.PatternData.Tables.RasterizeInformation;

[ZAD] internal sealed partial class UYD : Lanvemex.Vision.Data.Internal.StitchTableItemRefPositionInfo, ITableItemRefShapeLine, ILanvemexCloneable<ITableItemRefBase>
{
    /// <summary>
    /// The part fields below stay null until a getter or LoadElement first needs them, and are then
    /// built with whatever cap holds at that moment.
    /// </summary>
    private CurveParameterRef cei;

    private GoreDataRef cej;

    private FadeOutRef cek;

    private NarrowingRef cel;

    private WideningRef cem;

    private SteppingPresetRef cen;

    private MultiStepNarrowingRef ceo;

    private MultiStepWideningRef cep;

    private RasterizeInformation ceq;

    /// <summary>
    /// Filled by the Size attribute in LoadElement and by the interface setter; null until one of
    /// them runs.
    /// </summary>
    private UnionKeyOrId? ces;

    /// <summary>
    /// cet and WH hold the pair read from the PositionInfo attribute; HH and CH below hold the
    /// ToPositionInfo pair.
    /// </summary>
    private double cet;

    private double WH;

    private double HH;

    private double CH;

    /// <summary>
    /// ceu and cev come from GridNumber, cew and cex from VGridNumber, and cfk and cfl from
    /// HGridNumber, each as the X and Y of one position.
    /// </summary>
    private int ceu;

    private int cev;

    private int cew;

    private int cex;

    private ShapeCurveType cey;

    private ushort cfc;

    /// <summary>
    /// The bool flags from here to TH are each read from one attribute in LoadElement.
    /// </summary>
    private bool cfd;

    private bool cfe;

    private bool cff;

    private bool cfg;

    private bool PH;

    private bool AH;

    private bool VH;

    private bool DH;

    private bool JH;

    private bool YH;

    private bool RH;

    private bool TH;

    private LineLocation cfh;

    private ShapeMainLineType cfi;

    private TableOfShapePointsKind shapePointKind = TableOfShapePointsKind.ShapeLine;

    private Key16? cfj;

    private int cfk;

    private int cfl;

    private Key16 cfm;

    private Key16 cfn;

    private ushort cfo;

    private ushort cfp;

    private Key16 cfq;

    private Key16 cfr;

    /// <summary>
    /// Backs IsMultiStep; it is written by MultiStepState and by the FromStartNeedle attribute on
    /// load.
    /// </summary>
    private bool XH;

    /// <summary>
    /// The shape mark keys in order. ShapeMarkKeys hands out an array built by SPE.J rather than
    /// the list itself, and the ElementGroups attribute replaces the list on load.
    /// </summary>
    private List<Key16> J = [];

    private readonly WeakEvent ceh = new(HUJ.J(195860));

    /// <summary>
    /// Starts at EFK.J(). The Key setter compares cer against this same value to decide whether to
    /// derive a color from the key.
    /// </summary>
    private DataColor cer = EFK.J();

    /// <summary>
    /// These three are loaded from CurveFirstPointLocation, FirstGrid and EndGrid, and start from
    /// CUJ.J lookups rather than zero.
    /// </summary>
    private ushort cez = (ushort)CUJ.J(368156);

    private ushort cfa = (ushort)CUJ.J(368160);

    private ushort cfb = (ushort)CUJ.J(368164);

    /// <summary>
    /// The owning collection is passed to the base. QC passes null, so a clone starts with no
    /// collection and its setters skip the QYK.J call.
    /// </summary>
    public UYD(TableRefCollectionBase tableRef) : base(tableRef)
    {
    }

    public Key16[] ShapeMarkKeys
    {
        get => SPE.J(J);
        set
        {
            // ZA gets the old array before J is replaced, so it sees both values. The incoming
            // array becomes a new list through QZZ.J, and QYK.J runs only while the entry belongs
            // to a collection.
            this.ZA(SPE.J(J), value, (TableItemRefShapeLineProperties)CUJ.J(365408));
            J = QZZ.J(value);
            if (cap != null)
            {
                QYK.J(cap);
            }

            // KC comes last, after the new list is in place.
            KC((TableItemRefShapeLineProperties)CUJ.J(365412));
        }
    }

    /// <summary>
    /// Returns null when cap is null or RNK.J gives no presenter. Otherwise the mark is obtained
    /// from the shape mark table, given three settings, passed to FUE.J with that table, and then
    /// linked to this line through HUG.J with the value IAX.J gives for it.
    /// </summary>
    public ITableItemRefShapeMark CreateShapeMark()
    {
        TableRefCollectionBase tableRef = cap;
        ITableDataPresenter? result;
        if (tableRef == null)
        {
            result = null;
        }
        else
        {
            result = RNK.J(tableRef);
        }

        ITableDataPresenter? presenter = result;
        if (presenter != null)
        {
            ITableRefShapeMark markTable = CZR.J(presenter).TableOfRef<ITableRefShapeMark>((TableKind)CUJ.J(365416));
            ITableItemRefShapeMark mark = AUE.J(markTable);
            
            NWN.J(mark, CUE.J(markTable));
            YEZ.J(mark, CUJ.J(365420) != 0);
            WUE.J(mark, (ShapeMarkKind)CUJ.J(365424));

            bool added = FUE.J(markTable, mark);
            HUG.J(this, IAX.J(mark));
            return mark;
        }

        return null;
    }

    /// <summary>
    /// When ZTT.J(J, key) is true, nothing happens. Otherwise the method works on a copy of J and
    /// hands the result to QQM.WH as an array, the same path Process uses for the key array, so J
    /// is never changed in place here.
    /// </summary>
    public void AddShapeMarkKey(Key16 key)
    {
        if (!ZTT.J(J, key))
        {
            List<Key16> keys = QZZ.J(J);
            STT.J(keys, key);
            QQM.WH(this, SPE.J(keys));
        }
    }

    /// <summary>
    /// Needs both a presenter and ZTT.J(J, markKey) being true. If either is missing, the
    /// CUJ.J-based value at the end is returned without touching J or the table.
    /// </summary>
    public bool RemoveShapeMark(Key16 markKey)
    {
        TableRefCollectionBase tableRef = cap;
        ITableDataPresenter? result;
        if (tableRef == null)
        {
            result = null;
        }
        else
        {
            result = RNK.J(tableRef);
        }

        ITableDataPresenter? presenter = result;
        if (presenter != null && ZTT.J(J, markKey))
        {
            // The key list is updated through QQM.WH before the mark is deleted from its table
            // with HZZ.J.
            List<Key16> keys = QZZ.J(J);
            bool removed = VPF.J(keys, markKey);
            QQM.WH(this, SPE.J(keys));
            bool deleted = HZZ.J(CZR.J(presenter).TableOfRef<ITableRefShapeMark>((TableKind)CUJ.J(365428)), markKey);
            return CUJ.J(365432) != 0;
        }

        return CUJ.J(365436) != 0;
    }

    public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
    {
        // The base class handles the task first. This override then acts only on tasks whose STQ.J
        // value is a TableItemRefShapeLineProperties.
        base.Process(dataTaskRef, processType);
        TableItemRefShapeLineProperties? changed = STQ.J(dataTaskRef) as TableItemRefShapeLineProperties?;
        // GOG.J decides whether there is a value to apply; if there is none, the base handling is
        // all that happens.
        if (!GOG.J(ref changed))
        {
            return;
        }

        TableItemRefShapeLineProperties property = KOG.J(ref changed);
        // A processType of 0 selects the first reader for each type (JNQ, VNM, PNQ and so on), and
        // any other value selects its partner (YNQ, DNM, ANQ and so on).
        bool primary = processType == 0;
        // The property kind is shifted by a fixed offset so that cases count from 0. Each case
        // casts the task to IDataTaskRef of that property's value type, so a task of another type
        // throws InvalidCastException. For example, an offset of 20 reads a double with RIQ.J when
        // primary, or TIQ.J otherwise, and hands it to IOG.J. Offsets with no case reach the
        // default: 9 to 17, 31, 34, 59 to 64, anything negative and anything above 65.
        switch ((int)property - CUJ.J(365440))
        {
            case 0:
                XEG.WH(this, primary ? JNQ.J((IDataTaskRef<Key16>)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)dataTaskRef));
                break;
            case 1:
                TEG.WH(this, primary ? VNM.J((IDataTaskRef<Position<double>>)dataTaskRef) : DNM.J((IDataTaskRef<Position<double>>)dataTaskRef));
                break;
            case 2:
                REG.WH(this, primary ? VNM.J((IDataTaskRef<Position<double>>)dataTaskRef) : DNM.J((IDataTaskRef<Position<double>>)dataTaskRef));
                break;
            case 3:
                YEG.WH(this, primary ? VNM.J((IDataTaskRef<Position<double>>)dataTaskRef) : DNM.J((IDataTaskRef<Position<double>>)dataTaskRef));
                break;
            case 4:
                JEG.WH(this, primary ? VNM.J((IDataTaskRef<Position<double>>)dataTaskRef) : DNM.J((IDataTaskRef<Position<double>>)dataTaskRef));
                break;
            case 5:
                DEG.WH(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 6:
                VEG.WH(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 7:
                AEG.WH(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 8:
                PEG.WH(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 18:
                MOG.J(this, primary ? WSK.J((IDataTaskRef<DataColor>)dataTaskRef) : HSK.J((IDataTaskRef<DataColor>)dataTaskRef));
                break;
            case 19:
                QOG.J(this, primary ? JQG.J((IDataTaskRef<UnionKeyOrId?>)dataTaskRef) : YQG.J((IDataTaskRef<UnionKeyOrId?>)dataTaskRef));
                break;
            case 20:
                IOG.J(this, primary ? RIQ.J((IDataTaskRef<double>)dataTaskRef) : TIQ.J((IDataTaskRef<double>)dataTaskRef));
                break;
            case 21:
                LOG.J(this, primary ? RIQ.J((IDataTaskRef<double>)dataTaskRef) : TIQ.J((IDataTaskRef<double>)dataTaskRef));
                break;
            case 22:
                SOG.J(this, primary ? RIQ.J((IDataTaskRef<double>)dataTaskRef) : TIQ.J((IDataTaskRef<double>)dataTaskRef));
                break;
            case 23:
                FOG.J(this, primary ? RIQ.J((IDataTaskRef<double>)dataTaskRef) : TIQ.J((IDataTaskRef<double>)dataTaskRef));
                break;
            case 24:
                EOG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 25:
                ZOG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 26:
                NOG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 27:
                XOG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 28:
                YOG.J(this, primary ? ROG.J((IDataTaskRef<ShapeCurveType>)dataTaskRef) : TOG.J((IDataTaskRef<ShapeCurveType>)dataTaskRef));
                break;
            case 29:
                JOG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 30:
                DOG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 32:
                VOG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 33:
                AOG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 35:
                POG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 36:
                COG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 37:
                HOG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 38:
                WOG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 39:
                BUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 40:
                OUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 41:
                UUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 42:
                GUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 43:
                KUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 44:
                MUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 45:
                QUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 46:
                IUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            case 47:
                FUG.J(this, primary ? SUG.J((IDataTaskRef<LineLocation>)dataTaskRef) : LUG.J((IDataTaskRef<LineLocation>)dataTaskRef));
                break;
            case 48:
                NUG.J(this, primary ? ZUG.J((IDataTaskRef<ShapeMainLineType>)dataTaskRef) : EUG.J((IDataTaskRef<ShapeMainLineType>)dataTaskRef));
                break;
            case 49:
                XUG.J(this, primary ? EDG.J((IDataTaskRef<Key16?>)dataTaskRef) : FDG.J((IDataTaskRef<Key16?>)dataTaskRef));
                break;
            case 50:
                TUG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 51:
                RUG.J(this, primary ? USQ.J((IDataTaskRef<int>)dataTaskRef) : OSQ.J((IDataTaskRef<int>)dataTaskRef));
                break;
            case 52:
                YUG.J(this, primary ? JNQ.J((IDataTaskRef<Key16>)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)dataTaskRef));
                break;
            case 53:
                // This is the same QQM.WH that AddShapeMarkKey and RemoveShapeMark use to store
                // the key array.
                QQM.WH(this, primary ? XNQ.J((IDataTaskRef<Key16[]>)dataTaskRef) : NNQ.J((IDataTaskRef<Key16[]>)dataTaskRef));
                break;
            case 54:
                JUG.J(this, primary ? JNQ.J((IDataTaskRef<Key16>)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)dataTaskRef));
                break;
            case 55:
                DUG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 56:
                VUG.J(this, primary ? KXQ.J((IDataTaskRef<ushort>)dataTaskRef) : GXQ.J((IDataTaskRef<ushort>)dataTaskRef));
                break;
            case 57:
                AUG.J(this, primary ? JNQ.J((IDataTaskRef<Key16>)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)dataTaskRef));
                break;
            case 58:
                PUG.J(this, primary ? JNQ.J((IDataTaskRef<Key16>)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)dataTaskRef));
                break;
            case 65:
                CUG.J(this, primary ? PNQ.J((IDataTaskRef<bool>)dataTaskRef) : ANQ.J((IDataTaskRef<bool>)dataTaskRef));
                break;
            default:
                // An unmapped kind throws the exception PYX.J builds instead of being ignored.
                throw PYX.J();
        }
    }

    /// <summary>
    /// Builds a copy with no collection: the new entry is made with null, then UC copies this
    /// entry's state into it with a flag taken from CUJ.J.
    /// </summary>
    public override ITableItemRefBase QC()
    {
        UYD clone = new(null);
        UC(clone, CUJ.J(365444) != 0);
        return clone;
    }

    /// <summary>
    /// Returns the same copy as QC, typed as the shape line interface.
    /// </summary>
    public ITableItemRefShapeLine LanvemexClone() => (ITableItemRefShapeLine)QC();

    /// <summary>
    /// Handlers are added to the WeakEvent ceh through TNR.J and removed through XNR.J.
    /// </summary>
    public event EventHandler<EventArgs<TableItemRefShapeLineProperties>> TableItemChanged
    {
        add => TNR.J(ceh, value);
        remove => XNR.J(ceh, value);
    }

    public override TableKind Kind => (TableKind)CUJ.J(365448);

    /// <summary>
    /// MainIndex and SubIndex both split the MQM.J value with KJZ.J on every read and keep one
    /// half; nothing is cached.
    /// </summary>
    public ushort MainIndex
    {
        get
        {
            KJZ.J(MQM.J(this), out ushort mainIndex, out ushort subIndex);
            return mainIndex;
        }
    }

    public ushort SubIndex
    {
        get
        {
            KJZ.J(MQM.J(this), out ushort mainIndex, out ushort subIndex);
            return subIndex;
        }
    }

    /// <summary>
    /// Compares the value OOG.J gives for this entry with a constant from CUJ.J.
    /// </summary>
    public bool IsSubItem => OOG.J(this) > CUJ.J(365452);

    public DataColor ItemColor
    {
        get => cer;
        set
        {
            // OJR.J compares the stored and new colors. Only when it returns true does the setter
            // call ZA, assign and signal.
            if (OJR.J(cer, value))
            {
                this.ZA(cer, value, (TableItemRefShapeLineProperties)CUJ.J(365456));
                cer = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365460));
            }
        }
    }

    /// <summary>
    /// The public side is read-only; writes go through the explicit interface property below.
    /// </summary>
    public UnionKeyOrId? BindOffKnittingElement => ces;

    /// <summary>
    /// The interface's setter, through which the replay and the copies write the value; it records
    /// and signals the change as the other setters do.
    /// </summary>
    UnionKeyOrId? ITableItemRefShapeLine.BindOffKnittingElement
    {
        get => ces;
        set
        {
            if (ces != value)
            {
                this.ZA(ces, value, TableItemRefShapeLineProperties.BindOffKnittingElement);
                ces = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC(TableItemRefShapeLineProperties.BindOffKnittingElement);
            }
        }
    }

    public double LineHandKnittingXInStitches
    {
        get => cet;
        set
        {
            // NNE.J takes the field by reference along with the new value. A true result means no
            // change, and the setter returns at once. The three other double setters use the same
            // guard.
            if (!NNE.J(ref cet, value))
            {
                this.ZA(cet, value, (TableItemRefShapeLineProperties)CUJ.J(365480));
                cet = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365484));
            }
        }
    }

    public double LineHandKnittingYInCourses
    {
        get => WH;
        set
        {
            if (!NNE.J(ref WH, value))
            {
                this.ZA(WH, value, (TableItemRefShapeLineProperties)CUJ.J(365488));
                WH = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365492));
            }
        }
    }

    public double LineSizeXInCm
    {
        get => HH;
        set
        {
            if (!NNE.J(ref HH, value))
            {
                this.ZA(HH, value, (TableItemRefShapeLineProperties)CUJ.J(365496));
                HH = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365500));
            }
        }
    }

    public double LineSizeYInCm
    {
        get => CH;
        set
        {
            if (!NNE.J(ref CH, value))
            {
                this.ZA(CH, value, (TableItemRefShapeLineProperties)CUJ.J(365504));
                CH = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365508));
            }
        }
    }

    public int LineSteppingXInStitches
    {
        get => ceu;
        set
        {
            // The int setters compare with != and follow the same order as the double setters: ZA,
            // assignment, QYK.J, then KC.
            if (ceu != value)
            {
                this.ZA(ceu, value, (TableItemRefShapeLineProperties)CUJ.J(365512));
                ceu = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365516));
            }
        }
    }

    public int LineSteppingYInStitches
    {
        get => cev;
        set
        {
            if (cev != value)
            {
                this.ZA(cev, value, (TableItemRefShapeLineProperties)CUJ.J(365520));
                cev = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365524));
            }
        }
    }

    public int LineSizeXInStitches
    {
        get => cew;
        set
        {
            if (cew != value)
            {
                this.ZA(cew, value, (TableItemRefShapeLineProperties)CUJ.J(365528));
                cew = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365532));
            }
        }
    }

    public int LineSizeYInStitches
    {
        get => cex;
        set
        {
            if (cex != value)
            {
                this.ZA(cex, value, (TableItemRefShapeLineProperties)CUJ.J(365536));
                cex = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365540));
            }
        }
    }

    public ICurveParameterRef CurveParameterForMainLine
    {
        get
        {
            // The part is created on first read with the current cap, and KC is called only then;
            // later reads return the same object. An entry built with null, such as QC's clone,
            // therefore builds its parts with whatever cap holds at that first read.
            if (cei == null)
            {
                cei = new CurveParameterRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365544));
            }

            return cei;
        }
    }

    /// <summary>
    /// Follows the same lazy pattern as CurveParameterForMainLine; LoadElement also reaches this
    /// part through its getter.
    /// </summary>
    public IFadeOutRef FadeOut
    {
        get
        {
            if (cek == null)
            {
                cek = new FadeOutRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365548));
            }

            return cek;
        }
    }

    /// <summary>
    /// Read-only here; MultiStepState is the internal, write-only way to change XH.
    /// </summary>
    public bool IsMultiStep => XH;

    internal bool MultiStepState
    {
        set
        {
            if (XH != value)
            {
                this.ZA(XH, value, (TableItemRefShapeLineProperties)CUJ.J(365552));
                XH = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365556));
            }
        }
    }

    public override Key16 Key
    {
        get => base.Key;
        set
        {
            // The key is stored first. Then, only while RDM.J finds cer equal to EFK.J() (its
            // starting value), cer is replaced by a color that OFK.J derives from the new key.
            // This write bypasses ItemColor's setter, so no ZA, QYK.J or KC call follows. Once cer
            // differs by RDM.J's test, key changes leave it as it is.
            base.Key = value;
            if (RDM.J(cer, EFK.J()))
            {
                cer = OFK.J(ref value);
            }
        }
    }

    /// <summary>
    /// Narrowing, MultiStepNarrowing, Widening, MultiStepWidening and SteppingPreset all follow the
    /// lazy pattern, each passing its own kind to KC.
    /// </summary>
    public INarrowingRef Narrowing
    {
        get
        {
            if (cel == null)
            {
                cel = new NarrowingRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365560));
            }

            return cel;
        }
    }

    public IMultiStepNarrowingRef MultiStepNarrowing
    {
        get
        {
            if (ceo == null)
            {
                ceo = new MultiStepNarrowingRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365564));
            }

            return ceo;
        }
    }

    public IWideningRef Widening
    {
        get
        {
            if (cem == null)
            {
                cem = new WideningRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365568));
            }

            return cem;
        }
    }

    public IMultiStepWideningRef MultiStepWidening
    {
        get
        {
            if (cep == null)
            {
                cep = new MultiStepWideningRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365572));
            }

            return cep;
        }
    }

    public ISteppingPresetRef SteppingPreset
    {
        get
        {
            if (cen == null)
            {
                cen = new SteppingPresetRef(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365576));
            }

            return cen;
        }
    }

    public ShapeCurveType ShapeCurveTypeForMainLine
    {
        get => cey;
        set
        {
            if (cey != value)
            {
                this.ZA(cey, value, (TableItemRefShapeLineProperties)CUJ.J(365580));
                cey = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365584));
            }
        }
    }

    /// <summary>
    /// An entry without a key (key 0): its Save leaves out the gore data part.
    /// </summary>
    private bool IsEmpty => base.Key.Key == 0;

    /// <summary>
    /// Created on the first read of LineData through ??=.
    /// </summary>
    private ShapeLineData lineData;

    private readonly ConsecutiveShift consecutiveShift = new();

    public ShapeLineData LineData => lineData ??= new ShapeLineData();

    public IConsecutiveShift ConsecutiveShift => consecutiveShift;

    /// <summary>
    /// These auto-properties store their values with no ZA, QYK.J or KC call, unlike the
    /// hand-written setters above.
    /// </summary>
    public DataColor MainLineColor { get; set; }

    public int MainLineThickness { get; set; }

    public ushort StepsCount { get; set; }

    public ushort HandKnittingStepsCount { get; set; }

    public ushort MinTotalHeight { get; set; }

    public ushort MaxTotalHeight { get; set; }

    public Key16 StitchLengthKey { get; set; }

    public Key16 SecondStitchLengthKey { get; set; }

    /// <summary>
    /// Delegates to LoadElement.
    /// </summary>
    public bool Load(XElement node, ITableDataPresenter presenter) => LoadElement(node, presenter);

    /// <summary>
    /// Reads what Save writes: the line's values from the attributes of its type's layout (a value
    /// that doesn't parse is reported and stops the load), its parts from the child elements named
    /// after them, and the base entry from its own child element.
    /// </summary>
    public bool LoadElement(XElement node, ITableDataPresenter presenter)
    {
        // An absent attribute yields null through the explicit XAttribute-to-string conversion,
        // and null then fails int.TryParse.
        string Text(GYD name) => (string)node.Attribute(name.ToString());
        // Records an AttributeHasInvalidValue error against the element and attribute names when
        // the node belongs to a document. With no document nothing is recorded, but false is still
        // returned.
        bool Fail(GYD name)
        {
            node.Document?.AddError(node.Name.LocalName, name.ToString(), FileReport.ErrorType.AttributeHasInvalidValue);
            return false;
        }

        // The Type attribute must parse as an int and equal GYD.TableItemMergeLine; otherwise
        // loading stops before any field is written.
        if (!int.TryParse(Text(GYD.Type), out int type) || (GYD)type != GYD.TableItemMergeLine)
        {
            return Fail(GYD.Type);
        }

        // Attributes are read in document order and written straight into the fields, bypassing
        // the setters, so no ZA, QYK.J or KC call happens during a load. A failure stops the loop,
        // and fields set by earlier attributes keep their new values.
        foreach (XAttribute attribute in node.Attributes())
        {
            // Names are matched case-sensitively here. A name that isn't a GYD member is ignored,
            // and members with no case below, such as Type, leave ok true.
            if (!Enum.TryParse(attribute.Name.LocalName, out GYD name))
            {
                continue;
            }

            string text = attribute.Value;
            bool ok = true;
            switch (name)
            {
                // The Size attribute fills ces, and the value is stored even when parsing fails.
                case GYD.Size:
                    ok = UnionKeyOrId.TryParse(text, out UnionKeyOrId size);
                    ces = size;
                    break;
                case GYD.PositionInfo:
                    // Each position attribute fills two fields, with X going to the first and Y to
                    // the second; the grid attributes below work the same way.
                    ok = Position<double>.TryParse(text, out Position<double> position);
                    (cet, WH) = (position.X, position.Y);
                    break;
                case GYD.ToPositionInfo:
                    ok = Position<double>.TryParse(text, out Position<double> toPosition);
                    (HH, CH) = (toPosition.X, toPosition.Y);
                    break;
                case GYD.GridNumber:
                    ok = Position<int>.TryParse(text, out Position<int> grid);
                    (ceu, cev) = (grid.X, grid.Y);
                    break;
                case GYD.VGridNumber:
                    ok = Position<int>.TryParse(text, out Position<int> vGrid);
                    (cew, cex) = (vGrid.X, vGrid.Y);
                    break;
                case GYD.HGridNumber:
                    ok = Position<int>.TryParse(text, out Position<int> hGrid);
                    (cfk, cfl) = (hGrid.X, hGrid.Y);
                    break;
                case GYD.CurveType:
                    ok = Enum.TryParse(text, out cey);
                    break;
                // In the numeric, bool and enum cases, TryParse writes straight into the field. A
                // failed parse therefore leaves that field at its type's default, 0 or false, as
                // the load stops.
                case GYD.CurveFirstPointLocation:
                    ok = ushort.TryParse(text, out cez);
                    break;
                case GYD.FirstGrid:
                    ok = ushort.TryParse(text, out cfa);
                    break;
                case GYD.EndGrid:
                    ok = ushort.TryParse(text, out cfb);
                    break;
                case GYD.Thickness:
                    ok = ushort.TryParse(text, out cfc);
                    break;
                case GYD.TertiaryFromLinkGroup:
                    ok = ushort.TryParse(text, out cfo);
                    break;
                case GYD.TertiaryToLinkGroup:
                    ok = ushort.TryParse(text, out cfp);
                    break;
                case GYD.ClosedCurve:
                    ok = bool.TryParse(text, out cfd);
                    break;
                case GYD.BlackLine:
                    ok = bool.TryParse(text, out cfe);
                    break;
                case GYD.GrayLine:
                    ok = bool.TryParse(text, out cff);
                    break;
                case GYD.RedLine:
                    ok = bool.TryParse(text, out cfg);
                    break;
                case GYD.MainLine:
                    ok = bool.TryParse(text, out PH);
                    break;
                case GYD.SubLine:
                    ok = bool.TryParse(text, out AH);
                    break;
                case GYD.AddLine:
                    ok = bool.TryParse(text, out VH);
                    break;
                case GYD.ShortRowsDirection:
                    ok = bool.TryParse(text, out DH);
                    break;
                case GYD.InvisibleLine:
                    ok = bool.TryParse(text, out JH);
                    break;
                case GYD.InvisibleLineForSample:
                    ok = bool.TryParse(text, out YH);
                    break;
                case GYD.InvisibleFirstOrEndLines:
                    ok = bool.TryParse(text, out RH);
                    break;
                case GYD.NumberOrCertificationMark:
                    ok = bool.TryParse(text, out TH);
                    break;
                case GYD.FromStartNeedle:
                    ok = bool.TryParse(text, out XH);
                    break;
                case GYD.LineLocation:
                    ok = Enum.TryParse(text, out cfh);
                    break;
                case GYD.MainLineTypeK3:
                    ok = Enum.TryParse(text, out cfi);
                    break;
                case GYD.MainLineTypeK3Id:
                    // The parsed key is wrapped into the nullable cfj, so after this attribute cfj
                    // is not null, even when parsing failed.
                    ok = Key16.TryParse(text, out Key16 rangeKey);
                    cfj = rangeKey;
                    break;
                case GYD.ToLink3:
                    ok = Key16.TryParse(text, out cfm);
                    break;
                case GYD.FromLink3:
                    ok = Key16.TryParse(text, out cfn);
                    break;
                case GYD.LinkRow3:
                    ok = Key16.TryParse(text, out cfq);
                    break;
                case GYD.CommandTableIdLine3:
                    ok = Key16.TryParse(text, out cfr);
                    break;
                case GYD.ElementGroups:
                    // The list is replaced, not appended to. Every comma-separated part is added
                    // whether it parses or not, and ok turns false if any part fails. Three parts
                    // give three entries, and an empty attribute gives one part, the empty string.
                    J = [];
                    foreach (string part in text.Split(','))
                    {
                        ok &= Key16.TryParse(part, out Key16 key);
                        J.Add(key);
                    }
                    break;
                case GYD.DataColor:
                    // The integer is cast to DataColor; a failed parse assigns 0 before the load
                    // stops.
                    ok = int.TryParse(text, out int argb);
                    cer = (DataColor)argb;
                    break;
            }

            if (!ok)
            {
                return Fail(name);
            }
        }

        // Child elements are matched to GYD case-insensitively, unlike attributes. Unknown names
        // are skipped, and a known name with no part maps to true.
        foreach (XElement child in node.Elements())
        {
            if (!Enum.TryParse(child.Name.LocalName, true, out GYD part))
            {
                continue;
            }

            // Each part is reached through its lazy getter, so loading creates it and calls KC.
            // Gore data has no getter, so it is created here directly with ??= and without a KC
            // call. The JZD child goes to the base class's Load.
            bool ok = part switch
            {
                GYD.NYD => CurveParameterForMainLine.Load(child),
                GYD.FYD => (cej ??= new GoreDataRef(cap)).Load(child),
                GYD.LYD => FadeOut.Load(child),
                GYD.IYD => Narrowing.Load(child),
                GYD.GYD => Widening.Load(child),
                GYD.PYD => SteppingPreset.Load(child),
                GYD.QYD => MultiStepNarrowing.Load(child),
                GYD.NZD => MultiStepWidening.Load(child),
                GYD.JZD => base.Load(child),
                _ => true,
            };
            // A failing part stops the load with false but, unlike a failed attribute, adds no
            // error through Fail.
            if (!ok)
            {
                return false;
            }
        }

        // Reached only when the Type check, every recognised attribute and every recognised child
        // part have succeeded.
        return true;
    }
}
