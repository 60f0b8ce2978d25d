/*
 * Represents one region of a knitting element's state: a start and end row id, an id from which
 * RegionName resolves, an index and a color that is either stored or derived. The color is
 * persisted through a versioned XML node, changed through the Color setter, which records the
 * change, notifies the owning state and raises Changed, and applied again through Process. When no
 * color is stored, the getter computes one from the knitting element's metadata color and the
 * region's kind. Cloning copies the stored fields into a new instance built from SAB.J(this).
 */
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;
using System;
using System.Diagnostics;
using System.Xml.Linq;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;
namespace A
{
  [DebuggerDisplay("{RegionName} ({Id})")]
  internal sealed class KnittingElementRegionData : RegionDataBase, IKnittingElementRegionData, IRegionDataBase, IDataContractRef, IDataContract, ILanvemexCloneable<IRegionDataBase>
  {
    /// <summary>
    /// Starts as FRF.J(); while it meets the RDM.J test against null, Color derives its value
    /// instead of returning this field.
    /// </summary>
    private Lanvemex.Components.Data.DataColor color;
    private readonly WeakEvent changed = new WeakEvent();

    public KnittingElementRegionData(StateDataBase state)
      : base(state)
    {
      this.color = FRF.J();
    }

    public override XElement Save(IStorageSchema schema, XElement targetNode)
    {
      int version = ZZQ.J(schema, UOV.KnittingElementRegionData);
      if (version != 0)
      {
        // Only version 2 can be written; any other non-zero version throws
        // ArgumentOutOfRangeException, and 0 returns null with the node untouched.
        if (version == 2)
        {
          EIA.J(targetNode, StorageName.Version, version);
          EIA.J(targetNode, StorageName.Color, ACI.J(this.color));
          this.SaveAttributes(targetNode, version);
        }
        else
          throw new ArgumentOutOfRangeException(GetType().Name + " is not a valid value for " + version);
        return targetNode;
      }
      return null;
    }

    public override bool Load(XElement node)
    {
      int? version = EIA.J(node, StorageName.Version);
      if (!version.HasValue)
        return false;
      switch (version.Value)
      {
        case 1:
          // Version 1 nodes carry no color: a known name such as Color is warned about as
          // unexpected, names are matched case-insensitively, and names outside StorageName go to
          // the base LoadAttribute.
          foreach (XAttribute attribute in node.Attributes())
          {
            StorageName name;
            if (Enum.TryParse<StorageName>(attribute.Name.LocalName, true, out name))
            {
              if (name != StorageName.Version)
                EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnexpectedAttribute);
            }
            else if (!this.LoadAttribute(attribute, version.Value))
            {
              EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
              // The break leaves the attribute loop, so attributes after the first one the base
              // class rejects are not read; the element loop below still runs.
              break;
            }
          }
          foreach (XElement element in node.Elements())
          {
            StorageName name;
            if (Enum.TryParse<StorageName>(element.Name.LocalName, true, out name))
            {
              if (name == StorageName.RegionName)
              {
                // In version 1 the region id comes from the RegionName attribute of a RegionName
                // child element, handed to SQR.J together with this.id by reference; a failed call
                // is reported as an invalid value.
                if (!SQR.J(NAB.J(element.Attribute("RegionName")).Value, ref this.id))
                  TCY.J(node.Name.LocalName, "RegionName", ErrorType.InvalidAttributeValue, false);
              }
              else
                EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnexpectedElement);
            }
            else
              EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
          }
          break;
        // Version 2 reads attributes only; child elements of a version 2 node are not visited.
        case 2:
          foreach (XAttribute attribute in node.Attributes())
          {
            StorageName name;
            if (Enum.TryParse<StorageName>(attribute.Name.LocalName, true, out name))
            {
              if (name == StorageName.Color)
              {
                // Any exception from PCI.J is reported as an invalid value and the previous color
                // is kept, so a bad Color attribute does not abort the load.
                try
                {
                  this.color = PCI.J(attribute.Value);
                }
                catch
                {
                  TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                }
              }
              else if (name != StorageName.Version)
                EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnexpectedAttribute);
            }
            else if (!this.LoadAttribute(attribute, version.Value))
            {
              EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
              break;
            }
          }
          break;
        default:
          TCY.J(node.Name.LocalName, "SchemaVersion", ErrorType.UnsupportedSchemaVersion, false);
          break;
      }
      // Once a Version is present the load reports success, even for an unsupported version or
      // reported errors; only a missing Version returns false.
      return true;
    }

    public override void Process(
      IDataTaskRef dataTaskRef,
      ProcessType processType)
    {
      // The base handles its own properties first; when STQ.J does not yield a
      // KnittingElementRegionDataProperties value, nothing more happens here.
      base.Process(dataTaskRef, processType);
      KnittingElementRegionDataProperties? property = STQ.J(dataTaskRef) as KnittingElementRegionDataProperties?;
      if (property.HasValue)
      {
        if (property.Value == KnittingElementRegionDataProperties.Color)
        {
          // Redo takes the value from WSK.J, every other process type the one from HSK.J, and
          // ZAB.J receives it rather than the Color setter.
          ZAB.J(this, processType == ProcessType.Redo ? WSK.J((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.DataColor>) dataTaskRef) : HSK.J((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.DataColor>) dataTaskRef));
          return;
        }
        // Color is the only property handled here; any other value of the enum makes the method
        // throw what PYX.J returns.
        throw PYX.J();
      }
    }

    public event EventHandler<EventArgs<KnittingElementRegionDataProperties>> Changed
    {
      add
      {
        TNR.J(this.changed, value);
      }
      remove
      {
        XNR.J(this.changed, value);
      }
    }

    public override IRegionDataBase LanvemexClone()
    {
      // Copies the stored color field, not the Color getter, so the clone of a region with no
      // stored color keeps deriving its color.
      return new KnittingElementRegionData((StateDataBase) SAB.J(this))
      {
        startRowId = this.startRowId,
        endRowId = this.endRowId,
        id = this.id,
        index = this.index,
        color = this.color
      };
    }

    public IKnittingElementStateData SourceState
    {
      get
      {
        return (IKnittingElementStateData) WPB.J(this);
      }
    }

    IKnittingElementRegionData IKnittingElementRegionData.LanvemexClone()
    {
      return (IKnittingElementRegionData) BCB.J(this);
    }

    public SourceRegion RegionName
    {
      get
      {
        return LAB.J(this.id);
      }
    }

    /// <summary>The id of the region's kind, which its name resolves (the pattern element mirroring's).</summary>
    public Guid RegionGuid
    {
      get { return this.id; }
      set { this.id = value; }
    }

    public Lanvemex.Components.Data.DataColor Color
    {
      get
      {
        if (RDM.J(this.color, null))
        {
          // The derived color pairs the AEI.J form of the metadata color with a fixed number per
          // region kind through IAB.J; for example a Start region passes 51 and a Left region 17.
          Lanvemex.Components.Data.DataColor dataColor = TDM.WH((KnittingElementMetaData) EFT.J(AKS.J(SAB.J(this))));
          switch (QAB.J(this))
          {
            case SourceRegion.Body:
              return IAB.J(AEI.J(dataColor), 85);
            case SourceRegion.Start:
              return IAB.J(AEI.J(dataColor), 51);
            case SourceRegion.End:
              return IAB.J(AEI.J(dataColor), 0);
            case SourceRegion.Left:
              return IAB.J(AEI.J(dataColor), 17);
            case SourceRegion.Right:
              return IAB.J(AEI.J(dataColor), 68);
            case SourceRegion.Upper:
              return IAB.J(AEI.J(dataColor), 42);
            case SourceRegion.Lower:
              return IAB.J(AEI.J(dataColor), 26);
            // Kinds outside the seven listed get the metadata color unchanged.
            default:
              return dataColor;
          }
        }
        else
          return this.color;
      }
      set
      {
        // When OJR.J returns false the setter returns early, so nothing is recorded, notified or
        // raised.
        if (!OJR.J(this.color, value))
          return;
        // RecordChange reads the old value from the field, so it has to run before the assignment
        // below.
        this.RecordChange<Lanvemex.Components.Data.DataColor>(this.color, value, KnittingElementRegionDataProperties.Color);
        this.color = value;
        IKnittingElementStateData ownerRunState = SAB.J(this);
        // LOX.J is called only when SAB.J yields an owning state; a region without one still
        // stores the value and raises Changed.
        if (ownerRunState != null)
          LOX.J(ownerRunState);
        this.RaiseChanged(KnittingElementRegionDataProperties.Color);
      }
    }

    protected override void OnPropertyChanged(RegionDataBaseProperties a)
    {
      // Maps the base property to the member of the same name through Enum.Parse, which throws
      // ArgumentException when this enum lacks that name.
      this.RaiseChanged((KnittingElementRegionDataProperties) Enum.Parse(typeof (KnittingElementRegionDataProperties), a.ToString()));
    }

    private void RaiseChanged(KnittingElementRegionDataProperties property)
    {
      NNR.J(this.changed, new object[] { this, MAB.J(property) });
    }

    private enum StorageName
    {
      /// <summary>
      /// Member names are matched case-insensitively against XML attribute and element names on
      /// load, so renaming one breaks reading stored regions.
      /// </summary>
      RegionName = 0,
      Color = 1,
      Version = 2,
    }
  }
}
