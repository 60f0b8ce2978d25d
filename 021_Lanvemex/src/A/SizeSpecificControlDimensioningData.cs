/*
 * Holds a shape size id and a length in stitches for one entry, and keeps both in step with undo,
 * change notification and XML storage. Each setter hands the old and new value to
 * TransactionManager while a parent is set, stores the value, marks the parent modified and raises
 * Changed. Process replays a recorded change through those same setters. Save writes the values as
 * attributes named after the EDD members for schema version 1, and Load reads them back, reporting
 * bad or unknown attributes to FileReport.
 */
namespace A;

using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Globalization;
using Lanvemex.Vision;

internal sealed class SizeSpecificControlDimensioningData : ISizeSpecificControlDimensioningData, IDataContractRef, IDataContract
{
    /// <summary>
    /// May be null until SetParent is called; setters still store values and raise Changed then,
    /// but record no undo step and mark nothing modified.
    /// </summary>
    private TableRefCollectionBase parent;

    private readonly WeakEvent weakEvent = new();

    private Guid shapeSizeId;

    private int lengthInStitches;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:A.SizeSpecificControlDimensioningData" /> class.
    /// </summary>
    public SizeSpecificControlDimensioningData(TableRefCollectionBase parent)
    {
        this.parent = parent;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificControlDimensioningData" />
    public Guid ShapeSizeId
    {
        get => shapeSizeId;
        set
        {
            // Equal values return early, so assigning the current id records nothing and raises no
            // event. The undo call comes before the assignment because it needs the old value.
            if (shapeSizeId != value)
            {
                UndoMechanismForValueType(shapeSizeId, value, Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.ShapeSizeId);
                shapeSizeId = value;
                parent?.SetModified();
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
            // Same order as ShapeSizeId, so Changed handlers already read the new length.
            if (lengthInStitches != value)
            {
                UndoMechanismForValueType(lengthInStitches, value, Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches);
                lengthInStitches = value;
                parent?.SetModified();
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
        // Earlier changes are not replayed; only changes made after this call are recorded and
        // marked on the new parent.
        parent = newParent;
    }

    private void OnPropertyChanged(SizeSpecificControlDimensioningDataProperties p)
    {
        weakEvent.FireEvent(this, new EventArgs<SizeSpecificControlDimensioningDataProperties>(p));
    }

    private void UndoMechanismForValueType<T>(T oldValue, T newValue, Enum propertyID)
    {
        // Nothing is recorded without a parent or when TransactionManager.Instance is null; the
        // caller's assignment goes ahead either way.
        if (parent != null)
        {
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, propertyID);
        }
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
    {
        if (!(dataTaskRef.Property is SizeSpecificControlDimensioningDataProperties propertyId))
        {
            return;
        }
        switch (propertyId)
        {
            case Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.ShapeSizeId:
                // Undo applies the old value and every other process type the new one. Going
                // through the setter marks the parent, raises Changed and calls the undo step
                // again with the pair reversed.
                ShapeSizeId = ((processType != ProcessType.Undo) ? ((IDataTaskRef<Guid>)dataTaskRef).NewValue : ((IDataTaskRef<Guid>)dataTaskRef).OldValue);
                break;
            case Lanvemex.Components.Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches:
                LengthInStitches = ((processType != ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue);
                break;
            default:
                throw new NotSupportedException(dataTaskRef.Property.ToString());
        }
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificControlDimensioningData" />
    public void CopyTo(ISizeSpecificControlDimensioningData target)
    {
        // Uses the target's setters, so the target records, marks and notifies for each value that
        // differs.
        target.ShapeSizeId = shapeSizeId;
        target.LengthInStitches = lengthInStitches;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public XElement Save(IStorageSchema schema, XElement targetNode)
    {
        // A schema version of 0 writes nothing and returns null.
        int version = schema.GetVersion(UOV.SizeSpecificControlDimensioningData);
        switch (version)
        {
            case 0:
                return null;
            case 1:
                targetNode.SetAttributeValue(EDD.v, version);
                // Defaults are left out, so a fresh instance saves as a node with only v="1", and
                // loading that into a fresh instance leaves Guid.Empty and 0.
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
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Save failed in FacetedSizeSizeSpecificControlDimensioningData.", version));
        }
        return targetNode.HasAttributes || targetNode.HasElements ? targetNode : null;
    }

    /// <inheritdocfrom="!:Lanvemex.Components.Data.PatternData.IDataContractRef" />
    public bool Load(XElement node)
    {
        int? version = node.GetEnumAttributeValue(EDD.v);
        // Only version 1 is read; a missing or other version is reported and false returned with
        // the fields untouched.
        if (version.HasValue && version.Value == 1)
        {
            foreach (XAttribute item in node.Attributes())
            {
                // Names match EDD members case-insensitively, so "T0" loads the shape size id as
                // "t0" does.
                if (Enum.TryParse<EDD>(item.Name.ToString(), true, out EDD attribute))
                {
                    switch (attribute)
                    {
                        case EDD.v:
                            continue;
                        case EDD.t0:
                            // Fields are written directly, so loading records no undo step and
                            // raises no Changed. On a bad value TryParse has already set
                            // Guid.Empty before the error is reported.
                            if (Guid.TryParse(item.Value, out shapeSizeId))
                            {
                                continue;
                            }
                            FileReport.AddError(node.Name.ToString(), item.Name.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case EDD.t1:
                            // Non-numeric text or a value outside the int range is reported and
                            // leaves 0.
                            if (int.TryParse(item.Value, out lengthInStitches))
                            {
                                continue;
                            }
                            FileReport.AddError(node.Name.ToString(), item.Name.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        default:
                            FileReport.AddWarning(node.Name.ToString(), item.Name.ToString(), WarningType.UnhandledAttribute);
                            continue;
                    }
                }
                // Reached only when the name is no EDD member, since every matched case continues
                // the loop.
                FileReport.AddWarning(node.Name.ToString(), item.Name.ToString(), WarningType.UnknownAttribute);
            }
            return true;
        }
        FileReport.AddError(node.Name.ToString(), EDD.v.ToString(), ErrorType.InvalidVersion, false);
        return false;
    }

    /// <summary>
    /// The member names are the attribute names that Save writes and Load matches.
    /// </summary>
    private enum EDD
    {
        t0 = 0,
        t1 = 1,
        v = 2,
    }
}
