namespace A;

using System;
using System.Collections.Generic;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Bands;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

[ZAD] internal sealed partial class UYD : QYD, ITableItemRefShapeLine, ILanvemexCloneable<ITableItemRefBase>
{
    private HYD curveParameterForMainLine;

    private XYD cej;

    private RYD fadeOut;

    private FYD narrowing;

    private WRD widening;

    private LYD steppingPreset;

    private ZYD multiStepNarrowing;

    private DYD multiStepWidening;

    private CYD ceq;

    private UnionKeyOrId? bindOffKnittingElement;

    private double lineHandKnittingXInStitches;

    private double lineHandKnittingYInCourses;

    private double lineSizeXInCm;

    private double lineSizeYInCm;

    private int lineSteppingXInStitches;

    private int lineSteppingYInStitches;

    private int lineSizeXInStitches;

    private int lineSizeYInStitches;

    private ShapeCurveType shapeCurveTypeForMainLine;

    private ushort cfc;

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

    private bool isMultiStep;

    private List<Key16> shapeMarkKeys = [];

    private readonly WeakEvent tableItemChanged = new(HUJ.J(195860));

    private DataColor itemColor = EFK.J();

    private ushort cez = (ushort)CUJ.J(368156);

    private ushort cfa = (ushort)CUJ.J(368160);

    private ushort cfb = (ushort)CUJ.J(368164);

    public UYD(TableRefCollectionBase tableRef) : base(tableRef)
    {
    }

    /// <summary>
    /// The getter and setter both pass the key list through SPE.J, so callers work with an array
    /// while the field stays a List.
    /// </summary>
    public Key16[] ShapeMarkKeys
    {
        get => SPE.J(shapeMarkKeys);
        set
        {
            // The old value is recorded before the field is overwritten; reversing these two steps
            // would record the new value as the old one, and reverting would then do nothing.
            this.ZA(SPE.J(shapeMarkKeys), value, (TableItemRefShapeLineProperties)CUJ.J(365408));
            shapeMarkKeys = QZZ.J(value);
            // An item cloned through QC has no table, so the table is only told of the change when
            // one is attached.
            if (cap != null)
            {
                QYK.J(cap);
            }

            // Listeners hear of the change only after the field holds the new value, so a handler
            // that reads the property sees the updated keys.
            KC((TableItemRefShapeLineProperties)CUJ.J(365412));
        }
    }

    /// <summary>
    /// Creates a new shape mark in the shape mark table and links its key to this line. Returns
    /// null when the line has no table or the table has no presenter; nothing is created in that
    /// case.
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
            
            // The new mark is set up before it is added to the table.
            NWN.J(mark, CUE.J(markTable));
            YEZ.J(mark, CUJ.J(365420) != 0);
            WUE.J(mark, (ShapeMarkKind)CUJ.J(365424));

            bool added = FUE.J(markTable, mark);
            // The key is linked only after the add is attempted; the result of the add is not
            // checked.
            HUG.J(this, IAX.J(mark));
            return mark;
        }

        return null;
    }

    /// <summary>
    /// A key already in the list is ignored, so the list never gets the same key twice through this
    /// method.
    /// </summary>
    public void AddShapeMarkKey(Key16 key)
    {
        if (!ZTT.J(shapeMarkKeys, key))
        {
            // The key is added to the list returned by QZZ.J, and that list is then handed to
            // QQM.WH. The field is only replaced through that call, never edited in place here.
            List<Key16> keys = QZZ.J(shapeMarkKeys);
            STT.J(keys, key);
            QQM.WH(this, SPE.J(keys));
        }
    }

    /// <summary>
    /// Both conditions are required: with no presenter, or with a key this line does not hold,
    /// nothing is changed and the fallback result is returned.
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
        if (presenter != null && ZTT.J(shapeMarkKeys, markKey))
        {
            // The key is removed from this line first, then the mark is deleted from the mark
            // table. The results of both calls are not used; the returned value comes from a fixed
            // constant.
            List<Key16> keys = QZZ.J(shapeMarkKeys);
            bool removed = VPF.J(keys, markKey);
            QQM.WH(this, SPE.J(keys));
            bool deleted = HZZ.J(CZR.J(presenter).TableOfRef<ITableRefShapeMark>((TableKind)CUJ.J(365428)), markKey);
            return CUJ.J(365432) != 0;
        }

        return CUJ.J(365436) != 0;
    }

    /// <summary>
    /// Applies or reverts one recorded edit. A process type of 0 takes the value from the first
    /// accessor of each pair. Any other process type takes it from the second accessor, so the same
    /// case handles both directions.
    /// </summary>
    public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
    {
        UOG.J(this, dataTaskRef, processType);
        // A task that carries no property of this type is left to the shared handling above and
        // ends here.
        TableItemRefShapeLineProperties? changed = STQ.J(dataTaskRef) as TableItemRefShapeLineProperties?;
        if (!GOG.J(ref changed))
        {
            return;
        }

        TableItemRefShapeLineProperties property = KOG.J(ref changed);
        bool primary = processType == 0;
        // The property is shifted by a fixed base so that the cases count from 0. Numbers with no
        // case, such as 9 to 17, 31, 34 and 59 to 64, fall to the default and throw. A new
        // property therefore needs its own case here, or replaying its edit will throw.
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
            // Each case casts the task to the value type of that property; a task whose value type
            // does not match its property fails at the cast.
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
            // Key lists go through the same call that AddShapeMarkKey and RemoveShapeMark use, so
            // replaying an edit and making a direct edit change the list the same way.
            case 53:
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
                throw PYX.J();
        }
    }

    /// <summary>
    /// The clone is built with no table. Its lazily created parts, and any that UC copies, are then
    /// made with a null table reference.
    /// </summary>
    public override ITableItemRefBase QC()
    {
        UYD clone = new(null);
        UC(clone, CUJ.J(365444) != 0);
        return clone;
    }

    public ITableItemRefShapeLine LanvemexClone() => (ITableItemRefShapeLine)QC();

    /// <summary>
    /// Handlers are held through a WeakEvent, so a subscriber is not kept alive only by being
    /// subscribed here.
    /// </summary>
    public event EventHandler<EventArgs<TableItemRefShapeLineProperties>> TableItemChanged
    {
        add => TNR.J(tableItemChanged, value);
        remove => XNR.J(tableItemChanged, value);
    }

    public override TableKind Kind => (TableKind)CUJ.J(365448);

    /// <summary>
    /// MainIndex and SubIndex are both split out of the key on every read; neither is stored.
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
    /// A line counts as a sub item when OOG.J gives a value above a fixed threshold.
    /// </summary>
    public bool IsSubItem => OOG.J(this) > CUJ.J(365452);

    public DataColor ItemColor
    {
        get => itemColor;
        set
        {
            // The edit is recorded and the change is signalled only when OJR.J reports a
            // difference, so setting the same colour again does nothing.
            if (OJR.J(itemColor, value))
            {
                this.ZA(itemColor, value, (TableItemRefShapeLineProperties)CUJ.J(365456));
                itemColor = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365460));
            }
        }
    }

    /// <summary>
    /// This value has no setter; it changes only when an edit is replayed in Process.
    /// </summary>
    public UnionKeyOrId? BindOffKnittingElement => bindOffKnittingElement;

    public double LineHandKnittingXInStitches
    {
        get => lineHandKnittingXInStitches;
        set
        {
            // The double sizes are compared through NNE.J rather than with !=, and a change is
            // recorded only when that comparison fails.
            if (!NNE.J(ref lineHandKnittingXInStitches, value))
            {
                this.ZA(lineHandKnittingXInStitches, value, (TableItemRefShapeLineProperties)CUJ.J(365480));
                lineHandKnittingXInStitches = value;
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
        get => lineHandKnittingYInCourses;
        set
        {
            if (!NNE.J(ref lineHandKnittingYInCourses, value))
            {
                this.ZA(lineHandKnittingYInCourses, value, (TableItemRefShapeLineProperties)CUJ.J(365488));
                lineHandKnittingYInCourses = value;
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
        get => lineSizeXInCm;
        set
        {
            if (!NNE.J(ref lineSizeXInCm, value))
            {
                this.ZA(lineSizeXInCm, value, (TableItemRefShapeLineProperties)CUJ.J(365496));
                lineSizeXInCm = value;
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
        get => lineSizeYInCm;
        set
        {
            if (!NNE.J(ref lineSizeYInCm, value))
            {
                this.ZA(lineSizeYInCm, value, (TableItemRefShapeLineProperties)CUJ.J(365504));
                lineSizeYInCm = value;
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
        get => lineSteppingXInStitches;
        set
        {
            // Integer values are compared exactly, so setting the current value again records no
            // edit and raises no event.
            if (lineSteppingXInStitches != value)
            {
                this.ZA(lineSteppingXInStitches, value, (TableItemRefShapeLineProperties)CUJ.J(365512));
                lineSteppingXInStitches = value;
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
        get => lineSteppingYInStitches;
        set
        {
            if (lineSteppingYInStitches != value)
            {
                this.ZA(lineSteppingYInStitches, value, (TableItemRefShapeLineProperties)CUJ.J(365520));
                lineSteppingYInStitches = value;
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
        get => lineSizeXInStitches;
        set
        {
            if (lineSizeXInStitches != value)
            {
                this.ZA(lineSizeXInStitches, value, (TableItemRefShapeLineProperties)CUJ.J(365528));
                lineSizeXInStitches = value;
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
        get => lineSizeYInStitches;
        set
        {
            if (lineSizeYInStitches != value)
            {
                this.ZA(lineSizeYInStitches, value, (TableItemRefShapeLineProperties)CUJ.J(365536));
                lineSizeYInStitches = value;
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
        // The part is created on first read, with this line's current table reference. Creating it
        // raises a change event even though the call is a read. A part made while no table is
        // attached keeps a null table reference.
        get
        {
            if (curveParameterForMainLine == null)
            {
                curveParameterForMainLine = new HYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365544));
            }

            return curveParameterForMainLine;
        }
    }

    public IFadeOutRef FadeOut
    {
        get
        {
            if (fadeOut == null)
            {
                fadeOut = new RYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365548));
            }

            return fadeOut;
        }
    }

    public bool IsMultiStep => isMultiStep;

    /// <summary>
    /// This setter is private; it records the change like the public setters do, so an edit to it
    /// can still be undone.
    /// </summary>
    private bool MultiStepState
    {
        set
        {
            if (isMultiStep != value)
            {
                this.ZA(isMultiStep, value, (TableItemRefShapeLineProperties)CUJ.J(365552));
                isMultiStep = value;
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
        get => MQM.WH(this);
        // The key is stored first. If the item colour is still the default from EFK.J, a colour is
        // then derived from the new key. A colour that was already set is kept, and this
        // assignment records no edit and raises no event.
        set
        {
            KQM.WH(this, value);
            if (RDM.J(itemColor, EFK.J()))
            {
                itemColor = OFK.J(ref value);
            }
        }
    }

    public INarrowingRef Narrowing
    {
        get
        {
            // The same lazy rule applies here: the first read creates the part with the current
            // table reference and raises a change event.
            if (narrowing == null)
            {
                narrowing = new FYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365560));
            }

            return narrowing;
        }
    }

    public IMultiStepNarrowingRef MultiStepNarrowing
    {
        get
        {
            if (multiStepNarrowing == null)
            {
                multiStepNarrowing = new ZYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365564));
            }

            return multiStepNarrowing;
        }
    }

    public IWideningRef Widening
    {
        get
        {
            if (widening == null)
            {
                widening = new WRD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365568));
            }

            return widening;
        }
    }

    public IMultiStepWideningRef MultiStepWidening
    {
        get
        {
            if (multiStepWidening == null)
            {
                multiStepWidening = new DYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365572));
            }

            return multiStepWidening;
        }
    }

    public ISteppingPresetRef SteppingPreset
    {
        get
        {
            if (steppingPreset == null)
            {
                steppingPreset = new LYD(cap);
                KC((TableItemRefShapeLineProperties)CUJ.J(365576));
            }

            return steppingPreset;
        }
    }

    /// <summary>
    /// As with the other simple values, nothing is recorded or signalled when the curve type does
    /// not change.
    /// </summary>
    public ShapeCurveType ShapeCurveTypeForMainLine
    {
        get => shapeCurveTypeForMainLine;
        set
        {
            if (shapeCurveTypeForMainLine != value)
            {
                this.ZA(shapeCurveTypeForMainLine, value, (TableItemRefShapeLineProperties)CUJ.J(365580));
                shapeCurveTypeForMainLine = value;
                if (cap != null)
                {
                    QYK.J(cap);
                }

                KC((TableItemRefShapeLineProperties)CUJ.J(365584));
            }
        }
    }
}
