/*
 * Holds the descriptive metadata of a single shape (name, description, ids, flags, thumbnail,
 * grading view position and knitting technology) in the base class's keyed store and persists it
 * to XML. Each property reads through HasMetaData/GetMetaData with a fixed default when unset and
 * writes through SetMetaData. The itemMaps table maps each property to a KnownMember name, and
 * Save writes and Load reads those same names, so the enum, the table and both methods must change
 * together. Save and Load support only version 1. OnMetaDataChanged turns property changes into
 * the weakly held Changed event.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Xml.Linq;

namespace Lanvemex.Vision.PatternData
{
  using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

  internal sealed class SingleShapeMetaData : global::A.MetaDataRefBase, ISingleShapeMetaData
  {
    /// <summary>
    /// Backs the Changed event: handlers are added and removed through it and OnMetaDataChanged
    /// fires it.
    /// </summary>
    private readonly WeakEvent _changed;

    // Known members (should be synchronous with Save)
    private enum KnownMember
    {
      /// <summary>
      /// These names are the XML attribute and element names themselves (Load uses Enum.TryParse
      /// and Save uses ToString), so renaming a member changes the file format; g1 and h1 are
      /// skipped on load and written nowhere.
      /// </summary>
      g1,
      g2, // IsValid
      g3, // IsChecked
      g4, // Name
      g5, // Description
      g6, // Key
      g7, // Thumbnail
      g8, // IsThumbnailFixed
      g9, // KnittingTechnology
      h1,
      h2, // GradingViewPosition
      h3, // Id
      v   // version
    }

    /// <summary>
    /// Constructor 
    /// </summary>
    public SingleShapeMetaData()
    {
      _changed = new WeakEvent();
      // The flag setters store only when the getter differs, and unset flags read as false, so
      // these two assignments write nothing while the flags are unset; only Id is always stored.
      IsChecked = false;
      IsValid = false;
      Id = Guid.NewGuid();
    }

    public event EventHandler<EventArgs<SingleShapeMetaDataProperties>> Changed
    {
      add { _changed.Add(value); }
      remove { _changed.Remove(value); }
    }

    public ISingleShapeMetaData LanvemexClone()
    {
      var md = new SingleShapeMetaData();
      CopyTo(md);
      // The copied Id is replaced after CopyTo, so the clone and its source never share an Id.
      md.Id = Guid.NewGuid();
      return md;
    }

    public string Name
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.Name))
          return string.Empty;
        return GetMetaData<string>(SingleShapeMetaDataProperties.Name);
      }
      set
      {
        // The equality skip applies only once a name is stored, so assigning an empty string to an
        // unset name stores it, and Save then writes an empty g4 attribute.
        if (HasMetaData(SingleShapeMetaDataProperties.Name))
          if (GetMetaData<string>(SingleShapeMetaDataProperties.Name) == value)
            return;
        SetMetaData(SingleShapeMetaDataProperties.Name, value);
      }
    }

    /// <summary>
    /// Text based description of the shape
    /// </summary>
    public string Description
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.Description))
          return string.Empty;
        return GetMetaData<string>(SingleShapeMetaDataProperties.Description);
      }
      // Unlike Name, there is no equality check, so every assignment goes to SetMetaData.
      set { SetMetaData(SingleShapeMetaDataProperties.Description, value); }
    }

    public Guid Id
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.Id))
          return Guid.Empty;
        return GetMetaData<Guid>(SingleShapeMetaDataProperties.Id);
      }
      set { SetMetaData(SingleShapeMetaDataProperties.Id, value); }
    }

    public Key16 Key
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.Key))
          return Key16.Empty;
        return GetMetaData<Key16>(SingleShapeMetaDataProperties.Key);
      }
      set { SetMetaData(SingleShapeMetaDataProperties.Key, value); }
    }

    public bool IsChecked
    {
      get
      {
        return HasMetaData(SingleShapeMetaDataProperties.IsChecked) ? GetMetaData<bool>(SingleShapeMetaDataProperties.IsChecked) : false;
      }
      set
      {
        if (IsChecked != value)
          SetMetaData(SingleShapeMetaDataProperties.IsChecked, value);
      }
    }

    public bool IsValid
    {
      get
      {
        return HasMetaData(SingleShapeMetaDataProperties.IsValid) ? GetMetaData<bool>(SingleShapeMetaDataProperties.IsValid) : false;
      }
      set
      {
        if (IsValid != value)
          SetMetaData(SingleShapeMetaDataProperties.IsValid, value);
      }
    }

    public byte[] Thumbnail
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.Thumbnail))
          return null;
        return GetMetaData<byte[]>(SingleShapeMetaDataProperties.Thumbnail);
      }
      set
      {
        // An unset thumbnail is treated as null, so assigning null to an unset thumbnail stores
        // nothing.
        var os = HasMetaData(SingleShapeMetaDataProperties.Thumbnail) ? GetMetaData<byte[]>(SingleShapeMetaDataProperties.Thumbnail) : null;
        if (os == null && value == null)
          return;
        if (os == null || value == null)
        {
          SetMetaData(SingleShapeMetaDataProperties.Thumbnail, value);
          return;
        }
        // Only every fourth byte of the stored array is sampled (indices 0, 4, 8, …); the new
        // array is stored as soon as a sampled index lies past its end or holds a different byte.
        // For example, with 10 stored bytes and a 6-byte value, index 8 is beyond the end, so the
        // value is stored. If every sampled byte matches, the stored array is kept.
        for (int i = 0; i < os.Length; i += 4)
          if (i >= value.Length || os[i] != value[i])
          {
            SetMetaData(SingleShapeMetaDataProperties.Thumbnail, value);
            return;
          }
      }
    }

    public bool IsThumbnailFixed
    {
      get
      {
        return HasMetaData(SingleShapeMetaDataProperties.IsThumbnailFixed) ? GetMetaData<bool>(SingleShapeMetaDataProperties.IsThumbnailFixed) : false;
      }
      set
      {
        SetMetaData(SingleShapeMetaDataProperties.IsThumbnailFixed, value);
      }
    }

    /// <summary>
    /// The kind definition an older file names (read by the single shape's load, saved nowhere):
    /// kept as set.
    /// </summary>
    public Lanvemex.Components.Data.PatternData.PatternElement.PatternElementKindDefinition KindDefinition { get; set; }

    public void SetThumbnail(byte[] newThumbnail, bool isFixed)
    {
      Thumbnail = newThumbnail;
      IsThumbnailFixed = isFixed;
    }

    public ImageSource ThumbnailImage
    {
      get
      {
        var arr = Thumbnail;
        // The image is decoded from the stored bytes on every read, and OnLoad reads the whole
        // stream at creation; only the first frame is returned.
        if (arr != null)
          return BitmapDecoder.Create(new System.IO.MemoryStream(arr), BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames[0];
        return null;
      }
    }

    public Position<double> GradingViewPosition
    {
      get
      {
        if (!HasMetaData(SingleShapeMetaDataProperties.GradingViewPosition))
          return Position<double>.Empty;
        return GetMetaData<Position<double>>(SingleShapeMetaDataProperties.GradingViewPosition);
      }
      set
      {
        // Position<double>.Empty is returned when unset, so assigning a value equal to Empty on an
        // unset position stores nothing.
        if (!GradingViewPosition.Equals(value))
          SetMetaData(SingleShapeMetaDataProperties.GradingViewPosition, value);
      }
    }

    public KnittingTechnology KnittingTechnology
    {
      get
      {
        // An unset technology reads as Automatic, but Save writes g9 only when a value has been
        // stored explicitly.
        if (!HasMetaData(SingleShapeMetaDataProperties.KnittingTechnology))
          return KnittingTechnology.Automatic;
        return GetMetaData<KnittingTechnology>(SingleShapeMetaDataProperties.KnittingTechnology);
      }
      set { SetMetaData(SingleShapeMetaDataProperties.KnittingTechnology, value); }
    }


    public override XElement Save(IStorageSchema schema, XElement targetNode)
    {
      // Version 0 returns null with nothing written, version 1 writes the stored values, and any
      // other version throws.
      var version = schema.GetVersion(StorageComponent.SingleShapeMetaData);
      if (version != 0)
      {
        targetNode.SetAttributeValue(KnownMember.v, version);
        if (version == 1)
        {
          // Each value is written only if it is present in the store, so a property showing its
          // getter default is omitted rather than saved as that default.
          if (HasMetaData(SingleShapeMetaDataProperties.Name))
            targetNode.SetAttributeValue(KnownMember.g4, Name);
          if (HasMetaData(SingleShapeMetaDataProperties.Description))
            targetNode.SetAttributeValue(KnownMember.g5, Description);
          if (HasMetaData(SingleShapeMetaDataProperties.IsChecked))
            targetNode.SetAttributeValue(KnownMember.g3, IsChecked);
          if (HasMetaData(SingleShapeMetaDataProperties.IsValid))
            targetNode.SetAttributeValue(KnownMember.g2, IsValid);
          if (HasMetaData(SingleShapeMetaDataProperties.KnittingTechnology))
            targetNode.SetAttributeValue(KnownMember.g9, KnittingTechnology);
          if (HasMetaData(SingleShapeMetaDataProperties.Key))
            targetNode.SetAttributeValue(KnownMember.g6, Key.ToString());
          if (HasMetaData(SingleShapeMetaDataProperties.GradingViewPosition))
            targetNode.SetAttributeValue(KnownMember.h2, GradingViewPosition.ToString());
          if (HasMetaData(SingleShapeMetaDataProperties.Id))
            targetNode.SetAttributeValue(KnownMember.h3, Id.ToString());

          // The thumbnail goes into a g7 child element as base64 rather than an attribute; Load
          // reads it in its loop over elements.
          if (HasMetaData(SingleShapeMetaDataProperties.Thumbnail))
          {
            var th = new XElement(KnownMember.g7.ToString());
            th.SetValue(Convert.ToBase64String(Thumbnail));
            targetNode.Add(th);
          }

          if (HasMetaData(SingleShapeMetaDataProperties.IsThumbnailFixed))
            targetNode.SetAttributeValue(KnownMember.g8, IsThumbnailFixed);
        }
        else
          throw new System.InvalidOperationException(string.Format("Invalid version {0} of the type {1}", version, GetType()));
        return targetNode;
      }
      return null;
    }

    public override bool Load(XElement node)
    {

      // Any version other than 1 records an OutdatedDataVersionError and loads nothing, but the
      // method still returns true.
      var versionValue = node.GetXAttribute<int>(KnownMember.v);
      if (versionValue == 1)
      {
        foreach (XAttribute a in node.Attributes())
        {
          KnownMember member;
          // Attribute names that are not KnownMember names are logged as warnings and skipped.
          if (!Enum.TryParse(a.Name.LocalName, out member))
          {
            AddWarning(node.Name.LocalName, a.Name.LocalName, WarningType.DebugLogEntry);
            continue;
          }
          switch (member)
          {
            // The version attribute has already been read, and g1 and h1 carry nothing to restore.
            case KnownMember.g1:
            case KnownMember.h1:
            case KnownMember.v:
              break;
            // Values are assigned through the property setters, so their equality checks apply
            // during loading too.
            case KnownMember.g4: Name = a.Value; break;
            case KnownMember.g5: Description = a.Value; break;
            case KnownMember.g6:
              // An unparsable value records an error and leaves the property as it was; the same
              // pattern repeats for h2, h3, g3, g2, g8 and g9.
              Key16 key; if (Key16.TryParse(a.Value, out key))
                Key = key;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.h2:
              Position<double> pos; if (Position<double>.TryParse(a.Value, out pos))
                GradingViewPosition = pos;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.h3:
              Guid guid; if (Guid.TryParse(a.Value, out guid))
                Id = guid;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.g3:
              bool isChecked;
              if (Boolean.TryParse(a.Value, out isChecked))
                IsChecked = isChecked;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.g2:
              bool isValid;
              if (Boolean.TryParse(a.Value, out isValid))
                IsValid = isValid;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.g8:
              bool isThumbnailFixed;
              if (Boolean.TryParse(a.Value, out isThumbnailFixed))
                IsThumbnailFixed = isThumbnailFixed;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            case KnownMember.g9:
              KnittingTechnology kt; if (Enum.TryParse(a.Value, out kt))
                KnittingTechnology = kt;
              else
                AddError(node.Name.LocalName, member, ErrorType.DebugLogEntry, true); break;
            // Only g7 can reach this case, because the thumbnail is expected as a child element
            // and not as an attribute.
            default:
              {
                AddWarning(node.Name.LocalName, member.ToString(), WarningType.DebugLogEntry); break;
              }
          }
        }
        // Child elements with known names other than g7 are silently ignored, and unknown names
        // produce warnings.
        foreach (XElement h in node.Elements())
        {
          KnownMember header;
          if (!Enum.TryParse(h.Name.LocalName, out header))
          {
            AddWarning(node.Name.LocalName, h.Name.LocalName, WarningType.DebugLogEntry);
            continue;
          }
          // Invalid base64 throws a FormatException, which is caught and recorded as an error,
          // leaving the thumbnail unchanged.
          if (header == KnownMember.g7)
            try { Thumbnail = Convert.FromBase64String(h.Value); }
            catch { AddError(node.Name.LocalName, header.ToString(), ErrorType.DebugLogEntry, true); }
        }
      }
      else
        AddError(node.Name.LocalName, "Only v=1 supported", ErrorType.OutdatedDataVersionError, true);
      return true;
    }

    /// <summary>
    /// Property keys are translated to their KnownMember names through itemMaps; a property missing
    /// from the table makes the dictionary indexer throw KeyNotFoundException. Other enum values
    /// pass through unchanged.
    /// </summary>
    protected override Enum GetStorageKind(Enum member)
    {
      if (member is SingleShapeMetaDataProperties)
        return itemMaps[(SingleShapeMetaDataProperties)member];
      return member;
    }

    protected override void OnMetaDataChanged(Enum member)
    {
      // Only SingleShapeMetaDataProperties keys raise Changed; any other enum key is ignored here.
      if (member is SingleShapeMetaDataProperties)
        _changed.FireEvent(this, new EventArgs<SingleShapeMetaDataProperties>((SingleShapeMetaDataProperties)member));
    }

    /// <summary>
    /// Each property maps to the same KnownMember name Save writes and Load reads, so these three
    /// must agree.
    /// </summary>
    /// <summary>
    /// The union key or id of the shape data the shape belongs to, kept as set.
    /// </summary>
    public UnionKeyOrId UnionKeyOrId { get; set; }

    /// <summary>
    /// The list is created once and cannot be replaced, only changed in place; Save and Load here
    /// neither write nor read it.
    /// </summary>
    public System.Collections.Generic.IList<Key16> ShapeElementKeys { get; } = new System.Collections.Generic.List<Key16>();

    /// <summary>
    /// Every property used with HasMetaData in this class has an entry here. Each entry pairs with
    /// the same KnownMember that Save writes and Load reads, for example Name with g4 and Thumbnail
    /// with g7.
    /// </summary>
    private static readonly Dictionary<SingleShapeMetaDataProperties, KnownMember> itemMaps = new Dictionary<SingleShapeMetaDataProperties, KnownMember>
    {
      { SingleShapeMetaDataProperties.Name, KnownMember.g4},
      { SingleShapeMetaDataProperties.Description, KnownMember.g5},
      { SingleShapeMetaDataProperties.IsChecked, KnownMember.g3},
      { SingleShapeMetaDataProperties.IsValid, KnownMember.g2},
      { SingleShapeMetaDataProperties.Key, KnownMember.g6},
      { SingleShapeMetaDataProperties.KnittingTechnology, KnownMember.g9},
      { SingleShapeMetaDataProperties.Id, KnownMember.h3},
      { SingleShapeMetaDataProperties.GradingViewPosition, KnownMember.h2},
      { SingleShapeMetaDataProperties.Thumbnail, KnownMember.g7},
      { SingleShapeMetaDataProperties.IsThumbnailFixed, KnownMember.g8}
    };
  }
}
