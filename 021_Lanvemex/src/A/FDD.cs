namespace A;

using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Dalranix.Logging;
using Dalranix.Utils;

internal sealed class FDD : ISizeSpecificControlDimensioningData, IDataContractRef, IDataContract
{
    private TableRefCollectionBase parent;

    private readonly WeakEvent weakEvent = new();

    private Guid shapeSizeId;

    private int lengthInStitches;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:A.FDD" /> class.
    /// </summary>
    public FDD(TableRefCollectionBase parent)
    {
        this.parent = parent;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificControlDimensioningData" />
    public Guid ShapeSizeId
    {
        get => shapeSizeId;
        set
        {
            if (shapeSizeId != value)
            {
                UndoMechanismForValueType(shapeSizeId, value, Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.ShapeSizeId);
                shapeSizeId = value;
                TableRefCollectionBase parent2 = parent;
                parent2?.UpdateModifiedTimestamp();
                OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.ShapeSizeId);
            }
        }
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificControlDimensioningData" />
    public int LengthInStitches
    {
        get => lengthInStitches;
        set
        {
            if (lengthInStitches != value)
            {
                UndoMechanismForValueType(lengthInStitches, value, Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches);
                lengthInStitches = value;
                TableRefCollectionBase parent2 = parent;
                parent2?.UpdateModifiedTimestamp();
                OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches);
            }
        }
    }

    /// <summary>
    /// Changed event
    /// </summary>
    public event EventHandler<EventArgs<SizeSpecificControlDimensioningDataProperties>> Changed
    {
        add
        {
            weakEvent.Add(value);
        }
        remove
        {
            weakEvent.Remove(value);
        }
    }

    /// <summary>
    /// Sets parent. This can probably not be done in constructor as owner is not created at the time of construction
    /// </summary>
    internal void SetParent(TableRefCollectionBase newParent)
    {
        parent = newParent;
    }

    private void OnPropertyChanged(SizeSpecificControlDimensioningDataProperties p)
    {
        weakEvent.Invoke(this, new EventArgs<SizeSpecificControlDimensioningDataProperties>(p));
    }

    private void UndoMechanismForValueType<T>(T oldValue, T newValue, Enum propertyID)
    {
        if (parent != null)
        {
            FOV.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, propertyID);
        }
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
    {
        if (!(dataTaskRef.DataTaskInfo.Property is SizeSpecificControlDimensioningDataProperties propertyId))
        {
            return;
        }
        switch (propertyId)
        {
            case Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.ShapeSizeId:
                ShapeSizeId = ((processType != ProcessType.Undo) ? ((IDataTaskRef<Guid>)dataTaskRef).RedoValue : ((IDataTaskRef<Guid>)dataTaskRef).UndoValue);
                break;
            case Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches:
                LengthInStitches = ((processType != ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).RedoValue : ((IDataTaskRef<int>)dataTaskRef).UndoValue);
                break;
            default:
                throw InvalidIdException.CreateDataPropertyException(dataTaskRef.DataTaskInfo.Property);
        }
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificControlDimensioningData" />
    public void CopyTo(ISizeSpecificControlDimensioningData target)
    {
        target.ShapeSizeId = shapeSizeId;
        target.LengthInStitches = lengthInStitches;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public XElement Save(IStorageSchema schema, XElement targetNode)
    {
        int version = schema.GetSchemaVersion(UOV.SizeSpecificControlDimensioningData);
        switch (version)
        {
            case 0:
                return null;
            case 1:
                targetNode.SetAttributeValue(EDD.v, version);
                if (shapeSizeId != Guid.Empty)
                {
                    targetNode.SetAttributeValue(EDD.t0, shapeSizeId);
                }
                if (lengthInStitches != 0)
                {
                    targetNode.SetAttributeValue(EDD.t1, lengthInStitches);
                }
                break;
            default:
                throw InvalidStorageSchemaException.Create(this.LogToString(), string.Format(Invariant.Culture, "Save failed in FacetedSizeSizeSpecificControlDimensioningData.", version));
        }
        return targetNode.ContainsParsableData() ? targetNode : null;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public bool Load(XElement node)
    {
        int? version = node.GetIntAttributeValue(EDD.v);
        if (version.HasValue && version.Value == 1)
        {
            foreach (XAttribute item in node.Attributes())
            {
                if (Enum.TryParse<EDD>(item.Name.LogToString(), true, out EDD attribute))
                {
                    switch (attribute)
                    {
                        case EDD.v:
                            continue;
                        case EDD.t0:
                            if (item.Value.TryParse(ref shapeSizeId))
                            {
                                continue;
                            }
                            FileReport.AddError(node.Name.LogToString(), item.Name.LogToString(), ErrorType.InvalidValue, false);
                            continue;
                        case EDD.t1:
                            if (item.Value.TryParse(ref lengthInStitches))
                            {
                                continue;
                            }
                            FileReport.AddError(node.Name.LogToString(), item.Name.LogToString(), ErrorType.InvalidValue, false);
                            continue;
                        default:
                            FileReport.AddWarning(node.Name.LogToString(), item.Name.LogToString(), WarningType.UnhandledAttribute);
                            continue;
                    }
                }
                FileReport.AddWarning(node.Name.LogToString(), item.Name.LogToString(), WarningType.UnknownAttribute);
            }
            return true;
        }
        FileReport.AddError(node.Name.LogToString(), StringLiterals.Version, ErrorType.InvalidVersion, false);
        return false;
    }

    private enum EDD
    {
        t0 = 0,
        t1 = 1,
        v = 2,
    }
}
